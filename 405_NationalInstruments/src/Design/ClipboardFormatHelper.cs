using System.Collections.Concurrent;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Registers the program's own clipboard (and drag and drop) data formats with the names shown to the user, and
    /// the messages shown when data can't be pasted.
    /// </summary>
    public static class ClipboardFormatHelper
    {
        private static readonly ConcurrentDictionary<string, string> _formatDisplayNames = new ConcurrentDictionary<string, string>();
        private static readonly ConcurrentDictionary<string, string> _errorMessages = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Registers a clipboard format with the name shown to the user (the last registration of a format wins).
        /// </summary>
        /// <param name="format">The format (its name on the clipboard).</param>
        /// <param name="displayName">The name shown to the user.</param>
        /// <returns>The format, to be kept by the caller.</returns>
        public static string RegisterClipboardFormat(string format, string displayName)
        {
            _formatDisplayNames[format] = displayName;
            return format;
        }

        /// <summary>
        /// Registers the message shown when clipboard data can't be used, under a key.
        /// </summary>
        /// <param name="key">The key of the message.</param>
        /// <param name="message">The message.</param>
        public static void RegisterClipboardErrorMessage(string key, string message)
        {
            _errorMessages[key] = message;
        }
    }
}
