using System;
using System.Threading;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// This is the more general type of log event, which indicates that a new line of text has
    /// been written to a log.
    /// </summary>
    public sealed class LineAppendedEventArgs : LoggingEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the LineAppendedEventArgs class.
        /// </summary>
        public LineAppendedEventArgs(DateTime time, Thread thread, ILog source, string message)
            : base(time, thread, source, message)
        {
        }
    }
}
