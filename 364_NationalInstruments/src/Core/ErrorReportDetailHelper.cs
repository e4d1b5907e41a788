using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Allow exception to information to be extracted
    /// </summary>
    internal static class ErrorReportDetailHelper
    {
        /// <summary>
        /// Gets Error Report detail from an exception
        /// </summary>
        /// <param name="exception">Source of exception detail</param>
        /// <param name="stackTrace">Stack trace for error report detail (if null will use the stack trace from the <see cref="exception"/> if not empty)</param>
        /// <returns>Error report details</returns>
        public static string GetErrorReportDetail(Exception? exception, string? stackTrace)
        {
            return GetErrorReportDetail(exception, stackTrace, 0);
        }

        /// <summary>
        /// innerExceptionNumber is 0 for the top exception and grows by one per level. Each inner
        /// report is placed above its outer one, so the deepest exception is printed first.
        /// </summary>
        private static string GetErrorReportDetail(Exception? exception, string? stackTrace, int innerExceptionNumber)
        {
            string primaryErrorTitle = (exception != null) ? exception.GetType().Name : LocalizedStrings.AppErrorReportDialog_Unknown; // 'Unknown'
            string primaryErrorMessage = (exception != null) ? exception.Message : LocalizedStrings.AppErrorReportDialog_UnexpectedError; // 'An Unexpected Error Occurred'
            // An explicit stack trace wins over the exception's own. Inner levels pass null, so
            // they always use their own trace.
            string details = stackTrace ?? exception?.StackTrace ?? string.Empty;

            // format the error nicely for the user (calls are order dependent)
            string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.AppErrorReportDialog_ErrorMessageFormat, primaryErrorMessage, primaryErrorTitle, LocalizedStrings.AppErrorReportDialog_ContactNationalInstruments, details);

            if (innerExceptionNumber > 0)
            {
                errorMessage = LocalizedStrings.AppErrorReportDialog_InnerException + " " + innerExceptionNumber.ToString() + Environment.NewLine + errorMessage;
            }

            Exception? innerException = null;

            // For a CompositionException only the first composition error is followed, instead of
            // InnerException.
            if (exception is CompositionException compositionException && compositionException.Errors.Count > 0)
            {
                innerException = compositionException.Errors.First().Exception;
            }
            else if (exception != null && exception.InnerException != null)
            {
                innerException = exception.InnerException;
            }

            if (innerException != null)
            {
                innerExceptionNumber++;
                string innerExceptionDetails = GetErrorReportDetail(innerException, null, innerExceptionNumber);
                errorMessage = innerExceptionDetails + Environment.NewLine +
                               "------------------------------------------" + Environment.NewLine +
                               errorMessage;
            }

            return errorMessage;
        }
    }
}
