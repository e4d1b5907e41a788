using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    [CLSCompliant(false)]
    public static class NameControlMultipleResourceHelper
    {
        #region Private Fields

        /// <summary>
        /// The pattern splits a name into a non-empty prefix and trailing digits; the lazy prefix
        /// leaves all trailing digits to the number. "port12" gives start "port" and number "12". A
        /// digits-only name such as "12" gives start "1" and number "2".
        /// </summary>
        private static readonly Regex _resourceNumber = new Regex(@"^(?<start>.+?)(?<number>\d+)$", RegexOptions.Compiled);
        private static readonly char[] _multipleSelectionSeparatorAll =
            {
                ':',
                ','
            };
        private static readonly char[] _multipleSelectionSeparatorList =
            {
                ','
            };
        private static readonly char[] _multipleSelectionSeparatorRange =
            {
                ':'
            };

        #endregion Private Fields

        #region Private Fields

        /// <summary>
        /// "::" separates name parts and is never treated as a range separator.
        /// </summary>
        private static readonly string _doubleColon = LocalizationHelpers.NotLocalized("::");

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Converts a collection of name control resources into a string that follows the pattern that the name control uses.
        /// </summary>
        /// <param name="itemsList">The list of items to be serialized.</param>
        /// <param name="multipleSelectionTypes">The selection modes allowed in the string.</param>
        /// <returns>The concatenated string of resources.</returns>
        public static string ConvertItemsToSelectionString(System.Collections.IList itemsList, MultipleSelectionModes multipleSelectionTypes)
        {
            return ConvertItemsToSelectionString(itemsList, false, multipleSelectionTypes);
        }

        /// <summary>
        /// Converts a collection of name control resources into a string that follows the pattern that the name control uses.
        /// </summary>
        /// <param name="itemsList">The list of items to be serialized.</param>
        /// <param name="useResourceValues">Specifies whether or not we want to build up the string from the underlying value or the display text of the resource.</param>
        /// <param name="multipleSelectionTypes">The selection modes allowed in the string.</param>
        /// <returns>The concatenated string of resources.</returns>
        public static string ConvertItemsToSelectionString(System.Collections.IList itemsList, bool useResourceValues, MultipleSelectionModes multipleSelectionTypes)
        {
            // With Range and List set, "a1","a2","a3","a5" becomes "a1:3,a5". A range is written
            // as its first full name followed by ':' and only the end number. With Range alone,
            // "x1","x2" becomes "x1:2".
            StringBuilder builder = new StringBuilder();
            string previousStartString = null;
            // -2 marks that no number has been seen yet. NumberStyles.None admits no sign, so a
            // parsed number is never negative and cannot collide with this value.
            int previousEndNumber = -2;
            bool rangeInEffect = false;
            bool firstResource = true;
            // Items that are neither string nor IONameControlResource map to null. Regex.Match
            // throws on null when Range is set.
            Func<object, string> getNameControlResourceString = resource =>
                {
                    return resource as string;
                };
                
            // Only the first item is inspected, so the list must hold a single item type. A mixed
            // list fails on the cast.
            if (itemsList.Count > 0 && (itemsList[0] is IONameControlResource))
            {
                getNameControlResourceString = useResourceValues ?
                    resource =>
                    {
                        return ((IONameControlResource)resource).Value;
                    } :
                    resource =>
                    {
                        return ((IONameControlResource)resource).Text;
                    };
            }
            foreach (object nameControlResourceObject in itemsList)
            {
                // Default is true, but setting it to false is our way of determining if we want to combine our values together or not
                bool printNameControlSeparators = true;
                string resourceString = getNameControlResourceString(nameControlResourceObject);

                // Check to see if it wants us to do the range, and if so, see if it meets the criteria
                if ((multipleSelectionTypes & MultipleSelectionModes.Range) == MultipleSelectionModes.Range)
                {
                    Match match = _resourceNumber.Match(resourceString);
                    if (match.Success)
                    {
                        // This captures all of the preceeding resource name.
                        string startString = match.Groups["start"].Captures[0].Value;
                        int resourceNumber;

                        // NumberStyles.None accepts digits only. A number above int.MaxValue fails
                        // to parse, so the item is written on its own and the pending run is left
                        // unchanged.
                        if (int.TryParse(
                            match.Groups["number"].Captures[0].Value,
                            NumberStyles.None,
                            CultureInfo.InvariantCulture,
                            out resourceNumber))
                        {
                            // We are ONLY going to combine us with the previous range IF:
                            // 1) The names match
                            // 2) The number is 1 greater than the previous number
                            if (startString == previousStartString &&
                                resourceNumber == previousEndNumber + 1)
                            {
                                previousEndNumber = resourceNumber;
                                printNameControlSeparators = false;
                                rangeInEffect = true;
                            }
                            else
                            {
                                // Ensure that we actually had a value that we were combining. Since we were storing an int
                                // value, we can't say not null, so we have to check 2 things, starting w/ if we even had any string value
                                // at all
                                if (!string.IsNullOrEmpty(previousStartString) &&
                                    // then, we also have to check if we have ever touched the range that we were supporting (the ranges could have
                                    // been all single values (resource1::resource1, resource2::resource2, etc.04
                                    (previousEndNumber != -2) &&
                                    // finally, we need to check to make sure that we needed to clear any preceeding range
                                    rangeInEffect)
                                {
                                    // Closes the pending run with its end number only. "a1"
                                    // through "a3" ends up as "a1:3".
                                    builder.Append(':');
                                    builder.Append(previousEndNumber.ToString(CultureInfo.InvariantCulture));
                                }

                                // We now want to start a new range, so take our current values and save them off so that we can
                                // combine them later.
                                previousStartString = startString;
                                // The current name becomes the possible start of a new run. It was
                                // written in full just below.
                                previousEndNumber = resourceNumber;
                                rangeInEffect = false;
                            }
                        }
                    }
                    else
                    {
                        // An item without trailing digits ends any pending run before it is written.
                        if (rangeInEffect)
                        {
                            builder.Append(':');
                            builder.Append(previousEndNumber.ToString(CultureInfo.InvariantCulture));
                        }

                        previousStartString = null;
                        previousEndNumber = -2;
                        rangeInEffect = false;
                    }
                }

                // if the printNameControlSeparators variable is true, then we failed the test to combine the
                // 2 resources into a range, so we need to print them out
                if (printNameControlSeparators)
                {
                    if (!firstResource)
                    {
                        if ((multipleSelectionTypes & MultipleSelectionModes.List) != MultipleSelectionModes.List)
                        {
                            // Without List, any second separate item throws. A Range-only
                            // selection must therefore form one consecutive run, and a None
                            // selection may hold only one item.
                            throw ExceptionBuilderBase.InvalidArgument(
                                "multipleSelectionTypes",
                                "Passed a list of resources in that can't be represented as a Range, but did not enable a comma separated list");
                        }
                        builder.Append(',');
                    }
                    builder.Append(resourceString);
                }

                // Turn off the first resource flag otherwise we'll have a leading comma in our string.
                firstResource = false;
            }

            // Catch any outstanding values. This handles the case where you have a random resource, followed by a 3 part range.
            if (!string.IsNullOrEmpty(previousStartString) &&
                                    // then, we also have to check if we have ever touched the range that we were supporting (the ranges could have
                                    // been all single values (resource1::resource1, resource2::resource2, etc.04
                                    (previousEndNumber != -2) &&
                                    // finally, we need to check to make sure that we needed to clear any preceeding range
                                    rangeInEffect)
            {
                // A run still open after the last item is closed here, so "x1","x2" ends as "x1:2"
                // and not "x1".
                builder.Append(':');
                builder.Append(previousEndNumber.ToString(CultureInfo.InvariantCulture));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Converts a string to its associated resources.
        /// </summary>
        public static IList<IONameControlResource> ConvertSelectionStringToItems(
            string selection,
            IList<IONameControlResource> resources,
            bool allowUndefinedNames,
            MultipleSelectionModes multipleSelection)
        {
            // With no multiple selection, the whole string must equal a resource's Text; the first
            // match wins. An unknown name yields an empty list unless undefined names are allowed.
            if (multipleSelection == MultipleSelectionModes.None)
            {
                var retVal = new List<IONameControlResource>();

                IEnumerable<IONameControlResource> query = resources.Where(r => r.Text == selection);
                if (query.Any())
                {
                    retVal.Add(query.First());
                }
                else if (allowUndefinedNames)
                {
                    retVal.Add(new IONameControlResource(selection));
                }

                return retVal;
            }
            return ConvertSelectionStringToItems<IONameControlResource>(
                selection,
                resources,
                allowUndefinedNames,
                GetOrCreateResource,
                CompareResourceToString,
                multipleSelection);
        }


        /// <summary>
        /// Converts a string to its associated resources.
        /// </summary>
        public static IList<string> ConvertSelectionStringToItems(string selection, IList<string> resources, bool allowUndefinedNames, MultipleSelectionModes multipleSelection)
        {
            if (multipleSelection == MultipleSelectionModes.None)
            {
                var retVal = new List<string>();

                IEnumerable<string> query = resources.Where(r => r == selection);
                if (query.Any())
                {
                    retVal.Add(query.First());
                }
                else if (allowUndefinedNames)
                {
                    retVal.Add(selection);
                }

                return retVal;
            }
            return ConvertSelectionStringToItems<string>(selection, resources, allowUndefinedNames, GetOrCreateResource, CompareResourceToString, multipleSelection);
        }
        #endregion Public Methods

        #region Internal Methods

        #region Internal Delegates

        internal delegate bool CompareResourceToStringDelegate<T>(T resource, string stringToCompare);
        internal delegate T GetOrCreateResourceDelegate<T>(string resourceName, IList<T> resources, bool allowUndefinedNames);

        #endregion Internal Delegates

        #region Internal Methods

        /// <summary>
        /// With List and Range set and resources a1..a5, "a1:3,a5" yields a1, a2, a3 and a5. The
        /// short end "3" is completed to "a3" from the prefix of the range start.
        /// </summary>
        internal static IList<T> ConvertSelectionStringToItems<T>(
            string selection,
            IList<T> resources,
            bool allowUndefinedNames,
            GetOrCreateResourceDelegate<T> create,
            CompareResourceToStringDelegate<T> compare,
            MultipleSelectionModes multipleSelection)
        {
            var retVal = new List<T>();
            int nextIndex = CalculateEndOfResourceText(selection, 0, multipleSelection);

            if (nextIndex != -1)
            {
                int startIndex = 0;
                while (nextIndex != -1)
                {
                    string currentResource = selection.Substring(startIndex, nextIndex - startIndex);
                    // A range with no separator after its end sets startIndex to the string
                    // length, so the trailing step below adds nothing more.
                    if (selection[nextIndex] == ':')
                    {
                        string beginningOfRange = currentResource;
                        startIndex = nextIndex + 1;
                        nextIndex = CalculateEndOfResourceText(selection, nextIndex + 1, multipleSelection);
                        if (nextIndex != -1)
                        {
                            currentResource = selection.Substring(startIndex, nextIndex - startIndex);
                        }
                        else
                        {
                            currentResource = selection.Substring(startIndex);
                            startIndex = selection.Length;
                        }

                        // Process range selection.
                        int rangeStart = resources.IndexOf(resource => compare(resource, beginningOfRange));
                        int rangeEnd = resources.IndexOf(resource => compare(resource, currentResource));

                        // Handle the two numbered case where both names don't match, but only one number changed.
                        if (rangeEnd == -1)
                        {
                            Match match = _resourceNumber.Match(beginningOfRange);

                            uint ignore;
                            if (match.Success && uint.TryParse(currentResource, out ignore))
                            {
                                string start = match.Groups["start"].Captures[0].Value;

                                currentResource = start + currentResource;
                                rangeEnd = resources.IndexOf(resource => compare(resource, currentResource));
                            }
                        }

                        // The end must lie strictly after the start. An unknown, reversed or
                        // single-name range adds create(null, resources, false) in place of the
                        // range; for both creators shown, that is null unless a resource has a
                        // null name.
                        if (rangeEnd > rangeStart && rangeStart >= 0)
                        {
                            retVal.AddRange(GetRange(resources, rangeStart, rangeEnd - rangeStart + 1));
                        }
                        else
                        {
                            // Invalid range or off-screen entry window. If a range is invalid, ignore it.
                            retVal.Add(create(null, resources, false));
                        }
                    }
                    else if (selection[nextIndex] == ',')
                    {
                        // create may return null for an unknown name when undefined names are not
                        // allowed, so the result can contain nulls.
                        retVal.Add(create(currentResource, resources, allowUndefinedNames));
                    }

                    // Note: Doesn't execute when processing the off window entry that exists in
                    // NameControl elements that don't support both enumeration and ranges.
                    if (nextIndex != -1)
                    {
                        startIndex = nextIndex + 1;
                        nextIndex = CalculateEndOfResourceText(selection, startIndex, multipleSelection);
                    }
                }

                // Process off-window entry
                if (nextIndex == -1 && startIndex < selection.Length)
                {
                    string currentResource = selection.Substring(startIndex);
                    retVal.Add(create(currentResource, resources, allowUndefinedNames));
                }
            }
            else if (!string.IsNullOrWhiteSpace(selection))
            {
                // A string without separators is a single name. An empty or blank string gives an
                // empty list.
                retVal.Add(create(selection, resources, allowUndefinedNames));
            }

            return retVal;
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
        /// Only text before position-1 is searched, so a separator directly left of position is
        /// skipped. In "a,b,c", position 4 gives 2.
        /// </summary>
        public static int CalculateBeginningOfResourceText(string text, int position, MultipleSelectionModes multipleSelection)
        {
            // Note: For the enumeration separator, this code will return the index of the previous
            // enumeration separator plus one.
            if (position <= 0 || string.IsNullOrEmpty(text) || multipleSelection == MultipleSelectionModes.None)
            {
                return 0;
            }
            return text.Substring(0, position - 1).LastIndexOfAny(GetMultipleSelectionSeparators(multipleSelection)) + 1;
        }

        /// <summary>
        /// Gets the index of the next <see cref="MultipleSelectionModes"/> element starting at <paramref name="position"/>
        /// </summary>
        public static int CalculateEndOfResourceText(string text, int position, MultipleSelectionModes multipleSelection)
        {
            // -1 means there is no separator at or after position, including for empty text or
            // None mode.
            if (string.IsNullOrEmpty(text) || multipleSelection == MultipleSelectionModes.None)
            {
                return -1;
            }

            var separatorIndex = text.IndexOfAny(GetMultipleSelectionSeparators(multipleSelection), position);
            // double colons are treated as namespace, and can't be treated as range separators
            if (separatorIndex >= 0 && string.Compare(text, separatorIndex, _doubleColon, 0, _doubleColon.Length, StringComparison.Ordinal) == 0)
            {
                // The "::" pair is skipped and the search resumes after it. With Range, "ns::p1:3"
                // gives 6.
                return CalculateEndOfResourceText(text, separatorIndex + _doubleColon.Length, multipleSelection);
            }
            return separatorIndex;
        }

        /// <summary>
        /// The list is read lazily during enumeration. AddRange enumerates it straight away.
        /// </summary>
        private static IEnumerable<T> GetRange<T>(IList<T> list, int startIndex, int count)
        {
            for (int i = startIndex; i < startIndex + count; i++)
            {
                yield return list[i];
            }
        }
        #endregion
        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Only List, Range and their combination have separators. Any other value, None included,
        /// splits nothing.
        /// </summary>
        internal static char[] GetMultipleSelectionSeparators(MultipleSelectionModes multipleSelection)
        {
            switch (multipleSelection)
            {
                case MultipleSelectionModes.List:
                    return _multipleSelectionSeparatorList;

                case MultipleSelectionModes.Range:
                    return _multipleSelectionSeparatorRange;

                case MultipleSelectionModes.List | MultipleSelectionModes.Range:
                    return _multipleSelectionSeparatorAll;

                default:
                    return new char[0];
            }
        }

        /// <summary>
        /// The first resource whose Text matches is returned. The result is null when none matches
        /// and undefined names are not allowed.
        /// </summary>
        private static IONameControlResource GetOrCreateResource(string resourceName, IList<IONameControlResource> resources, bool allowUndefinedNames)
        {
            // Clamp to existing resources.
            IONameControlResource retVal = resources.FirstOrDefault(r => r.Text == resourceName);
            if (retVal == null && allowUndefinedNames)
            {
                retVal = new IONameControlResource(resourceName);
            }

            // Note: Leave retVal null, if we're not allowed to create a new name, so
            // we don't pollute the dropdown that's showing the list of available names.
            return retVal;
        }

        private static string GetOrCreateResource(string resourceName, IList<string> resources, bool allowUndefinedNames)
        {
            // Clamp to existing resources.
            string retVal = resources.FirstOrDefault(r => r == resourceName);
            if (retVal == null && allowUndefinedNames)
            {
                retVal = resourceName;
            }

            // Note: Leave retVal null, if we're not allowed to create a new name, so
            // we don't pollute the dropdown that's showing the list of available names.
            return retVal;
        }

        #endregion Private Methods
    }
}
