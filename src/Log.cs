using System;
using System.IO;

namespace rental
{
    /// <summary>
    /// Appends time-stamped lines to a day's log file under the program's "log" folder, one file
    /// a name and day, e.g. log\export-20240105.log.
    /// </summary>
    public static class Log
    {
        public static void WriteLog(string pMessage, string pName)
        {
            // A log that cannot be written does not stop the work being logged.
            try
            {
                string _path = Common.GetAppPath("log");
                if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
                string _file = Path.Combine(_path, string.Format("{0}-{1:yyyyMMdd}.log", pName, DateTime.Now));
                File.AppendAllText(_file, string.Format("[{0:yyyy/MM/dd HH:mm:ss}] {1}\r\n", DateTime.Now, pMessage));
            }
            catch (Exception)
            {
            }
        }
    }
}
