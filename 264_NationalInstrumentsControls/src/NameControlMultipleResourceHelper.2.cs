using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converts between selection strings and lists of resources, where the resources may be
    /// plain strings or IONameControlResource values.
    /// </summary>
    [CLSCompliant(false)]
    public static class NameControlMultipleResourceHelper
    {
        /// <summary>Converts a list of IONameControlResourceValues to a string.</summary>
        /// <param name="itemsList">The list of items.</param>
        /// <param name="multipleSelectionTypes">The multiple selection types.</param>
        /// <returns>A string built from the list of items.</returns>
        public static string ConvertItemsToSelectionString(IList itemsList, MultipleSelectionModes multipleSelectionTypes)
        {
            return ConvertItemsToSelectionString(itemsList, false, multipleSelectionTypes);
        }

        /// <summary>Converts a list of IONameControlResourceValues to a string.</summary>
        /// <param name="itemsList">The list of items.</param>
        /// <param name="useResourceValues">If false, use Text, else use Value when converting the items.</param>
        /// <param name="multipleSelectionTypes">The multiple selection types.</param>
        /// <returns>A string built from the list of items.</returns>
        /// <exception cref="ArgumentException">If string can not be expressed in in the allowed format.</exception>
        public static string ConvertItemsToSelectionString(
            IList itemsList,
            bool useResourceValues,
            MultipleSelectionModes multipleSelectionTypes)
        {
            var selection = new StringBuilder();
            string currentPrefix = null;
            // -2 is a sentinel that no parsed number can follow, since a trailing number is at
            // least 0 and so can never equal -2 + 1.
            var usingNumbers = -2;
            var addedRange = false;
            var noneAdded = true;
            // Plain strings are the default; non-string items give null here.
            Func<object, string> getItemString = item => item as string;
            var list = itemsList;
            // The item type is taken from the first element only, so every item must share that
            // type. An empty list skips the loop and returns an empty string.
            if (list.Count > 0 && list[0] is IONameControlResource)
            {
                getItemString = useResourceValues ? new Func<object, string>(item => ((IONameControlResource)item).Value) : item => ((IONameControlResource)item).Text;
            }

            foreach (var item in itemsList)
            {
                var addItem = true;
                var itemString = getItemString(item);
                if ((multipleSelectionTypes & MultipleSelectionModes.Range) == MultipleSelectionModes.Range)
                {
                    // Splits "dev1/ai3" into the prefix "dev1/ai" and the number 3. The lazy
                    // prefix leaves every trailing digit to the number, so "ai12" gives "ai" and
                    // 12.
                    var match = _resourceNumber.Match(itemString);
                    if (match.Success)
                    {
                        var currentPrefixTmp = match.Groups["start"].Captures[0].Value;
                        int endTmp;
                        // NumberStyles.None rejects signs and whitespace. A digit run too large
                        // for int fails the parse, and the item is then written as a plain item
                        // without touching the open range.
                        if (int.TryParse(
                            match.Groups["number"].Captures[0].Value,
                            NumberStyles.None,
                            CultureInfo.InvariantCulture,
                            out endTmp))
                        {
                            // The item continues the run only if it has the same prefix and the
                            // next number. For example, "dev1/ai3" after "dev1/ai2" is held back,
                            // and the text stays "dev1/ai2" until the run closes.
                            if (currentPrefixTmp == currentPrefix && endTmp == (usingNumbers + 1))
                            {
                                // We've got a range, hold of on printing the output to the string, adding the
                                // list like this looks up the range with strings like "dev1/ai0::ai0"
                                usingNumbers = endTmp;
                                addItem = false;
                                addedRange = true;
                            }
                            else
                            {
                                // If we haven't finished the current range, print
                                if (!string.IsNullOrEmpty(currentPrefix)
                                    && usingNumbers != -2
                                    && addedRange)
                                {
                                    // This terminated a range, "dev1/ai3::ai5"
                                    selection.Append(":");
                                    // Writes only the number after the colon, so "dev1/ai2",
                                    // "dev1/ai3", "dev1/ai4" becomes "dev1/ai2:4".
                                    selection.Append(usingNumbers.ToString(CultureInfo.InvariantCulture));
                                }

                                // A number that breaks the run, such as a gap or a new prefix,
                                // becomes the new run start and is written out below.
                                currentPrefix = currentPrefixTmp;
                                usingNumbers = endTmp;

                                // This item starts a new potential range.
                                addedRange = false;
                            }
                        }
                    }
                    else
                    {
                        // An item without a trailing number ends the open range.
                        if (addedRange)
                        {
                            selection.Append(":");
                            // Closing here, before the item is written, keeps the ":4" attached to its
                            // own run rather than to the unnumbered item.
                            selection.Append(usingNumbers.ToString(CultureInfo.InvariantCulture));
                        }

                        currentPrefix = null;
                        usingNumbers = -2;
                        addedRange = false;
                    }
                }

                // Items absorbed into a range are skipped here, so a list of one run needs only
                // Range and never reaches the List check.
                if (addItem)
                {
                    // If we've got more than one item and we're not printing it as a range, print
                    // a comma to separate them.
                    if (!noneAdded)
                    {
                        // A second visible item needs a comma, so without List this throws instead
                        // of returning text the parser could not read back.
                        if ((multipleSelectionTypes & MultipleSelectionModes.List) != MultipleSelectionModes.List)
                        {
                            throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument(
                                "multipleSelectionTypes",
                                "Passed a list of resources in that can't be represented as a Range, but did not enable a comma separated list");
                        }

                        selection.Append(",");
                    }

                    selection.Append(itemString);
                }

                // Set even for items held back in a range, so any later visible item is preceded
                // by a comma.
                noneAdded = false;
            }

            // Terminate the last range if we have one, "dev1/ai3::ai5"
            if (!string.IsNullOrEmpty(currentPrefix)
                && usingNumbers != -2
                && addedRange)
            {
                // A range still open when the items run out is closed here, after the loop.
                selection.Append(":");
                selection.Append(usingNumbers.ToString(CultureInfo.InvariantCulture));
            }

            return selection.ToString();
        }

        /// <summary>Converts a selection string into a list of objects.</summary>
        /// <param name="selection">The selection string.</param>
        /// <param name="resources">The list of resources to parse.</param>
        /// <param name="allowUndefinedNames">Allow names that aren't in resources.</param>
        /// <param name="multipleSelection">The rules for how multiple selection were created.</param>
        /// <returns>A list of resources that make up the selection.</returns>
        public static IList<IONameControlResource> ConvertSelectionStringToItems(
            string selection,
            IList<IONameControlResource> resources,
            bool allowUndefinedNames,
            MultipleSelectionModes multipleSelection)
        {
            // With no multiple selection, the whole text is one name and is never split on ',' or
            // ':'.
            if (multipleSelection == MultipleSelectionModes.None)
            {
                List<IONameControlResource> list = new List<IONameControlResource>();
                IEnumerable<IONameControlResource> source = resources.Where(r => r.Text == selection);
                if (source.Any())
                    list.Add(source.First());
                else if (allowUndefinedNames)
                    list.Add(new IONameControlResource(selection));
                // An unknown name with allowUndefinedNames false gives an empty list, not null.
                return list;
            }
            else
                return ConvertSelectionStringToItems<IONameControlResource>(selection, resources, allowUndefinedNames, new GetOrCreateResourceDelegate<IONameControlResource>(GetOrCreateResource), new CompareResourceToStringDelegate<IONameControlResource>(CompareResourceToString), multipleSelection);
        }

        /// <summary>Converts a selection string into a list of objects.</summary>
        /// <param name="selection">The selection string.</param>
        /// <param name="resources">The list of resources to parse.</param>
        /// <param name="allowUndefinedNames">Allow names that aren't in resources.</param>
        /// <param name="multipleSelection">The rules for how multiple selection were created.</param>
        /// <returns>A list of resources that make up the selection.</returns>
        public static IList<string> ConvertSelectionStringToItems(
            string selection,
            IList<string> resources,
            bool allowUndefinedNames,
            MultipleSelectionModes multipleSelection)
        {
            if (multipleSelection == MultipleSelectionModes.None)
            {
                List<string> list = new List<string>();
                IEnumerable<string> source = resources.Where(r => r == selection);
                if (source.Any())
                    list.Add(source.First());
                else if (allowUndefinedNames)
                    list.Add(selection);
                return list;
            }
            else
                return ConvertSelectionStringToItems<string>(selection, resources, allowUndefinedNames, new GetOrCreateResourceDelegate<string>(GetOrCreateResource), new CompareResourceToStringDelegate<string>(CompareResourceToString), multipleSelection);
        }

        internal static IList<T> ConvertSelectionStringToItems<T>(
            string selection,
            IList<T> resources,
            bool allowUndefinedNames,
            GetOrCreateResourceDelegate<T> create,
            CompareResourceToStringDelegate<T> compare,
            MultipleSelectionModes multipleSelection)
        {
            var list = new List<T>();
            // -1 means there is no separator, or the text is empty, or no mode is set. In that
            // case the whole text is treated as one name below.
            var nextResourceEnd = CalculateEndOfResourceText(selection, 0, multipleSelection);
            if (nextResourceEnd != -1)
            {
                var nextResourceStart = 0;
                while (nextResourceEnd != -1)
                {
                    var currentResource = selection.Substring(nextResourceStart, nextResourceEnd - nextResourceStart);
                    // nextResourceEnd is always the index of a ':' or ',' here, so this index is
                    // in range.
                    var symbolAfter = selection[nextResourceEnd];

                    // We use a simple trick for ranges, we save the beginning of the range, move the
                    // next text pointer to after the beginning, and resume processing. Then, when
                    // we get to the end of the range, we actually find the range.
                    if (symbolAfter == ':')
                    {
                        string beginningOfRange = currentResource;
                        nextResourceStart = nextResourceEnd + 1;
                        // Searching on from past the colon finds where the range end stops, such
                        // as at the next ',' or at the end of the text.
                        nextResourceEnd = CalculateEndOfResourceText(selection, nextResourceEnd + 1, multipleSelection);
                        if (nextResourceEnd != -1)
                        {
                            currentResource = selection.Substring(nextResourceStart, nextResourceEnd - nextResourceStart);
                        }
                        else
                        {
                            currentResource = selection.Substring(nextResourceStart);
                            nextResourceStart = selection.Length;
                        }

                        // This makes selections of " to " run through and select correctly.
                        var start = resources.IndexOf(resource => compare(resource, beginningOfRange));
                        // Both range ends are looked up by position in resources, so the range
                        // follows the order of the resources list, not numeric order.
                        var end = resources.IndexOf(resource => compare(resource, currentResource));

                        // Detect "ai0:7" like strings that don't actually include the whole string in the list, but
                        // by substituting the current "prefix" with another number, finds that it makes a valid range.
                        if (end == -1)
                        {
                            // Regex that separates "dev1/ai0" into "dev1/ai" and "0", for instance
                            var match = _resourceNumber.Match(beginningOfRange);

                            // This will let us check and verify we have a number after it.
                            uint endNumber;
                            // A short range end such as "7" in "dev1/ai0:7" takes its prefix from
                            // the start, giving "dev1/ai7". This default uint.TryParse uses the
                            // current culture.
                            if (match.Success && uint.TryParse(currentResource, out endNumber))
                            {
                                var currentPrefix = match.Groups["start"].Captures[0].Value;
                                currentResource = currentPrefix + currentResource;
                                end = resources.IndexOf(resource => compare(resource, currentResource));
                            }
                        }

                        // Requires the start to be found and to come strictly before the end. A
                        // reversed range, a one-item range or an unknown end adds a single entry
                        // made from a null name.
                        if (end > start && start >= 0)
                        {
                            list.AddRange(GetRange(resources, start, end - start + 1));
                        }
                        else
                        {
                            // allowUndefinedNames is false, so the result is whatever the lookup
                            // finds for a null name, which is usually default(T).
                            list.Add(create(null, resources, false));
                        }
                    }
                    else if (symbolAfter == ',')
                    {
                        list.Add(create(currentResource, resources, allowUndefinedNames));
                    }

                    // After a range that ran to the end of the text, nextResourceEnd is -1 and the
                    // loop ends. nextResourceStart then equals the length, which stops a second
                    // add.
                    if (nextResourceEnd != -1)
                    {
                        nextResourceStart = nextResourceEnd + 1;
                        nextResourceEnd = CalculateEndOfResourceText(selection, nextResourceStart, multipleSelection);
                    }
                }

                // Adds the text after the last separator. A trailing separator, as in "a,", leaves
                // nothing more to add.
                if (nextResourceEnd == -1 && nextResourceStart < selection.Length)
                {
                    // This will grab the last wild cards.
                    var partial = selection.Substring(nextResourceStart);
                    list.Add(create(partial, resources, allowUndefinedNames));
                }
            }
            else if (!string.IsNullOrWhiteSpace(selection))
            {
                // Whitespace-only text without separators gives an empty list.
                list.Add(create(selection, resources, allowUndefinedNames));
            }

            return list;
        }

        private static IONameControlResource GetOrCreateResource(string resourceName, IList<IONameControlResource> resources, bool allowUndefinedNames)
        {
            var value = resources.FirstOrDefault(r => r.Text == resourceName);
            // A name that is not found gives null unless undefined names are allowed.
            if (value == null && allowUndefinedNames)
            {
                // If no resource matches the name, we just use that name.
                value = new IONameControlResource(resourceName);
            }

            return value;
        }

        private static string GetOrCreateResource(string resourceName, IList<string> resources, bool allowUndefinedNames)
        {
            var value = resources.FirstOrDefault(r => r == resourceName);
            if (value == null && allowUndefinedNames)
            {
                value = resourceName;
            }

            return value;
        }

        internal static bool CompareResourceToString(IONameControlResource resource, string stringToCompare)
        {
            return resource.Text == stringToCompare;
        }

        internal static bool CompareResourceToString(string resource, string stringToCompare)
        {
            return resource == stringToCompare;
        }

        /// <summary>
        /// Returns the beginning of the text under position in the text given the multiple selection type
        /// Returns 0 if position less than or equal to 0 or there are no resources in the text
        /// </summary>
        /// <param name="text">The text containing the resources</param>
        /// <param name="position">The position within the text</param>
        /// <param name="multipleSelection">The multiple selecting enums to check for</param>
        /// <returns>The beginning of the resource string</returns> 
        public static int CalculateBeginningOfResourceText(string text, int position, MultipleSelectionModes multipleSelection)
        {
            if (position <= 0 || string.IsNullOrEmpty(text) || multipleSelection == MultipleSelectionModes.None)
            {
                return 0;
            }

            // Looks only before position - 1, so a separator just left of the caret is not seen.
            // With "a,b" and position 2 the result is 0, not 2.
            return text.Substring(0, position - 1).LastIndexOfAny(GetMultipleSelectionSeparators(multipleSelection)) + 1;
        }

        /// <summary>
        /// Calculates the end of the resource text
        /// </summary>
        /// <param name="text">The text containing the resources</param>
        /// <param name="position">The position within the text</param>
        /// <param name="multipleSelection">The multiple selecting enums to check for</param>
        /// <returns>The end of the resource text.  -1 if the text is empty or no multiple selection </returns> 
        public static int CalculateEndOfResourceText(string text, int position, MultipleSelectionModes multipleSelection)
        {
            if (string.IsNullOrEmpty(text) || multipleSelection == MultipleSelectionModes.None)
            {
                return -1;
            }

            var val = text.IndexOfAny(GetMultipleSelectionSeparators(multipleSelection), position);
            // A "::" inside a name, as in "dev1/ai0::ai0", is not taken as a range separator, and
            // the search goes on past it.
            if (val >= 0 && String.Compare(text, val, _doubleColon, 0, _doubleColon.Length, StringComparison.Ordinal) == 0)
            {
                return CalculateEndOfResourceText(text, val + _doubleColon.Length, multipleSelection);
            }

            return val;
        }

        private static IEnumerable<T> GetRange<T>(IList<T> list, int startIndex, int count)
        {
            for (int i = startIndex; i < startIndex + count; i++)
            {
                yield return list[i];
            }
        }

        internal static char[] GetMultipleSelectionSeparators(MultipleSelectionModes multipleSelection)
        {
            switch (multipleSelection)
            {
                case MultipleSelectionModes.List:
                    return _multipleSelectionSeparatorList;
                case MultipleSelectionModes.Range:
                    return _multipleSelectionSeparatorRange;
                // Only the exact flag mixes shown here have separators. Any other value gives
                // none, so the text is not split.
                case MultipleSelectionModes.List | MultipleSelectionModes.Range:
                    return _multipleSelectionSeparatorAll;
                default:
                    return new char[0];
            }
        }

        /// <summary>
        /// The number group needs at least one digit and the prefix at least one character, so an
        /// all-digit name such as "5" does not match.
        /// </summary>
        private static readonly Regex _resourceNumber = new Regex(@"^(?<start>.+?)(?<number>\d+)$", RegexOptions.Compiled);
        private static readonly char[] _multipleSelectionSeparatorAll = new[] { ':', ',' };
        private static readonly char[] _multipleSelectionSeparatorList = new[] { ',' };
        private static readonly char[] _multipleSelectionSeparatorRange = new[] { ':' };
        private static readonly string _doubleColon =
            Internal.LocalizationHelpers.NotLocalized("::");

        internal delegate T GetOrCreateResourceDelegate<T>(string resourceName, IList<T> resources, bool allowUndefinedNames);

        internal delegate bool CompareResourceToStringDelegate<in T>(T resource, string stringToCompare);
    }
}
