using System;
using System.Globalization;
using System.IO;

namespace NationalInstruments.Core.Logging.Appenders
{
    /// <summary>
    /// Provides an implementation of a FileAppender that automatically creates a file by format and outputs to that specific file, allowing
    /// the log data to be split across multiple files without any extra work on the part of the developer.
    /// </summary>
    public sealed class RollingFileAppender : FileAppender
    {
        private readonly string _fileNamePattern;
        private Func<DateTime> _getCurrentPeriod;
        /// <summary>
        /// MinValue makes the first line written build a new name.
        /// </summary>
        private DateTime _lastPeriod = DateTime.MinValue;

        /// <summary>
        /// Initializes a new instance of the RolingFileAppender class using the specified file pattern to determine the rolling period.
        /// </summary>
        /// <param name="fileNamePattern">The format that can be used with date info when creating a new filename.</param>
        public RollingFileAppender(string fileNamePattern)
            : this(fileNamePattern, () => DateTime.Today)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RolingFileAppender class using the specified file pattern to determine when to use a new file.
        /// </summary>
        /// <param name="fileNamePattern">The format that can be used with date info when creating a new filename.</param>
        /// <param name="getCurrentPeriod">
        /// A function that determines when to start a new file. This function
        /// gets called on every LineAppended event, so it should be fast.
        ///</param>
        public RollingFileAppender(string fileNamePattern, Func<DateTime> getCurrentPeriod)
            : base(FileMode.Append)
        {
            Verifier.VerifyArgumentIsNotNull(fileNamePattern, "fileNamePattern");
            Verifier.VerifyArgumentIsNotNull(getCurrentPeriod, "getCurrentPeriod");
            _fileNamePattern = fileNamePattern;
            // The base gets FileMode.Append, so an existing file for the same period, for example
            // after a restart, keeps growing instead of being truncated.
            _getCurrentPeriod = getCurrentPeriod;
        }

        /// <summary>
        /// Gets the current filename that should be associated with the appender.
        /// </summary>
        protected override string GetCurrentFileName()
        {
            DateTime currentPeriod = _getCurrentPeriod();
            // Called only from FileAppender under its lock, so _lastPeriod is never updated
            // concurrently. Reformatting only on a change keeps each line to one comparison.
            if (currentPeriod != _lastPeriod)
            {
                _lastPeriod = currentPeriod;
                // Example: pattern "app-{0:yyyyMMdd}.log" with the default period gives one file
                // per local calendar day.
                return string.Format(CultureInfo.InvariantCulture, _fileNamePattern, currentPeriod);
            }
            return FileName;
        }
    }
}
