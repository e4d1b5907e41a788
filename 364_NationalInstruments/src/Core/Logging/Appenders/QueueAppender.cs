using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core.Logging.Appenders
{
    /// <summary>
    /// Appender for a queue-based logging, allowing more flexibility with parsing the log data built into the
    /// API and balanced with the limitations of loggers not allowing appenders to handle disposal gracefully.
    /// </summary>
    public sealed class QueueAppender : IAppender
    {
        /// <summary>
        /// Every access locks on this queue, so appends from logging threads and reads by consumers
        /// are serialized.
        /// </summary>
        private readonly Queue<LineAppendedEventArgs> _queue = new Queue<LineAppendedEventArgs>();

        /// <summary>
        /// Gets how many lines are in the queue.
        /// </summary>
        public int Count
        {
            get
            {
                lock (_queue)
                {
                    return _queue.Count;
                }
            }
        }

        /// <summary>
        /// Handles an event for when a line of text was appended and queues it with every other line appended through
        /// this appender.
        /// </summary>
        /// <param name="sender">The object that is attempting to append the line.</param>
        /// <param name="e">Contains arguments used to describe the logging event.</param>
        public void LineAppended(object sender, LineAppendedEventArgs e)
        {
            lock (_queue)
            {
                _queue.Enqueue(e);
            }
        }

        /// <summary>
        /// Returns the first line from the queue to be appended and removes it from the queue.
        /// </summary>
        /// <returns>The first line appended from the queue.</returns>
        public LineAppendedEventArgs Dequeue()
        {
            lock (_queue)
            {
                // An empty queue makes this throw InvalidOperationException.
                return _queue.Dequeue();
            }
        }

        /// <summary>
        /// Returns a list containing all lines appended and clears the queue.
        /// </summary>
        /// <returns>A list of all lines appended since the last time this method was used.</returns>
        public IList<LineAppendedEventArgs> DequeueAll()
        {
            lock (_queue)
            {
                // Copy and clear happen under one lock, so no line appended meanwhile is lost or
                // returned twice. Lines come back in arrival order; an empty queue gives an empty
                // array.
                LineAppendedEventArgs[] queue = _queue.ToArray();
                _queue.Clear();
                return queue;
            }
        }

        /// <summary>
        /// Clears the appender queue.
        /// </summary>
        public void Clear()
        {
            lock (_queue)
            {
                _queue.Clear();
            }
        }
    }
}
