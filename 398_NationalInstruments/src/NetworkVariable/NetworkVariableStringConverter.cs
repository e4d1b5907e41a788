using System;
using System.Text;
namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Provides an easy area to work with string conversions
    /// for network variables.
    /// </summary>
    public static class NetworkVariableStringConverter
    {
        /// <summary>
        /// The default encoding.
        /// </summary>
        public static readonly Encoding DefaultEncoding = Encoding.UTF8;
        /// <summary>
        /// System default code page identifier.
        /// </summary>
        private const int DefaultCodePageId = 0;

        /// <summary>
        /// Returns true if the provided string does not survive a round trip
        /// through the system default ANSI code page.
        /// </summary>
        /// <param name="value">The string to be examined.</param>
        /// <returns>Returns true if the provided string requires encoding.</returns>
        public static bool RequiresConversion(string value)
        {
            // Code page 0 is the system ANSI code page. Its fallbacks usually substitute
            // characters rather than throw, so the comparison below catches most unmappable text,
            // not the catch blocks.
            Encoding encoding = Encoding.GetEncoding(DefaultCodePageId);
            byte[] encoded = null;
            String decoded = null;
            
            try
            {
                // A null value makes Encoding.GetBytes throw ArgumentNullException, which is not
                // caught here. An empty string round-trips and yields false.
                encoded = encoding.GetBytes(value);
                decoded = encoding.GetString(encoded);
            }
            catch (EncoderFallbackException)
            {
                return true;
            }
            catch (DecoderFallbackException)
            {
                return true;
            }

            // Ordinal comparison counts any substituted character as a change. For example, a
            // character outside the code page returns as '?', so the result is true.
            bool valuesAreEqual = String.Equals(value, decoded, StringComparison.Ordinal);
            return !valuesAreEqual;
        }

        /// <summary>
        /// Gets the bytes of a string using the default encoding.
        /// </summary>
        /// <param name="value">The string value to be converted.</param>
        /// <returns>The converted bytes.</returns>
        public static byte[] GetBytes(string value)
        {
            // Uses UTF-8, not the ANSI code page tested by RequiresConversion. ASCII text gives
            // one byte per character, so "abc" becomes 3 bytes.
            return NetworkVariableStringConverter.GetBytes(value, NetworkVariableStringConverter.DefaultEncoding);
        }

        /// <summary>
        /// Gets the bytes of a string using the specified encoding.
        /// </summary>
        /// <param name="value">The string value to be converted.</param>
        /// <param name="encoding">The encoding to be used.</param>
        /// <returns>The converted bytes.</returns>
        public static byte[] GetBytes(string value, Encoding encoding)
        {
            GuardAgainstNull(value, "value");
            GuardAgainstNull(encoding, "encoding");
            return encoding.GetBytes(value);
        }

        /// <summary>
        /// Gets a string from bytes using the default encoding.
        /// </summary>
        /// <param name="bytes">The bytes to convert to a string.</param>
        /// <returns>The converted string.</returns>
        public static string GetString(byte[] bytes)
        {
            // Decodes as UTF-8, so it matches bytes produced by GetBytes(string).
            return NetworkVariableStringConverter.GetString(bytes, NetworkVariableStringConverter.DefaultEncoding);
        }

        /// <summary>
        /// Gets a string from bytes using the specified encoding.
        /// </summary>
        /// <param name="bytes">The bytes to convert to a string.</param>
        /// <param name="encoding">The encoding to be used.</param>
        /// <returns>The converted string.</returns>
        public static string GetString(byte[] bytes, Encoding encoding)
        {
            GuardAgainstNull(bytes, "bytes");
            GuardAgainstNull(encoding, "encoding");
            // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing.
            return encoding.GetString(bytes);
        }

        /// <summary>
        /// Checking nulls here gives the library's own ArgumentNull exception rather than the one
        /// the encoding would throw.
        /// </summary>
        private static void GuardAgainstNull(object parameterValue, string parameterName)
        {
            if (parameterValue == null)
            {
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull(parameterName);
			}
        }
    }
}
