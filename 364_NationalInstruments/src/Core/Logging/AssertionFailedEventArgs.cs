using System;
using System.Threading;
using System.Diagnostics;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// This is a very specific type of log event that indicates that an assertion was false.
    /// </summary>
    public sealed class AssertionFailedEventArgs : LoggingEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the AssertionFailedEventArgs class.
        /// </summary>
        public AssertionFailedEventArgs(DateTime time, Thread thread, ILog source, string message, StackTrace stackTrace)
            : base(time, thread, source, message)
        {
            // May be null; DisplayMessage then leaves out the stack trace section.
            StackTrace = stackTrace;
        }

        /// <summary>
        /// Gets the stacktrace at the point where the assertion failed.
        /// </summary>
        public StackTrace StackTrace { get; private set; }

        /// <summary>
        /// Gets a constant title for all instances of this type. This is suitable as a title for
        /// rendering this event on a user-interface.
        /// </summary>
        public override string DisplayTitle { get { return "Assertion Failed"; } }

        /// <summary>
        /// Gets a user-interface accessible version of the message, which contains extra info.
        /// </summary>
        public override string DisplayMessage
        {
            get
            {
                if (StackTrace != null)
                {
                    // The stack trace always follows a line break, so the base ToString uses the
                    // multi-line ">>>>" layout for these entries. Because the base caches
                    // FullMessage, the trace is turned into text only once per instance.
                    return base.DisplayMessage + " ## Stack Trace:" + Environment.NewLine + StackTrace;
                }
                else
                {
                    return base.DisplayMessage;
                }
            }
        }
    }
}
