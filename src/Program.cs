/*
 * Prints each command-line argument, then asks for a key; on y or Y it downloads an update file
 * and starts updater.exe with the file and ConsoleApp1.exe as arguments before killing its own
 * process.
 */
using System;
using System.Net;
using System.Diagnostics;

namespace ConsoleApp1
{
	internal class Program
	{
		static void Main(string[] args)
		{
			foreach (string s in  args)
				Console.WriteLine(s);
			
			Console.WriteLine("Press y/Y to update, or any key to quit:");
			ConsoleKeyInfo keyInfo = Console.ReadKey();
			
			if (keyInfo.Key == ConsoleKey.Y) 
			{
				using (WebClient client = new WebClient()){
					client.Headers.Add("a", "a");
					try{
						// When UPDATE_URL is set, it replaces the default address; the relative
						// target path lands in the working directory.
						client.DownloadFile(new Uri(Environment.GetEnvironmentVariable("UPDATE_URL") ?? @"https://updates.example/releases/ConsoleApp1.exe"), @"temp_ConsoleApp1");
						download_Completed();
					}catch(Exception e)
					{
						// Catches failures from both the download and Process.Start inside
						// download_Completed.
						Console.WriteLine(e.ToString());
						Console.ReadLine();
						return;
					}
				}
				Console.WriteLine("\nupdate! Press any key to quit");
				Console.ReadLine();
			}
		}
		
		private static void download_Completed() {
			try {
				Process.Start("updater.exe", "temp_ConsoleApp1 ConsoleApp1.exe");
				// Killing the process right after launching updater.exe means the success message
				// below is normally never shown.
				Process.GetCurrentProcess().Kill();
			} catch (Exception) {
				throw;
			}
		}
	}
}
