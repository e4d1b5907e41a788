namespace NationalInstruments.Skyline.SkylineUtilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Provides utility methods on an Regular Expressions.
    /// </summary>
    public static class RegexUtility
    {
        /// <summary>
        /// Transforms a glob string into a regex string.
        /// </summary>
        /// <param name="pattern">The glob pattern.</param>
        /// <returns>A regex string (not an instance of a regex object).</returns>
        /// <example>The wildcard pattern "ab" is transformed into the regex string "^ab$", and the pattern "ab*" is transformed into "^ab.*$".</example>
        public static string GetGlobRegex(string pattern)
        {
            // Only '*' is a wildcard. Regex.Escape turns every other special character, including
            // '?' and '.', into a literal and turns '*' into "\*", which is then replaced with
            // ".*". For example, "a.b*" becomes "^a\.b.*$".
            string regexTransformed = Regex.Escape(pattern).Replace("\\*", ".*");
            // The anchors force a whole-string match, so "ab" does not match "xaby".
            string patternRegexString = "^" + regexTransformed + "$";
            return patternRegexString;
        }

        /// <summary>
        /// Evaluates the input string and expands any curly bracket based string templates using
        /// the provided dictionary.
        /// </summary>
        /// <param name="templatedString">The input string to be evaluated. Can contain multiple templates</param>
        /// <param name="properties">All properties and their values that are contained in this dictionary
        /// will result in templated strings representing their keys being replaced by their values.</param>
        /// <returns>The expanded string.</returns>
        public static string ExpandTemplatedString(string templatedString, Dictionary<string, string> properties)
        {
            // Expand nested property values by applying expansion multiple times.  
            // This allows expanded property values to have embedded properties that are also expanded.
            var expandedString = ExpandTemplatedStringInternal(templatedString, properties);

            // The first pass plus up to 10 more gives at most 11 passes. A cycle such as a = "<b>"
            // and b = "<a>" stops at that cap and leaves a template unexpanded.
            var repeat = true;  // We do at least 1 expansion - even if the first one didn't expand anything.
            var maxExpansions = 10; // Safety in case there are circular references - don't want to spin forever while trying to expand
            while (repeat && maxExpansions-- > 0)
            {
                var reExpandedString = ExpandTemplatedStringInternal(expandedString, properties);
                // Stops as soon as a pass changes nothing.
                repeat = !reExpandedString.Equals(expandedString, StringComparison.Ordinal); // If the expanded string escape hatch condition
                expandedString = reExpandedString;
            }

            return expandedString;
        }

        private static string ExpandTemplatedStringInternal(string templatedString, Dictionary<string, string> properties)
        {           
            // A null or empty input yields an empty string, so the result is never null.
            if (string.IsNullOrEmpty(templatedString))
            {
                return string.Empty;
            }

            // Properties with a null value are skipped, so their templates stay in the text
            // unchanged.
            foreach (var parameter in properties.Where(obj => !(obj.Value is null)))
            {
                // A template has the form <Key> and matches without regard to case. The key is
                // escaped so a key like "a.b" matches only literally.
                var templateRegEx = $"<{Regex.Escape(parameter.Key)}>";
                Regex regex = new Regex(templateRegEx, RegexOptions.IgnoreCase);
                templatedString = regex.Replace(templatedString, match => parameter.Value);
            }

            return templatedString;
        }

        /// <summary>
        /// Check to see if a server name is a match for a wildcard query.
        /// </summary>
        /// <param name="wildcardQuery">The wildcard query string.</param>
        /// <param name="tagPath">The tag path which may contain '*'.</param>
        /// <returns>A bool if the path is a match for the query.</returns>
        public static bool IsWildcardQueryMatch(string wildcardQuery, string tagPath)
        {
            // The whole tag path must match the pattern, and the match is case-sensitive.
            return Regex.IsMatch(tagPath, GetGlobRegex(wildcardQuery));
        }
    }
}
