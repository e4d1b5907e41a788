using System;
using System.Globalization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Debugging support for tests.
    /// </summary>
    public static class DebugSupport
    {
        /// <summary>
        /// Gets or sets whether an internal error (a failed assert of the core log) also fails the running test: it
        /// is then reported as an error of <see cref="Logging.Log.Global"/>, which a test fails on.
        /// </summary>
        public static bool FailTestIfInternalErrorReported { get; set; }

        /// <summary>
        /// Gets the first line of an error report on an exception nothing handled (the shell's error dialogs).
        /// </summary>
        public static string GetErrorReportHeader(Exception exception)
        {
            return Resources.DebugSupport.AnUnexpectedErrorOccurred;
        }

        /// <summary>
        /// Gets the title of an error report on an exception nothing handled.
        /// </summary>
        public static string GetErrorReportTitle(Exception exception)
        {
            return Resources.DebugSupport.UnexpectedError;
        }

        /// <summary>
        /// Gets the details of an error report: the exception's type, HResult and message, then its stack trace, and
        /// the same for each inner exception.
        /// </summary>
        public static string GetErrorReportDetail(Exception exception)
        {
            var detail = new System.Text.StringBuilder();
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                detail.AppendLine(string.Format(CultureInfo.CurrentCulture, Resources.DebugSupport.ErrorMessageFormat, current.GetType().FullName, current.HResult, current.Message));
                if (current.StackTrace != null)
                {
                    detail.AppendLine(current.StackTrace);
                }
            }
            return detail.ToString();
        }

        /// <summary>
        /// Reports an internal error to the user: the global log records it, and a message box shows its details.
        /// </summary>
        public static void ReportInternalErrorToUser(Exception exception)
        {
            Logging.Log.ReportError(exception, Resources.DebugSupport.AnInternalErrorOccurred);
            NIMessageBox.Show(GetErrorReportDetail(exception), Resources.DebugSupport.InternalError);
        }

        /// <summary>
        /// Called by the core log after it has reported an internal error.
        /// </summary>
        internal static void OnInternalErrorReported(Exception exception, string message)
        {
            if (FailTestIfInternalErrorReported)
            {
                Logging.Log.ReportError(exception, "Internal error: " + message);
            }
        }
    }
}
