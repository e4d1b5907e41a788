using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Information about a reported error.
    /// </summary>
    public sealed class ErrorReportedEventArgs : LoggingEventArgs
    {
        private readonly uint _id;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorReportedEventArgs"/> class.
        /// </summary>
        /// <param name="errorType"> The type of error that occurred. </param>
        /// <param name="time"> The time of the line.</param>
        /// <param name="thread">The thread the error occurred on.</param>
        /// <param name="source">The source that reported the error.</param>
        /// <param name="message"> The message of the report.</param>
        /// <param name="exception"> The exception associated with the report.</param>
        /// <param name="stackTrace"> The stacktrace associated with the report.</param>
        /// <param name="productName"> The product the error occured in.</param>
        /// <param name="errorId"> The unique error identifier.</param>
        public ErrorReportedEventArgs(ReportedErrorType errorType, DateTime time, Thread thread, CoreEventLog source, string message, Exception exception, string stackTrace, string productName, uint errorId)
            : base(time, thread, source, message)
        {
            // The id is stored as given; the shown code does not enforce that it is unique.
            _id = errorId;
            ErrorType = errorType;
            Exception = exception;
            StackTrace = stackTrace;
            ProductName = productName;
        }

        /// <summary>
        /// Gets the error id.
        /// </summary>
        public uint ErrorId
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Gets the product that the error was reported on.
        /// </summary>
        public string ProductName { get; private set; }

        /// <summary>
        /// Gets the error type.
        /// </summary>
        public ReportedErrorType ErrorType { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the error type is internal.
        /// </summary>
        public bool InternalError
        {
            get
            {
                // InternalError and SilentError can both be false when ErrorType has some other
                // value.
                return ErrorType == ReportedErrorType.Internal;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the error type is silent.
        /// </summary>
        public bool SilentError
        {
            get
            {
                return ErrorType == ReportedErrorType.Silent;
            }
        }

        /// <summary>
        /// Gets the stack trace
        /// </summary>
        public string StackTrace { get; private set; }

        /// <summary>
        /// Gets the exception
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Gets the display title for the error.
        /// </summary>
        /// <remarks>
        /// This value is suitable for a label in the user interface.
        /// </remarks>
        public override string DisplayTitle
        {
            get
            {
                return LocalizedStrings.ErrorReportedEventArgs_DisplayTitle;
            }
        }

        /// <summary>
        /// Gets a descriptive display message for the error.
        /// </summary>
        public override string DisplayMessage
        {
            get
            {
                // The base message becomes the first argument of the format string, followed by
                // the exception text and then the stack trace text.
                var sb = base.DisplayMessage;
                string exInfo = String.Empty;
                string stackTraceInfo = String.Empty;
                bool needsNewline = false;

                if (Exception != null)
                {
                    // This uses the exception's ToString, which includes its own stack trace and
                    // inner exceptions.
                    exInfo = LocalizedStrings.ErrorReportedEventArgs_Exception + Environment.NewLine + Exception;
                    needsNewline = true;
                }

                if (StackTrace != null)
                {
                    if (needsNewline)
                    {
                        // The newline is added only when exception text comes before the stack
                        // trace, so no line break is left at the edges.
                        stackTraceInfo = Environment.NewLine;
                    }
                    stackTraceInfo += LocalizedStrings.ErrorReportedEventArgs_StackTrace + Environment.NewLine + StackTrace;
                }

                // Parts that are absent are passed as empty strings, so the format always receives
                // three arguments.
                sb = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.ErrorReportedEventArgs_DisplayMessage_Format, sb, exInfo, stackTraceInfo);
                return sb;
            }
        }
    }
}
