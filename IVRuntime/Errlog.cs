/*
 * Appends one line per call to AlleZa_log.txt, with the current local time, then ": -- ", then the
 * message. The file is opened in append mode and closed each time, so earlier lines stay. The
 * overloads differ only in the folder of that file.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace IVRuntime
{
	/// <summary>
	/// Appends dated lines to AlleZa_log.txt.
	/// </summary>
    public class Errlog
    {
        public Errlog()
        {
            
        }

        public static void WriteErrorLog(string err)
        {
            StreamWriter sw;
            // A bare file name resolves against the process's current directory.
            sw = new StreamWriter("AlleZa_log.txt", true);
            sw.WriteLine(DateTime.Now.ToString() + ": -- " + err);
			sw.Close();
            sw.Dispose();
            sw = null;
        }

        public static void WriteErrorLog(string errfilepath, string err)
        {
            StreamWriter sw;
            // errfilepath names the folder, and the file name is appended after a backslash.
            sw = new StreamWriter(errfilepath + @"\AlleZa_log.txt", true);
            sw.WriteLine(DateTime.Now.ToString() + ": -- " + err);
            sw.Close();
            sw.Dispose();
            sw = null;
        }

		public static void WriteErrorLog(string errFilePath, string err, bool Reboot)
		{
			StreamWriter sw;
			sw = new StreamWriter(errFilePath + @"\AlleZa_log.txt", true);
			sw.WriteLine(DateTime.Now.ToString() + ": -- " + err);
			sw.Close();
			sw.Dispose();
			sw = null;
		}
	}
}
