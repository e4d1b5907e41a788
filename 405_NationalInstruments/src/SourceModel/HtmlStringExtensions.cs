/*
 * Turns camelCase names into lowercase dash-separated ones, caching each result so the regex runs
 * once per distinct input.
 */
using System;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;

namespace NationalInstruments.SourceModel
{
    internal static class HtmlStringExtensions
    {
        private static readonly Lazy<Regex> _camelCaseRegex = new Lazy<Regex>(
            () => new Regex("([a-z])(?=[A-Z])", RegexOptions.Compiled));
        private static readonly ConcurrentDictionary<string, string> _camelToDashCaseCache =
            new ConcurrentDictionary<string, string>();

        internal static string ToDashSeparated(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            // Inserts a dash after each lowercase letter followed by an uppercase one, then
            // lowercases: "showLabel" becomes "show-label", "ABC" becomes "abc".
            return _camelToDashCaseCache.GetOrAdd(
                input, k => _camelCaseRegex.Value.Replace(k, "$1-").ToLowerInvariant());
        }
    }
}
