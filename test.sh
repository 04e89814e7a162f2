#!/bin/bash
# Builds, then runs the program in a pseudo-terminal in a fresh folder: job 1 with key n, job 2 with key y.
dotnet build src >/dev/null || exit 1
p=0 f=0 d=$(mktemp -d)
cp -r src/bin/Debug/net48/. $d
cd $d
echo new build >new
python3 -m http.server 8765 -b 127.0.0.1 >/dev/null 2>&1 &
trap "kill $!" EXIT
sleep 1
run() { UPDATE_URL=http://127.0.0.1:8765/$2 TERM=xterm script -qec "mono ConsoleApp1.exe a b; sleep 1" /dev/null <<<$1 | tr -s '\r\n' ' '; }
ok() { if eval "$1"; then p=$((p+1)); else f=$((f+1)); echo "failed: $1"; fi; }
ok 'run n none | grep " a b Press" | grep -vq update!'
ok 'run y none | grep WebException | grep -vq update!'
run y new >/dev/null
ok '[ ! -e temp_ConsoleApp1 ] && cmp -s new ConsoleApp1.exe'
echo "$p passed, $f failed"
[ $f = 0 ]
