// Written new: LoggingThread and TraceEngine use FileHandler, which the tree declares nowhere.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal
{
    /// <summary>
    /// Opens, writes and closes the log file of this process in the trace log folder. Only the
    /// logging thread writes, so no lock is taken.
    /// </summary>
    internal sealed class FileHandler : IDisposable
    {
        private readonly string _filePath;      // "<process>_<pid>.log" in the trace log folder
        private readonly string _oldFilePath;   // the full file is kept here when a fresh one starts
        private StreamWriter _writer;
        private long _fileSize;

        /// <summary>
        /// Constructor. The file is opened with the first line, so a process that logs nothing
        /// leaves no file behind.
        /// </summary>
        internal FileHandler()
        {
            string baseName;
            using (Process process = Process.GetCurrentProcess())
            {
                baseName = String.Format(CultureInfo.InvariantCulture, "{0}_{1}", process.ProcessName, process.Id);
            }
            string logFilePath = TraceEngine.StaticGetLogFilePath();
            _filePath = Path.Combine(logFilePath, baseName + ".log");
            _oldFilePath = Path.Combine(logFilePath, baseName + ".old.log");
        }

        /// <summary>
        /// Writes one line to the log file. Once the file holds TraceLog_MaxFileSizeBytes, it
        /// becomes the ".old" file and the line starts a fresh one. A line that can't be
        /// written is dropped: the logging thread must not throw.
        /// </summary>
        /// <param name="format">Format string as desired by string.Format method</param>
        /// <param name="args">Arguments of the format string</param>
        internal void OutputToFile(string format, params object[] args)
        {
            string line = String.Format(CultureInfo.InvariantCulture, format, args);   // Ensure culture independence
            try
            {
                if (_writer != null && _fileSize >= Options.TraceLogMaxFileSizeBytes)
                {
                    CloseFile();
                    File.Delete(_oldFilePath);
                    File.Move(_filePath, _oldFilePath);
                }
                if (_writer == null)
                {
                    OpenFile();
                }
                _writer.WriteLine(line);
                _fileSize += _writer.Encoding.GetByteCount(line) + _writer.NewLine.Length;
                if (Options.TraceLogFlushAfterEveryWrite)
                {
                    _writer.Flush();
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Pushes the written lines to the file.
        /// </summary>
        internal void Flush()
        {
            try
            {
                if (_writer != null)
                {
                    _writer.Flush();
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Closes the log file.
        /// </summary>
        public void Dispose()
        {
            try
            {
                CloseFile();
            }
            catch (IOException)
            {
            }
        }

        private void OpenFile()
        {
            FileStream stream = new FileStream(_filePath, FileMode.Append, FileAccess.Write, FileShare.Read);
            _fileSize = stream.Length;
            _writer = new StreamWriter(stream);
            if (Options.TraceLogWriteLogHeaderFooter)
            {
                _writer.WriteLine("{0} | {{ LOG FILE OPENED }}", DateTime.Now.ToString(CultureInfo.InvariantCulture));
            }
        }

        private void CloseFile()
        {
            if (_writer != null)
            {
                StreamWriter writer = _writer;
                _writer = null;
                if (Options.TraceLogWriteLogHeaderFooter)
                {
                    writer.WriteLine("{0} | {{ LOG FILE CLOSED }}", DateTime.Now.ToString(CultureInfo.InvariantCulture));
                }
                writer.Dispose();
            }
        }
    }
}
