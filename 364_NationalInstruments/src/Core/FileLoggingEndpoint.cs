using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.IO;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Resources;
using NationalInstruments.Internal;

namespace NationalInstruments.Core
{
    internal sealed class FileLoggingEndpoint : ILoggingEndpoint
    {
        /// <summary>Amount of errors reported in the application (increments monotonically).</summary>
        private static int _logErrorId;

        /// <summary>
        /// Holds the current-run log. It stays null when crash reporting is off, when the directory
        /// is missing, or when opening the file failed; in every such case WriteLine does nothing.
        /// </summary>
        private StreamWriter? _streamWriter;

        /// <summary>
        /// Not incremented atomically. The value only keeps names apart when fatal errors within
        /// the same second come from one thread.
        /// </summary>
        private static int _errorLogCounter;

        internal static string ErrorLogFileIdentifier
        {
            get
            {
                return "_Error_Log_";
            }
        }

        /// <summary>File path for the log of the signal that indicates that last run was a crash.</summary>
        public static string LastRunWasCrashPath
        {
            get
            {
                return LongPath.Combine(PreferencesHelper.ApplicationSettingsDirectory, "last-crash-path-6F3DD012-9F27-4EDC-912A-5281BED36611.txt");
            }
        }

        /// <summary>File path for the last run log.</summary>
        public static string CurrentRunLogPath
        {
            get
            {
                return LongPath.Combine(PreferencesHelper.ApplicationSettingsDirectory, "current-run-log-6F3DD012-9F27-4EDC-912A-5281BED36611.txt");
            }
        }

        private static bool ProductWantsWriteLinesLoggedToFile { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileLoggingEndpoint"/> class.
        /// </summary>
        /// <param name="productGetsSimpleCrashReporting">True if the product
        ///   supports simple crash reporting.  We don't want to bother creating
        ///   writeable files that never get used on builds that don't display
        ///   a crash reporter.</param>
        /// <remarks>This endpoint is automatically bound by <see cref="Logger.Instance"/>.</remarks>
        public FileLoggingEndpoint(bool productGetsSimpleCrashReporting)
        {
            if (productGetsSimpleCrashReporting)
            {
                try
                {
                    var directory = PreferencesHelper.ApplicationSettingsDirectory;
                    if (directory is not null)
                    {
                        EnsureDirectoryExists(directory);
                        // FileMode.Create truncates the previous run's log, so it holds only this
                        // run.
                        var fileStream = LongPathFile.Open(CurrentRunLogPath, FileMode.Create, System.IO.FileAccess.Write);
                        _streamWriter = new StreamWriter(fileStream);
                    }
                }
                catch (IOException)
                { /* No Log File Created in this case */ }

            }
        }

        /// <summary>Dispose streams</summary>
        public void Dispose()
        {
            if (_streamWriter != null)
            {
                _streamWriter.Close();
                _streamWriter = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>Saves log items into a the app settings folder.</summary>
        /// <param name="args">log object</param>
        public void WriteLogEvent(LoggingEventArgs args)
        {
            switch (args)
            {
                case ErrorReportedEventArgs errorArgs:
                    WriteError(errorArgs);
                    break;
                case LineAppendedEventArgs lineAppendedArgs:
                    WriteLineAppended(lineAppendedArgs);
                    break;
                default:
                    WriteUnexpectedEventArgs(args);
                    break;
            }
        }

        private void WriteUnexpectedEventArgs(LoggingEventArgs args)
        {
            WriteLine($"Unexpected {nameof(LoggingEventArgs)} implementation '{args.GetType().FullName}', some information may not be logged");
            WriteLine(args.ToString());
        }

        private void WriteLineAppended(LineAppendedEventArgs lineAppendedArgs)
        {
            if (ProductWantsWriteLinesLoggedToFile)
            {
                WriteLine(lineAppendedArgs.ToString());
            }
        }

        private void WriteError(ErrorReportedEventArgs errorArgs)
        {
            // Internal errors go to a separate folder under LocalApplicationData named by product,
            // and they never close the current-run log.
            if (errorArgs.InternalError) // If error is actually in LoggingEndpoint code itself
            {
                WriteNonFatalError(errorArgs.Message, errorArgs.ProductName);
            }
            else // If error is not thrown in LoggingEndpoint code
            {
                WriteFatalError(errorArgs.Exception, errorArgs.Message, errorArgs.StackTrace, errorArgs.ProductName);
            }
        }

        /// <summary>
        /// Write a single line to the log and the current log file.
        /// </summary>
        /// <param name="message">The text of the line to write.</param>
        private void WriteLine(string message)
        {
            _streamWriter?.WriteLine(message);
        }

        private void WriteNonFatalError(string message, string productName)
        {
            // Interlocked makes each concurrent non-fatal error get its own id, so the dump and
            // text file names do not collide.
            var currentLogId = Interlocked.Increment(ref _logErrorId);
            string errorFileBaseName = LongPath.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "National Instruments", productName);
            LongPathDirectory.CreateDirectory(errorFileBaseName);
            if (OSPlatformHelper.IsPlatformWindows())
            {
                try
                {
                    // attempting to log mini dump.
                    string miniDumpFileName = LongPath.Combine(errorFileBaseName, "NonfatalMiniDump_" + currentLogId.ToString(CultureInfo.InvariantCulture) + ".dmp");
                    // Removes any dump left from an earlier run with the same id before a new one
                    // is written.
                    LongPathFile.Delete(miniDumpFileName);
                    NativeMethods.MiniDumpToFile(miniDumpFileName, NierHelper.GetMiniDumpType());
                }
                catch (Exception e)
                    when (ExceptionHelper.ShouldExceptionBeCaught(e))
                { }
            }
            LongPathFile.WriteAllText(LongPath.Combine(errorFileBaseName, "NonfatalLoggedError_" + currentLogId.ToString(CultureInfo.InvariantCulture) + ".txt"), message);
        }

        private void WriteFatalError([MaybeNull] Exception exception, string message, string? stackTrace, string productName)
        {
            string logDirectory = PreferencesHelper.ApplicationSettingsDirectory;
            string logFilename = GetLoggingFileName(productName, _errorLogCounter);
            _errorLogCounter++;
            string logPath = LongPath.Combine(logDirectory, logFilename);
            EnsureDirectoryExists(logDirectory);
            using (StreamWriter streamWriter = new StreamWriter(logPath, false))
            {
                string errorMessage = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    LocalizedStrings.DefaultLoggingConfiguration_ErrorMessage_Format,
                    // first header
                    productName + Environment.NewLine,
                    // first body ('System.NullReferenceException: Null reference etc...')
                    Environment.NewLine + "\t" + message + Environment.NewLine + Environment.NewLine + ErrorReportDetailHelper.GetErrorReportDetail(exception, stackTrace)
                );

                streamWriter.Write(errorMessage);

                // The run log is closed first so it is flushed and can be read back. After that,
                // later WriteLine calls do nothing for the rest of the process.
                if (_streamWriter != null)
                {
                    _streamWriter.Close();
                    _streamWriter = null;
                    streamWriter.Write(Environment.NewLine + Environment.NewLine + "Log follows: " + Environment.NewLine);
                    streamWriter.Write(LongPathFile.ReadAllText(CurrentRunLogPath));
                }

                /* Write out the crash signal */
                LongPathFile.WriteAllText(LastRunWasCrashPath, logPath);
            }
        }

        /// <summary>Gets the complete logging file name.</summary>
        /// <param name="productName">The product name.</param>
        /// <param name="logCounter">The error log counter.</param>
        /// <returns>Filename for the log error</returns>
        private static string GetLoggingFileName(string productName, int logCounter)
        {
            // Example: product "App", counter 2 at 14:05:09 on a given day gives
            // "App_Error_Log_<yyyy-MM-dd>__14-05-09_2.txt". Seconds resolution is why the counter
            // is needed.
            string fileName = productName + ErrorLogFileIdentifier + DateTime.Now.ToString("yyyy-MM-dd__HH-mm-ss", CultureInfo.InvariantCulture) + "_" + logCounter.ToString(CultureInfo.InvariantCulture) + ".txt";
            return fileName;
        }

        /// <summary>Makes sure the directory exists</summary>
        /// <param name="path">Path to directory</param>
        private static void EnsureDirectoryExists(string path)
        {
            if (!LongPathDirectory.Exists(path))
            {
                LongPathDirectory.CreateDirectory(path);
            }
        }
    }
}
