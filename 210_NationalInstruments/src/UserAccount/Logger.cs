/*
 * Both helpers write through NILog.Message under the shared UserAccount category, and they differ
 * only in message level.
 */
using NationalInstruments.Logging;
using NationalInstruments.Restricted;

namespace NationalInstruments
{
    /// <summary>
    /// Sends the user-account client's messages to the common log (NILog).
    /// </summary>
    internal static class Logger
    {
        private const string Category = "UserAccount";

        public static void LogException(string message, System.Exception exception)
        {
            // The "{0} {1}" format puts the exception after the message, with a space between
            // them.
            NILog.Message(NILogMessageLevel.Error, Category, "{0} {1}", message, exception);
        }

        public static void Trace(string format, params object[] args)
        {
            // The caller's format string and arguments go through unchanged.
            NILog.Message(NILogMessageLevel.Trace, Category, format, args);
        }
    }
}
