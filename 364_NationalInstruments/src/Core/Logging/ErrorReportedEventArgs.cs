using System;
using System.Threading;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// This is an event type that indicates that a log has received an error.
    /// </summary>
    public sealed class ErrorReportedEventArgs : LoggingEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ErrorReportedEventArgs class.
        /// </summary>
        public ErrorReportedEventArgs(DateTime time, Thread thread, ILog source, string message, Exception exception)
            : base(time, thread, source, message)
        {
            // May be null, as for reports that carry only a message; DisplayMessage then omits the
            // exception section.
            Exception = exception;
        }

        /// <summary>
        /// Gets the exception associated with the error.
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Gets a constant title for all instances of this type. This is suitable as a title for
        /// rendering this event on a user-interface.
        /// </summary>
        public override string DisplayTitle { get { return "Error"; } }

        /// <summary>
        /// Gets a user-interface accessible version of the message, which contains extra info.
        /// </summary>
        public override string DisplayMessage
        {
            get
            {
                if (Exception != null)
                {
                    // Exception.ToString includes the type, message and stack trace after a line
                    // break, so these entries always use the multi-line layout.
                    return base.DisplayMessage + " ## Exception:" + Environment.NewLine + Exception;
                }
                else
                {
                    return base.DisplayMessage;
                }
            }
        }
    }
}
