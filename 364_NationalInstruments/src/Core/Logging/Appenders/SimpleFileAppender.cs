using System.IO;

namespace NationalInstruments.Core.Logging.Appenders
{
    /// <summary>
    /// Provides concrete implementation of a FileAppender for appending lines to a log file specified by filename.
    /// </summary>
    public sealed class SimpleFileAppender : FileAppender
    {
        private readonly bool _flushAfterWrite;

        /// <summary>
        /// Initializes a new instance of the SimpleFileAppender class.
        /// </summary>
        /// <param name="fileName">The name of the file to output to.</param>
        public SimpleFileAppender(string fileName)
            : this(fileName, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SimpleFileAppender class with the specified file name.
        /// </summary>
        /// <param name="fileName">The name of the file to output to.</param>
        /// <param name="flushAfterWrite">
        /// Specifies whether the file should be flushed after each
        /// write operation to aid manually investigating the file.
        /// This can severely impact performance on a slow file system.
        /// </param>
        public SimpleFileAppender(string fileName, bool flushAfterWrite)
            : base(FileMode.Create)
        {
            // FileMode.Create truncates an existing file when it is first opened, so each appender
            // starts a fresh log. A null name is rejected here; an empty one fails only when the
            // file is opened.
            Verifier.VerifyArgumentIsNotNull(fileName, "fileName");
            // Set here so GetCurrentFileName always returns this one name and the file is opened
            // only once.
            FileName = fileName;
            _flushAfterWrite = flushAfterWrite;
        }

        /// <summary>
        /// Gets a value indicating whether to flush text to the file after each line is written.
        /// </summary>
        protected override bool FlushAfterWrite
        {
            get { return _flushAfterWrite; }
        }

        /// <summary>
        /// Gets the current filename that should be associated with the appender.
        /// </summary>
        protected override string GetCurrentFileName()
        {
            return FileName;
        }
    }
}
