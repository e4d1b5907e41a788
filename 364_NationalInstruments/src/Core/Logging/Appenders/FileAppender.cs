using System.IO;

namespace NationalInstruments.Core.Logging.Appenders
{
    /// <summary>
    /// Provides a base type for file-oriented appenders to build upon.
    /// </summary>
    public abstract class FileAppender : TextAppender, System.IDisposable
    {
        private readonly FileMode _fileMode;
        private FileStream _fileStream;
        private TextWriter _fileWriter;
        private readonly object _syncLock = new object();

        /// <summary>
        /// Initializes a new instance of the FileAppender class.
        /// </summary>
        protected FileAppender(FileMode fileMode)
        {
            _fileMode = fileMode;
        }

        /// <summary>
        /// Gets a value indicating whether to flush text to the file after each line is written.
        /// </summary>
        /// <remarks>Overriding this in a derived class is optional.</remarks>
        protected virtual bool FlushAfterWrite
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the current filename that should be associated with the appender.
        /// </summary>
        protected abstract string GetCurrentFileName();

        /// <summary>
        /// Gets or sets the current filename associated with the appender.
        /// </summary>
        public string FileName { get; protected set; }

        /// <summary>
        /// Handles an event for when a line of text was appended and writes it to the log file.
        /// </summary>
        /// <param name="sender">The object that is attempting to append the line.</param>
        /// <param name="e">Contains arguments used to describe the logging event.</param>
        public sealed override void LineAppended(object sender, LineAppendedEventArgs e)
        {
            WriteLine(Formatter(e));
        }

        /// <summary>
        /// Writes a line appended to a <see cref="CoreEventLog"/> to the log file (the conversion tool's log).
        /// </summary>
        /// <param name="sender">The object that is attempting to append the line.</param>
        /// <param name="e">Contains arguments used to describe the logging event.</param>
        public void LineAppended(object sender, NationalInstruments.Core.LineAppendedEventArgs e)
        {
            WriteLine(e.ToString());
        }

        private void WriteLine(string text)
        {
            // One lock covers reopening and writing, so lines from concurrent threads neither
            // interleave nor race a file switch.
            lock (_syncLock)
            {
                // The file is opened lazily on the first line and reopened whenever the current
                // name changes, which is how rolling appenders switch files.
                AcquireFile();
                _fileWriter.WriteLine(text);

                if (FlushAfterWrite)
                {
                    // Without a flush, text stays buffered in the StreamWriter until the file is
                    // closed.
                    _fileWriter.Flush();
                }
            }
        }

        private void AcquireFile()
        {
            string fileName = GetCurrentFileName();
            // A name match alone is not enough, because SimpleFileAppender sets FileName before
            // any file is open; a null writer also forces opening.
            if (FileName != fileName || _fileWriter == null)
            {
                CloseFile();
                FileName = fileName;
                string directoryName = Path.GetDirectoryName(FileName);
                // A bare file name has no directory part and opens relative to the current
                // directory.
                if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }
                // FileShare.Read lets other processes read the log while it is being written.
                _fileStream = File.Open(FileName, _fileMode, FileAccess.Write, FileShare.Read);
                _fileWriter = new StreamWriter(_fileStream);
            }
        }

        private void CloseFile()
        {
            if (_fileWriter != null)
            {
                // Disposing the writer flushes its buffered text before the stream is disposed.
                _fileWriter.Dispose();
                _fileWriter = null;
                _fileStream.Dispose();
                _fileStream = null;
            }
        }

        /// <summary>
        /// Releases the appender's held resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Ensures that resources are freed and other cleanup operations are performed
        /// when garbage collection reclaims the FileAppender.
        /// </summary>
        ~FileAppender()
        {
            // Managed objects may already be finalized here, so the writer is not touched and
            // unflushed text is lost unless Dispose was called.
            Dispose(false);
        }

        /// <summary>
        /// Disposes unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseFile();
            }
        }
    }
}
