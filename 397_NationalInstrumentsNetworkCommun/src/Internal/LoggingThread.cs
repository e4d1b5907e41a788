using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal
{
    /// <summary>
    /// Core implementation logic of the core TraceEngine code. This object contains
    /// a thread of execution which watches a queue of new tracing entries and
    /// outputs them to a specific log file (handled by the FileHandler).
    /// </summary>
    
    internal class LoggingThread
    {
        private Thread _ourThread;                      // thread of execution
        private FileHandler _fileHandler;               // handles opening a closing files
        private TraceLoggingQueue _queue;               // contains all messages to be outputted
        private readonly int _queueTimeout;          // timeout for waiting on new queue messages
        private bool _shuttingDown;                  // have we been instructed to shut down?

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fileHandler">This this object will call to manipulate log files.</param>
        /// <param name="queueTimeout">Timeout on the queue when waiting on new messages.</param>
        /// <param name="queue">Queue to pull messages from.</param>
        internal LoggingThread(FileHandler fileHandler, int queueTimeout, TraceLoggingQueue queue)
        {
            _ourThread = null;
            _fileHandler = fileHandler;
            _queue = queue;
            _queueTimeout = queueTimeout;
            _shuttingDown = false;
        }

        /// <summary>
        /// Public command for starting the trace logging thread.
        /// </summary>
        internal void StartHandlingEvents()
        {
            // Calling this twice starts a second thread and loses the reference to the first one.
            _ourThread = new Thread(Proc);
            _ourThread.Name = "TraceEngine Logging Thread";
            _ourThread.Start();
        }

        /// <summary>
        /// Stop command for valid for shutting down the logging thread.
        /// </summary>
        internal void StopHandlingEvents()
        {
            // The flag is read by Proc between waits, so a stop can take up to one queue timeout
            // before the join returns.
            _shuttingDown = true;
            if (_ourThread != null)
            {
                _ourThread.Join();
                _ourThread = null;
            }
        }

        /// <summary>
        /// Called to log one entry from the queue, waiting up to the given timeout for
        /// an entry to become available.
        /// </summary>
        /// <param name="timeout">timeout</param>
        /// <returns>Returns true if one log entry was logged. False if not message was available to log.</returns>
        private bool LogEntry(int timeout)
        {
            bool loggedEntry = false;

            StatusChain status = new StatusChain(0);

            // This waits up to the timeout; a zero timeout polls without blocking.
            LoggingBlock buffer = _queue.Get(timeout, ref status);
            if ((status.IsSuccess) && (buffer != null))
            {
                _fileHandler.OutputToFile("{0} | {1}", buffer.Timestamp, buffer);

                // The overflow marker goes out as its own line after the block, reusing the
                // block's timestamp.
                if (buffer.OverflowDetected)
                {
                    _fileHandler.OutputToFile("{0} | {{ LOGGING OVERFLOW DETECTED }}", buffer.Timestamp);
                }

                // The block goes back to the pool only after both writes, because Reset would
                // clear the text.
                buffer.ReturnToFactory();
                loggedEntry = true;
            }
            return loggedEntry;
        }

        /// <summary>
        /// Core thread procedure handles log entry from message queue. When this thread is shut down via
        /// StopHandlingEvents, it will make sure all log entries from the queue queued before the shut down
        /// command will be outputted to the log file.
        /// </summary>
        ///
        /// <seealso cref="LogEntry">LogEntry</seealso>
        /// <seealso cref="StopHandlingEvents">StopHandlingEvents</seealso>
        private void Proc()
        {
            int iterations = 0;
            while (!_shuttingDown)
            {
                LogEntry(_queueTimeout);

                // Making sure we are still writing to the files if our system decides to do lazy writes.

                const int FlushFilesInterval = 50;
                // iterations is never incremented, so it stays 0 and this check is true on every
                // pass; the file is flushed after each wait or entry.
                if ((iterations % FlushFilesInterval) == 0)
                {
                    _fileHandler.Flush();
                }
            }

            // shutting down, handle all remaining messages, and log them!
            // we stop when we get to a timeout (i.e. when the log queue is empty).

            while (LogEntry(0))
            {
            }

            // Final flush after the queue drains, so queued lines reach disk before Join returns.
            _fileHandler.Flush();
        }
    }
}
