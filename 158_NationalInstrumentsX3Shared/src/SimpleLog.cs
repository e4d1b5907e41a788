using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Simple core logger for General-X3.
    /// </summary>
    public class SimpleLog : ISimpleLog
    {
        private readonly DateTime _startTime;
        private readonly string _filePath;
        private StreamWriter _streamWriter;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleLog"/> class.
        /// </summary>
        public SimpleLog()
        {
            // The desktop and Silverlight hosts each use their own log path, picked once per
            // instance.
            _filePath = Helpers.IsDesktop ? CrashPaths.LastDebugLogPathWPF : CrashPaths.LastDebugLogPathSilverlight;

            // When profiling and a log already exists at the normal path, this run writes to a
            // separate "-profiling" file, so the regular log is left alone.
            if (Profiling.IsProfiling && File.Exists(_filePath))
            {
                _filePath = Path.Combine(Path.GetDirectoryName(_filePath),
                    Path.GetFileNameWithoutExtension(_filePath) + "-profiling" + Path.GetExtension(_filePath));

                // An older profiling log is moved aside under a fresh GUID name, so each profiling
                // run starts its own file and none is overwritten.
                if (File.Exists(_filePath))
                {
                    File.Move(_filePath, Path.Combine(Path.GetDirectoryName(_filePath),
                        "ProfilingSLLog" + Guid.NewGuid() + Path.GetExtension(_filePath)));
                }
            }

            // Taken after any file moves, so the offsets written on each line measure from the
            // log's creation.
            _startTime = DateTime.Now;

            string directoryPath = Path.GetDirectoryName(_filePath);
            // Creating the directory first lets the StreamWriter open the file on a first run,
            // when the folder may not exist.
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            // Opened in append mode, so a normal-path log keeps lines from earlier runs in the
            // same file.
            _streamWriter = new StreamWriter(_filePath, true);
        }

        private void CoreWriteLine(string text)
        {
            // Each line is stamped with seconds since construction rather than wall time, e.g. 2.5
            // s later gives "+002.500 >> text".
            var time = DateTime.Now - _startTime;
            // A negative span already carries its own "-" from formatting, so only a non-negative
            // one gets a "+"; the clock can step back if the system time changes.
            var sign = time.TotalSeconds >= 0 ? "+" : string.Empty;

            string writeLine = sign + time.TotalSeconds.ToString("000.000") + " >> ";

            _streamWriter.Write(writeLine + text + Environment.NewLine);
            // Flushing every line keeps the log complete up to the last write even if the process
            // dies without Dispose.
            _streamWriter.Flush();
        }

        /// <summary>
        /// Simple core debug logging
        /// </summary>
        /// <param name="message">The message to be written.</param>
        public void WriteLine(string message)
        {
            CoreWriteLine(message);
        }

        /// <summary>
        /// Writes the line.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        public void WriteLine(string format, params object[] args)
        {
            // An args value that does not match the format throws FormatException here, before
            // anything is written.
            WriteLine(string.Format(format, args));
        }

        /// <summary>
        /// Simple core log debug assert
        /// </summary>
        /// <param name="condition">A condition</param>
        /// <param name="message">The message to write</param>
        public void Assert(bool condition, string message)
        {
            if (!condition)
            {
                // Captures the asserting caller's stack, since no exception exists to supply one.
                var stackTrace = new StackTrace();
                CoreWriteLine("Assertion failed: " + message + Environment.NewLine
                    + "Trace at assertion: " + Environment.NewLine + stackTrace);
            }
        }

        /// <summary>
        /// Log the error message and the exception too.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="message">The message.</param>
        public void ReportError(Exception exception, string message)
        {
            // A null exception writes nothing at all, not even the message.
            if (exception != null)
            {
                var stackTrace = new StackTrace();
                CoreWriteLine("Exception thrown: " + message + Environment.NewLine
                        + "Exception details: " + Environment.NewLine + X3Log.GetStringForException(exception)
                        + Environment.NewLine + "Expanded Stack Trace:" + Environment.NewLine + stackTrace);
            }
        }

        /// <summary>
        /// Tell the simple log to report a bad run on next launch of the app's UI.
        /// </summary>
        /// <remarks>
        /// This creates an empty file.  On the next launch of the app code, it is removed.  If
        /// it wasn't removed, the Report a Bad Run dialog is shown in addition to the Shutdown
        /// dialog on launch.
        /// </remarks>
        public void ReportOnNextLaunch()
        {
            // Goes through Assert so the bad-run request itself is logged with the current stack.
            Assert(false, "ReportOnNextLaunch");

            try
            {
                // The empty marker file is the whole signal; its presence on next launch triggers
                // the bad-run report.
                File.WriteAllText(CrashPaths.LastRunWasBadPath, string.Empty);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispose the stream.
        /// </summary>
        public void Dispose()
        {
            _streamWriter.Close();
        }
    }
}
