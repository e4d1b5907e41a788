using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides extensions for strings
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// This is a wrapper around AsSpan to make sure that if in the future we
        /// need to fallback to substring (or something else) it will be 1 place to change it
        /// right now bellow it employs the use of Span for performance improvements
        /// when compared to a sub string
        /// </summary>
        public static ReadOnlySpan<char> GetSubstringOrSpan(this string target, int startIndex)
        {
            // startIndex past the string's length throws ArgumentOutOfRangeException.
            return target.AsSpan(startIndex);
        }

        /// <summary>
        /// This is a wrapper around AsSpan to make sure that if in the future we
        /// need to fallback to substring (or something else) it will be 1 place to change it
        /// right now bellow it employs the use of Span for performance improvements
        /// when compared to a sub string
        /// </summary>
        public static ReadOnlySpan<char> GetSubstringOrSpan(this string target, int startIndex, int length)
        {
            return target.AsSpan(startIndex, length);
        }
    }
}
