/*
 * Appends timestamped lines to DeviceUpdater.log in the temp folder through a lazily created
 * singleton; each call opens, appends to and closes the file.
 */
using System;
using System.IO;

namespace DeviceUpdater
{
    public enum eLogLevel
    {
        LOG_MESSAGE
    }

    /// <summary>
    /// Appends lines to DeviceUpdater.log in the temp folder.
    /// </summary>
    public class Logger
    {
        private static Logger instance;
        private string logPath;

        private Logger()
        {
            logPath = Path.Combine(Path.GetTempPath(), "DeviceUpdater.log");
        }

        public static Logger getInstance()
        {
            if (instance == null)
            {
                instance = new Logger();
            }
            return instance;
        }

        // One line: time, level, message
        public void writeLog(string message, int level)
        {
            // An int that matches no eLogLevel member is printed as its number, as enum formatting
            // does.
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}",
                DateTime.Now, (eLogLevel)level, message);
            File.AppendAllText(logPath, line + Environment.NewLine);
        }
    }
}
