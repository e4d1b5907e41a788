using System;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 094's DocumentExtensions is the older generation's, in another
    // namespace): the load error message that 246's themed feature set shows for a file whose feature sets are missing.

    /// <summary>
    /// Messages about documents.
    /// </summary>
    public static class DocumentExtensions
    {
        /// <summary>
        /// Shows the message of an error loading a document or file: the message format filled with the arguments, and
        /// the exception's own message after it when asked.
        /// </summary>
        /// <param name="document">The document that failed to load, or null (a file not open as a document): its name is the caption.</param>
        /// <param name="exception">The error.</param>
        /// <param name="showExceptionMessage">Whether the exception's message follows the message.</param>
        /// <param name="messageFormat">The message, a composite format.</param>
        /// <param name="args">The arguments of the format.</param>
        public static void ShowLoadErrorHelper(Document document, Exception exception, bool showExceptionMessage, string messageFormat, object[] args)
        {
            var message = string.Format(CultureInfo.CurrentCulture, messageFormat, args ?? new object[0]);
            if (showExceptionMessage && exception != null)
            {
                message += Environment.NewLine + exception.Message;
            }
            NIMessageBox.Show(message, document?.Envoy?.Name?.Last ?? LocalizationHelpers.NotLocalized("Load Error"));
        }
    }
}
