/*
 * Gathers a few framework members in one static class: option constants for aggressive inlining
 * and compiled regexes, the managed thread id, and culture-aware extensions that uppercase a char
 * or compare substrings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;

namespace NationalInstruments.Internal
{
    internal static class RuntimeCompatibility
    {
        internal const MethodImplOptions AggressiveInlining = MethodImplOptions.AggressiveInlining;
        internal const RegexOptions CompiledRegex = RegexOptions.Compiled;

        internal static int CurrentThreadId { get { return Thread.CurrentThread.ManagedThreadId; } }

        internal static char ToUpper(this char c, CultureInfo culture)
        {
            return System.Char.ToUpper(c, culture);
        }

        internal static int CompareSubstring(this string left, int leftIndex, string right, int rightIndex, int length, CultureInfo culture)
        {
            // Returns String.Compare's sign, negative, zero or positive, for length characters
            // starting at each index. It uses the culture's rules with CompareOptions.None, so
            // case matters.
            return String.Compare(left, leftIndex, right, rightIndex, length, culture, CompareOptions.None);
        }
    }
}
