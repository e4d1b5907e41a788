using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing.Internal
{
    /// <summary>
    /// Encapsulates and manages queue used by the trace logging engine.
    /// An underlying thread reads the queued blocks and writes them to the log.
    /// </summary>
    internal class TraceLoggingQueue : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        internal TraceLoggingQueue()
        {
            _mutex = new CriticalSection();
            _queue = new Queue<LoggingBlock>();
            _event = new ManualResetEvent(false);
            _shuttingDown = false;
        }

        /// <summary>
        /// Disposes of the Trace logging queue.
        /// </summary>
        [SuppressMessage("Microsoft.Usage","CA2213:DisposableFieldsShouldBeDisposed",MessageId="_event", Justification="Cannot close event because it is still in use")]
        public void Dispose()
        {
            // This is idempotent; the second and later calls do nothing.
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (!_shuttingDown)
                {
                    _shuttingDown = true;
                    // The event stays set after shutdown, so Get returns at once with null instead
                    // of waiting.
                    _event.Set();
                    // _event is left open on purpose, because the logging thread may still be
                    // waiting on it.
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// Call to put a LoggngBlock object into the message queue.
        /// </summary>
        /// <param name="msg">LoggingBlock containing a complete log message (usually single statement).</param>
        /// <param name="status">Error chain for keeping track of success/failure of this method.</param>
        internal void Put(LoggingBlock msg, ref StatusChain status)
        {
            if (status.IsError) {
                return;
            }
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (!_shuttingDown)
                {
                    _queue.Enqueue(msg);
                    _event.Set();
                }
                else
                {
                    // After shutdown, the block is not queued and ownership stays with the caller;
                    // see LogBuffer.
                    status.Set(-1967362034);
                }
            }
        }

        /// <summary>
        /// This method is called by the TraceEngine object's internal thread to get the next
        /// log message to be outputted to the log file.
        /// </summary>
        /// <param name="timeout">The amount of time to wait in ms, for a new event, before timing out.</param>
        /// <param name="status">Error chain for keeping track of success/failure of this method.</param>
        /// <returns>The next LoggingBlock, or null if no message was available.</returns>
        internal LoggingBlock Get(int timeout, ref StatusChain status)
        {
            LoggingBlock lb = null;
            if (status.IsError)
            {
                return lb;
            }
            // The manual-reset event stays signaled while the queue is non-empty, so one Set can
            // cover many Gets.
            if (_event.WaitOne(timeout) == true)
            {
                using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
                {
                    // After Dispose, any queued blocks are no longer dequeued; they stay in the
                    // queue and are not returned to the pool.
                    if (!_shuttingDown)
                    {
                        if (_queue.Count > 0)
                        {
                            lb = _queue.Dequeue();
                        }
                        // The event is reset under the lock only when the queue is empty, so a Put
                        // cannot be lost between the check and the reset.
                        if (_queue.Count == 0)
                        {
                            _event.Reset();
                        }
                    }
                }
            }

            return lb;
        }

        /// <summary>
        /// Sets the buffer overflow marker on the last LoggingBlock in the queue. If the queue is empty the
        /// Overflow marker will not be posted, as there is no "last message" to append the notification to.
        /// </summary>
        internal void SetBufferOverflowMarker()
        {
            using (CriticalSection.Guard guard = new CriticalSection.Guard(_mutex))
            {
                if (_queue.Count > 0)
                {
                    // Last() walks the whole queue through LINQ, so this costs O(n) while the lock
                    // is held.
                    _queue.Last().SetOverflowDetected();
                }
            }
        }

        // internal/private members

        private CriticalSection _mutex;
        private Queue<LoggingBlock> _queue;
        private ManualResetEvent _event;
        private bool _shuttingDown;
    }
}
