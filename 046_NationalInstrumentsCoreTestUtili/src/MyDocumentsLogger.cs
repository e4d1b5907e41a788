using System;
using System.IO;
using System.Windows;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Contains method for finding the log file directory in Out of the Browser applications and writing to the log files.
    /// </summary>
    public static class MyDocumentsLogger
    {
        // Current logging system supports Visual Studio Test Result file (*.trx)
        private static readonly string _logFilename = DateTime.Now.ToString("yyyy_dd_MM.HH_mm_ss") + ".trx";

        /// <summary>
        /// Creates the directory to store the application's test logs, or returns the correct directory if has already been created.
        /// </summary>
        /// <returns>The directory that contains all the application's test logs.</returns>
        public static string GetLogFileRootDirectory()
        {
            // Stays empty when running in the browser, so the log file name is then used as a path
            // on its own.
            string logFileRootDirectory = string.Empty;

            if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
            {
                // A Documents folder is used only when out of browser; all test logs share one
                // subfolder there.
                logFileRootDirectory = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "SLOOBTestLogs");

                if (!Directory.Exists(logFileRootDirectory))
                {
                    Directory.CreateDirectory(logFileRootDirectory);
                }
            }

            return logFileRootDirectory;
        }

        /// <summary>
        /// Appends the given log message to the appropriate locally stored log file.
        /// </summary>
        /// <param name="log">The log message to write.</param>
        internal static void WriteLog(string log)
        {
            string logFileRootDirectory = GetLogFileRootDirectory();
            // _logFilename is fixed once per process, so every call in a run appends to the same
            // file.
            string myDocumentsFolderPath = Path.Combine(logFileRootDirectory, _logFilename);
            File.AppendAllText(myDocumentsFolderPath, log);
        }
    }
}
