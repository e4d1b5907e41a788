using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides support for hosting debug tools like breakpoints and asserts.
    /// Product-specific bootstrapper code can set the DebugHost to inject a product-specific logging mechanism.
    /// </summary>
    public static class DebugHostSupport
    {
        /// <summary>
        /// Used to send log messages.
        /// </summary>
        public const AsyncTaskPriority LogMessageTaskPriority = AsyncTaskPriority.Priority1;

        /// <summary>
        /// Gets or sets the debug host.
        /// </summary>
        public static IDebugHost DebugHost { get; set; }

        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public static void LogMessage(IDebugMessage message)
        {
            // With no host set, log messages are dropped.
            if (DebugHost != null)
            {
                DebugHost.LogMessage(message);
            }
        }

        /// <summary>
        /// Displays the specified message in some sort of modal dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="displayComplete">Notification of debug result complete.</param>
        /// <remarks>
        /// <para>If this is called on a non-UI thread, the debug result will always be sent to that thread,
        /// even though it might not be able to be processed.</para>
        /// </remarks>
        public static void DisplayDebugAssert(string message, Action<DebugAssertResult> displayComplete)
        {
            if (DebugHost != null)
            {
                DebugHost.DisplayDebugAssert(message, displayComplete);
            }
            else if (displayComplete != null)
            {
                // Without a host the callback still runs, with Continue, so callers waiting on the
                // result are not left hanging.
                displayComplete(DebugAssertResult.Continue);
            }
        }
    }
}
