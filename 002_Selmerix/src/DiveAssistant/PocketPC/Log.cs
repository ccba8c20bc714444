/*
 * Appends one tab-separated line per call to log.txt under Program.Path and creates the file on
 * first use. The shorter overloads pass empty strings for the class and function columns they
 * lack.
 */
using System;
using System.IO;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Summary description for Log.
	/// </summary>
	public class Log
	{
		public Log()
		{
		}

		public static void WriteLog(string message)
		{
			WriteLog("", "", message);
		}

		public static void WriteLog(string appClass, string message)
		{
			WriteLog(appClass, "", message);
		}

		public static void WriteLog(string appClass, string function, string message)
		{
			string path;
			path = Program.Path;

			// Program.Path is joined straight onto the file name, so it must end with a directory
			// separator.
			FileInfo f = new FileInfo(path + "log.txt");
			try 
			{
				StreamWriter s;
				if (!f.Exists) 
				{
					s = f.CreateText();
				} 
				else 
				{
					s = f.AppendText();
				}
				s.WriteLine(DateTime.Now.ToShortDateString()
							+ " " 
							+ DateTime.Now.ToShortTimeString() 
							+ "\t"
							+ appClass
							+ "\t"
							+ function
							+ "\t"
							+ message);
				s.Flush();
				s.Close();
			}
			catch (Exception e) 
			{
				// Any failure is only printed here, so logging never throws back into its caller.
				Console.WriteLine("Error: {0}", e.ToString());
			}
		}
	}
}
