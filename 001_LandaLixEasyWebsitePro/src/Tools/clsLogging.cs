using System;
using System.IO;

namespace LandaLix.EasyWebsitePro.Tools
{
    /// <summary>
    /// Codes of the log lines written while the application starts.
    /// </summary>
    public enum APP_LOG_STRING
    {
        BEGIN_MAINWINDOW_CONST = 1,
        MAINWINDOW_INITIALIZE_COMPLETE = 2
    }

    /// <summary>
    /// Appends one line per entry (time, level, code, text) to the log file in the user data folder.
    /// </summary>
    public static class clsLogging
    {
        public enum LogLevel
        {
            Info,
            Warning,
            Error
        }

        private static readonly object logLock = new object();

        public static string LogFile
        {
            get { return Path.Combine(Settings.PathUserData, "EasyWebsitePro.log"); }
        }

        public static void WriteLog(Exception ex, LogLevel level)
        {
            WriteLogString(0, ex.GetType().Name + ": " + ex.Message + " " + ex.StackTrace, level);
        }

        public static void WriteLogString(string text, LogLevel level)
        {
            WriteLogString(0, text, level);
        }

        public static void WriteLogString(APP_LOG_STRING code, string text, LogLevel level)
        {
            WriteLogString((int)code, text, level);
        }

        public static void WriteLogString(int code, string text, LogLevel level)
        {
            try
            {
                lock (logLock)
                {
                    Directory.CreateDirectory(Settings.PathUserData);
                    File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}{4}", DateTime.Now, level, code, text, Environment.NewLine));
                }
            }
            catch (Exception)
            {
                // A log that can't be written must not stop the program.
            }
        }
    }
}
