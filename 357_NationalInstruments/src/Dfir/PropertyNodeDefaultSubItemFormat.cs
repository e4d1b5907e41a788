using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper class for parsing, generating, and generically operating on sub-items containing indices.
    /// </summary>
    /// <remarks>Currently this is used for Index and Bundle properties.</remarks>
    public static class PropertyNodeDefaultSubItemFormat
    {
        /// <summary>
        /// Option for describing the sub-items based on valid combinations for the filter.
        /// </summary>
        public enum FormatOption
        {
            /// <summary>
            /// Only one sub-item is allowed.
            /// </summary>
            SingleItemOnly,

            /// <summary>
            /// Multiple sub-items can be specified as a comma-separated list.
            /// </summary>
            MultipleItems,

            /// <summary>
            /// Multiple sub-items can be specified as a comma-separated list containing individual items and/or ranges.
            /// </summary>
            MultipleItemsWithRanges
        }

        /// <summary>
        /// Parses a comma-separated list of sub-items.
        /// </summary>
        /// <param name="option">Specifies what values are allowed in the list.</param>
        /// <param name="selection">Overall list of sub-items.</param>
        /// <returns>Enumerable of sub-item strings.</returns>
        public static IEnumerable<string> ParseSubItemString(FormatOption option, string selection)
        {
            // Splitting never yields an empty array, so an empty selection still produces one
            // empty part, which the final whitespace filter then drops.
            var parts = selection.Split(',');

            IEnumerable<string> subItems;
            switch (option)
            {
                case FormatOption.SingleItemOnly:
                    // A single part with surrounding whitespace is still accepted here; only a
                    // comma makes the selection invalid.
                    if (parts.Length > 1)
                    {
                        throw SingleItemsOnlyException();
                    }
                    subItems = parts;
                    break;
                case FormatOption.MultipleItems:
                    subItems = parts;
                    break;
                case FormatOption.MultipleItemsWithRanges:
                    // Parts that do not match the range pattern pass through unchanged, so mixed
                    // lists such as "a, b1:3" are allowed.
                    subItems = ParseRanges(parts);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(option));
            }

            // Trimming happens after range expansion, so expanded items and plain items are
            // normalized the same way and blank entries disappear.
            return RemoveWhitespaceFromItems(subItems);
        }

        private static IEnumerable<string> ParseRanges(IEnumerable<string> parts)
        {
            // Ranges must be in the form of "PREFIX#:#".
            var rangeMatcher = new Regex("^\\s*(.*?)(\\d+):(\\d+)\\s*$", RegexOptions.Compiled);
            foreach (var part in parts)
            {
                // The lazy prefix group leaves every trailing digit to the start number, so
                // "foo12:14" splits into prefix "foo" and the range 12 to 14.
                var match = rangeMatcher.Match(part);
                if (!match.Success)
                {
                    yield return part;
                    continue;
                }

                var prefix = match.Groups[1].Value;
                // Digit runs too long for an int make this parse throw rather than being treated
                // as plain text.
                var startId = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                var endId = int.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
                // Ranges may run downward; "a3:1" yields a3, a2, a1. When start equals end, the
                // direction is taken as upward so the single id is still produced.
                var direction = endId == startId ? 1 : Math.Sign(endId - startId);
                // The end is moved one step past the last id so the loop can test with != and
                // still include the end value in both directions.
                endId += direction;
                for (var id = startId; id != endId; id += direction)
                {
                    // Ids are written back without their original leading zeros, so "a01:02"
                    // expands to a1 and a2.
                    yield return prefix + id;
                }
            }
        }

        /// <summary>
        /// Creates a comma-separated list of sub-items.
        /// </summary>
        /// <param name="option">Specifies what values are allowed in the list.</param>
        /// <param name="groupComparer">Specifies how groups should be compared for sub-item output.</param>
        /// <param name="subItems">Sub-items to encode. Can be a range if <paramref name="option"/> specifies it.</param>
        /// <returns>Sub-item format string.</returns>
        public static string GenerateSubItemString(FormatOption option, IEqualityComparer<string> groupComparer, IEnumerable<string> subItems)
        {
            switch (option)
            {
                // This guard must come before the plain SingleItemOnly case so that lists with
                // more than one item throw instead of being joined.
                case FormatOption.SingleItemOnly when subItems.HasMoreThan(1):
                    throw SingleItemsOnlyException();
                case FormatOption.MultipleItemsWithRanges:
                    // The merge sees the items before they are trimmed, but its pattern ignores
                    // the surrounding whitespace itself.
                    subItems = CombineSubItemsIntoRanges(groupComparer, subItems);
                    // Falls through so that the combined ranges are trimmed and joined the same
                    // way as plain lists.
                    goto case FormatOption.MultipleItems;
                case FormatOption.SingleItemOnly:
                case FormatOption.MultipleItems:
                    return string.Join(", ", RemoveWhitespaceFromItems(subItems));
                default:
                    throw new ArgumentOutOfRangeException(nameof(option));
            }
        }

        private static IEnumerable<string> CombineSubItemsIntoRanges(IEqualityComparer<string> groupComparer, IEnumerable<string> subItems)
        {
            // Every string matches because the digit group may be empty; items without trailing
            // digits get a null id and are grouped by their full text.
            var matcher = new Regex("^\\s*(.*?)(\\d*)\\s*$", RegexOptions.Compiled);
            string startGroup = null;
            int? startId = null;
            int? previousId = null;
            foreach (var item in subItems)
            {
                var match = matcher.Match(item);
                var group = match.Groups[1].Value;
                // An empty or oversized digit run gives a null id, which puts the item on the
                // valueless path.
                var id = TryParseId(match.Groups[2].Value);

                // Current item belongs to a separate group than the one we are building a range for.
                // Current or previous items are a mix of valueless and not, can't form a valid range.
                // Valueless items are in the same group, but same group but not in a result (we don't fill in missing values to make ranges).
                // Neighboring item (not valueless) in the range is in the same group, but not part of this list (e.g. "foo[1:2], foo3")
                if (startGroup == null
                    || !groupComparer.Equals(group, startGroup)
                    || id.HasValue != previousId.HasValue
                    || (id.HasValue
                        && (Math.Abs(id.Value - previousId.Value) != 1
                            || (previousId.Value != startId.Value && id.Value - previousId.Value != Math.Sign(previousId.Value - startId.Value)))))
                {
                    // Produce a range with the previous item as a result, if there was one.
                    if (startGroup != null)
                    {
                        // Emits the run collected so far before a new run starts with the current
                        // item.
                        yield return GenerateRange(startGroup, startId, previousId);
                    }
                    // A new run starts at the current item; duplicate ids and direction changes
                    // also end the previous run.
                    startGroup = group;
                    startId = id;
                }
                // Tracks the last id in the run so the next item can be tested for a step of
                // exactly one in the run's direction.
                previousId = id;
            }

            // Produce a range from the start, if there was one.
            if (startGroup != null)
            {
                // Flushes the final run; nothing is emitted for an empty input.
                yield return GenerateRange(startGroup, startId, previousId);
            }
        }

        private static string GenerateRange(string group, int? startId, int? endId)
        {
            if (startId.HasValue)
            {
                // A run of one item is written without a colon, matching the plain item form.
                if (startId.Value == endId.Value)
                {
                    return group + startId.Value;
                }
                // Invariant culture keeps the numbers free of culture-specific formatting, so the
                // string parses back the same way through ParseRanges.
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}:{2}", group, startId.Value, endId.Value);
            }
            // Valueless items come back as their group text alone.
            return group;
        }

        private static int? TryParseId(string id)
        {
            // This uses the current culture, unlike the invariant parse in ParseRanges.
            return int.TryParse(id, out var parsedId) ? parsedId : (int?)null;
        }

        private static IEnumerable<string> RemoveWhitespaceFromItems(IEnumerable<string> items)
        {
            return items.Select(s => s.Trim()).Where(s => s.Length > 0);
        }

        private static Exception SingleItemsOnlyException()
        {
            // This helper throws itself, so the throw at each call site is never reached; it only
            // gives those sites a valid statement.
            throw new InvalidOperationException("Does not support multiple sub-items.");
        }
    }
}
