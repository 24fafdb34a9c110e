using System;
using System.IO;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Appends lines to log/&lt;file&gt;.log under the application folder. Debug lines are written
	/// only while IXLELIN_DEBUG_LOG is true; errors always are.
	/// </summary>
	public class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cText)
		{
			if (IXLELIN_DEBUG_LOG)
			{
				Write(cFile, "DEBUG " + cText);
			}
		}

		public static void Error(string cFile, string cText)
		{
			Write(cFile, "ERROR " + cText);
		}

		public static void Error(string cFile, Exception objException)
		{
			Write(cFile, "ERROR " + objException);
		}

		private static void Write(string cFile, string cText)
		{
			string cFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
			lock (typeof(ZZTrace))
			{
				Directory.CreateDirectory(cFolder);
				File.AppendAllText(Path.Combine(cFolder, cFile + ".log"), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") + cText + Environment.NewLine);
			}
		}
	}
}
