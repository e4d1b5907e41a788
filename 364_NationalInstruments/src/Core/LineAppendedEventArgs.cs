using System;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents an event that fires when a message is appended to a log.
    /// </summary>
    public sealed class LineAppendedEventArgs : LoggingEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LineAppendedEventArgs"/> class.
        /// </summary>
        /// <param name="time">The time of the line.</param>
        /// <param name="thread">The thread.</param>
        /// <param name="source">The source.</param>
        /// <param name="message">The message.</param>
        public LineAppendedEventArgs(DateTime time, Thread thread, CoreEventLog source, string message)
            : base(time, thread, source, message)
        {
        }
    }
}
