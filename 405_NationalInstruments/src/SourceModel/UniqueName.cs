using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides helpers for creating unique names.
    /// </summary>
    public static class UniqueNameHelpers
    {
        /// <summary>
        /// States of the right-to-left scan that splits a trailing "_digits" suffix from a name.
        /// </summary>
        private enum DetermineBaseNameState
        {
            Start,
            ReadingNumber,
            EndedSuffix,
            NoSuffix
        }

        /// <summary>
        /// Represents the separator character between the BaseName and a UniqueNumber when suffixing UniqueNumbers.
        /// </summary>
        public const char SuffixSeparatorChar = '_';

        /// <summary>
        /// Create a <see cref="UniqueName"/> from the specified string.
        /// </summary>
        /// <param name="name">The name to create the <see cref="SourceModel.UniqueName"/> from.</param>
        /// <returns>The <see cref="SourceModel.UniqueName"/> containing the specified <paramref name="name"/> bit if no suffix (_#) is represented or a combination of the string name excluding the suffix and the unique number represented in the passed in string.</returns>
        public static UniqueName CreateUniqueName(string name)
        {
            return CreateUniqueName(name, null);
        }

        /// <summary>
        /// Creates a <see cref="UniqueName"/> from the specified string.
        /// </summary>
        /// <param name="name">The name to create the <see cref="UniqueName"/> from.</param>
        /// <param name="postfix">The postfix to be treated as a part of the base name.</param>
        /// <returns>The <see cref="UniqueName"/> containing the specified <paramref name="name"/> bit if no suffix (_#) is represented or a combination of the string name excluding the suffix and the unique number represented in the passed in string.</returns>
        public static UniqueName CreateUniqueName(string name, string postfix)
        {
            if (string.IsNullOrEmpty(name))
            {
                return SourceModel.UniqueName.Empty;
            }

            var baseName = name;
            int? uniqueNumber = null;

            var state = DetermineBaseNameState.Start;
            // Scans from the last character backwards; the loop stops as soon as a suffix is
            // confirmed or ruled out.
            int i = name.Length - 1;

            int startOfNumberIndex = -1;
            int endOfNumberIndex = -1;
            while (i >= 0 && state != DetermineBaseNameState.EndedSuffix && state != DetermineBaseNameState.NoSuffix)
            {
                switch (state)
                {
                    case DetermineBaseNameState.Start:
                        // char.IsNumber accepts any Unicode numeric character, not only ASCII
                        // digits; such text later fails int.TryParse and falls back to a plain
                        // name.
                        if (char.IsNumber(name[i]))
                        {
                            state = DetermineBaseNameState.ReadingNumber;
                            endOfNumberIndex = i;
                        }
                        else
                        {
                            state = DetermineBaseNameState.NoSuffix;
                        }

                        break;
                    case DetermineBaseNameState.ReadingNumber:
                        if (name[i] == SuffixSeparatorChar)
                        {
                            state = DetermineBaseNameState.EndedSuffix;
                            // Example: for "Add_12" the separator is at index 3, so the number
                            // spans indexes 4..5.
                            startOfNumberIndex = i + 1;
                        }
                        else if (!char.IsNumber(name[i]))
                        {
                            state = DetermineBaseNameState.NoSuffix;
                        }

                        break;
                    default:
                        Debug.Fail("Invalid state");
                        break;
                }

                --i;
            }

            // Reaching the start of the string while still reading digits (for example "123")
            // leaves the state ReadingNumber, so the whole text stays the base name with no
            // number.
            if (state == DetermineBaseNameState.EndedSuffix)
            {
                // stop one character before the separator character and one character for the 
                // last while loop so that we don't add an extra one. 
                baseName = name.Substring(0, i + 1);
                // This probably covers some corner cases around what things in Constants are named,
                // I've seen cases like 'Input_Signals A_' where the name ends with an '_'
                if (!string.IsNullOrWhiteSpace(baseName))
                {
                    // Trailing whitespace before the separator is dropped, so "Signal A _3" gets
                    // base name "Signal A"; a base that is all whitespace is kept unchanged.
                    baseName = baseName.TrimEnd(null);
                }

                if (startOfNumberIndex != -1
                    && endOfNumberIndex != -1)
                {
                    // Digit runs too long for an int, such as "_99999999999", fail to parse and
                    // are left as part of the base name.
                    if (int.TryParse(name.Substring(startOfNumberIndex, endOfNumberIndex - startOfNumberIndex + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out var num))
                    {
                        uniqueNumber = num;
                    }
                    else
                    {
                        // Failed to parse unique number, back off to plain suffix
                        baseName = name.Substring(0, endOfNumberIndex + 1);
                    }
                }
            }

            return new UniqueName(baseName, uniqueNumber, postfix);
        }

        /// <summary>
        /// Append the supplied unique number <see cref="SuffixSeparatorChar"/> to the end of a name.
        /// </summary>
        /// <param name="baseName">The base name to append the number to.</param>
        /// <param name="uniqueNumber">The number to append to the name.</param>
        /// <returns>The unique name with the appended number if not 0, otherwise unchanged.</returns>
        public static string UniqueName(string baseName, int uniqueNumber)
        {
            return UniqueName(baseName, uniqueNumber, null);
        }

        /// <summary>
        /// Creates a unique name.
        /// </summary>
        /// <param name="baseName">Base name of the string.</param>
        /// <param name="uniqueNumber">Unique number to be appended to the base name, if 0 then no number is appended.</param>
        /// <param name="postfix">Postfix string appended to the unique name.</param>
        /// <returns>Unique name in the form [BaseName][SuffixSeparatorChar][uniqueNumber][postfix] unless uniqueNumber is 0 then the result is [BaseName][postfix]</returns>
        public static string UniqueName(string baseName, int uniqueNumber, string postfix)
        {
            // Zero means no suffix, so a name with number 0 and a name with no number print the
            // same.
            if (uniqueNumber == 0)
            {
                return baseName + (postfix ?? string.Empty);
            }

            return $"{baseName}{SuffixSeparatorChar}{uniqueNumber.ToString(CultureInfo.InvariantCulture)}{postfix ?? string.Empty}";
        }

        /// <summary>
        /// Returns a collection of unique names.
        /// </summary>
        /// <param name="baseName">The unique names' base name.</param>
        /// <param name="startUniqueNumber">The unique number associated with the first unique name.</param>
        /// <param name="nameCount">The number of unique names to generate.</param>
        /// <returns>Unique names made from a base name and a unique number.</returns>
        public static IEnumerable<string> GetUniqueNamesFromNumber(string baseName, int startUniqueNumber, int nameCount)
        {
            // Example: baseName "Node", start 2, count 3 gives "Node_2", "Node_3", "Node_4"; a
            // start of 0 yields plain "Node" first.
            return Enumerable.Range(startUniqueNumber, nameCount).Select(i => UniqueName(baseName, i, null));
        }

        /// <summary>
        /// Enumerates the names, and returns the next available unique value to use.
        /// </summary>
        /// <param name="names">Names enumeration to determine the unique value to use.</param>
        /// <param name="baseName">Specific base name we want to check for in the enumeration.</param>
        /// <returns>The next available unique name.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The CompareInfo class has the ability to compare strings with an empty or null CultureInfo")]
        public static int GetNextUniqueValue(this IEnumerable<string> names, string baseName)
        {
            int uniqueValue = 0;
            foreach (var name in names)
            {
                var uniqueName = CreateUniqueName(name);
                // Uses an ordinal, case-insensitive string equality, like the case-insensitive
                // comparisons UniqueName itself uses.
                if (string.Equals(uniqueName.BaseName, baseName, StringComparison.OrdinalIgnoreCase))
                {
                    // A bare base name counts as number 1, so names {"A"} give 2 and {"A", "A_5"}
                    // give 6; with no match the result is 1.
                    uniqueValue = Math.Max(uniqueValue, uniqueName.UniqueNumber.HasValue ? uniqueName.UniqueNumber.Value : 1);
                }
            }

            return uniqueValue + 1;
        }

        /// <summary>
        /// Enumerates the names, and returns a unique name string.
        /// </summary>
        /// <param name="uniqueNames">The collection of strings.</param>
        /// <param name="desiredName">The desired name to use, but only if it is unique.</param>
        /// <param name="postfix">The postfix to use when creating the desired name.</param>
        /// <returns>The name created using a unique name.</returns>
        public static string CreateUniqueName(this IEnumerable<string> uniqueNames, string desiredName, string postfix)
        {
            postfix = postfix ?? string.Empty;
            // A null postfix is normalized to empty first so EndsWith and Substring below work on
            // every name.
            var newUniqueName = CreateUniqueName(desiredName, postfix);
            var collection = new List<UniqueName>();
            var nameIsUnique = false;
            UniqueName existingName;
            foreach (string uniqueName in uniqueNames)
            {
                // Strips a case-insensitively matching postfix before parsing so "Add_3.vi" yields
                // number 3 with postfix ".vi".
                if (!string.IsNullOrEmpty(uniqueName) && uniqueName.EndsWith(postfix, StringComparison.OrdinalIgnoreCase))
                {
                    existingName = CreateUniqueName(uniqueName.Substring(0, uniqueName.Length - postfix.Length), postfix);
                }
                else
                {
                    existingName = CreateUniqueName(uniqueName);
                }

                if (existingName.IsBaseNameEquivalentTo(newUniqueName) && existingName.IsPostfixEquivalentTo(newUniqueName))
                {
                    collection.Add(existingName);
                    // Despite the flag's name, nameIsUnique becomes true when the desired name is
                    // already taken, and that is what triggers numbering below.
                    if (existingName == newUniqueName)
                    {
                        nameIsUnique = true;
                    }
                }
            }

            if (!nameIsUnique)
            {
                // The desired name is free, so it is returned unchanged with its postfix.
                return desiredName + postfix;
            }

            // CreateUniqueNameForSortedCollection relies on BinarySearch, so the list must be
            // sorted by UniqueName's comparison first.
            collection.Sort();
            int index;
            existingName = CreateUniqueNameForSortedCollection(collection, newUniqueName, out index);
            return existingName.ToString();
        }

        /// <summary>
        /// Enumerates the names, and returns a unique name string.
        /// </summary>
        /// <param name="uniqueNames">The collection of strings.</param>
        /// <param name="desiredName">The desired name to use, but only if it is unique.</param>
        /// <returns>The name created using a unique name.</returns>
        public static string CreateUniqueName(this IEnumerable<string> uniqueNames, string desiredName)
        {
            return CreateUniqueName(uniqueNames, desiredName, null);
        }

        /// <summary>
        /// Returns a unique name given a base name and a function that can check for the uniquiness of a name.
        /// This function is primarily for use when checking uniqueness using a non-enumerable method like
        /// an IDictionary TryGet.
        /// </summary>
        /// <param name="desiredName">The desired name to use, but only if it is unique.</param>
        /// <param name="isUnique">The function against which the test uses.</param>
        /// <returns>The name created using a unique name.</returns>
        public static string FindUniqueName(string desiredName, Func<string, bool> isUnique)
        {
            string name = desiredName;
            // The first retry is "_2", matching UniqueName.InitialUniqueNumber; the loop never
            // ends if isUnique never returns true.
            int uniqueNumber = 2;

            while (!isUnique(name))
            {
                name = UniqueName(desiredName, uniqueNumber++);
            }

            return name;
        }

        /// <summary>
        /// Removes the suffix separater char from the end if it exists and there is no unique number.
        /// </summary>
        /// <param name="name">Unique name.</param>
        /// <returns>The base name with the suffix removed if the suffix does not represent a number.</returns>
        private static string RemoveEndSuffixSeparatorChar(UniqueName name)
        {
            var baseName = name.BaseName;
            if (!name.UniqueNumber.HasValue)
            {
                // Drops a trailing separator from an unnumbered base such as "Signal_" so
                // appending a number gives "Signal_2" rather than "Signal__2".
                if (baseName.EndsWith(SuffixSeparatorChar.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return baseName.Substring(0, baseName.Length - 1);
                }
            }

            return baseName;
        }

        /// <summary>
        /// Returns a unique name based on a collection of unique names, a desired name, and
        /// the location to insert the unique name.
        /// </summary>
        /// <param name="uniqueNames">List of unique names to generate a unique name with.</param>
        /// <param name="desiredName">The desired unique name.</param>
        /// <param name="insertLocation">Index that the returned unique name should be inserted at.</param>
        /// <returns>A name that is equivalent to the input name but is unique to the collection.</returns>
        public static UniqueName CreateUniqueNameForSortedCollection(this List<UniqueName> uniqueNames, UniqueName desiredName, out int insertLocation)
        {
            // Precondition: uniqueNames is sorted with UniqueName's own ordering, otherwise
            // BinarySearch results are undefined.
            int index = uniqueNames.BinarySearch(desiredName);
            if (index < 0)
            {
                // Not found means the desired name is free; the complement of the result is the
                // sorted insert position.
                insertLocation = ~index;
                return desiredName;
            }

            // An entry without a number counts as 1, so the first generated name is "_2".
            int uniqueNumber = uniqueNames[index].UniqueNumber.HasValue ? uniqueNames[index].UniqueNumber.Value : 1;

            // Walks the equal-base run that follows the match, looking for the first unused
            // number.
            for (index++; index < uniqueNames.Count; index++)
            {
                if (!uniqueNames[index].IsBaseNameEquivalentTo(desiredName))
                {
                    // With no postfix, the run ends at the first different base name; with a
                    // postfix, a matching postfix keeps the scan going.
                    if (desiredName.Postfix == null)
                    {
                        break;
                    }

                    if (!uniqueNames[index].IsPostfixEquivalentTo(desiredName))
                    {
                        break;
                    }
                }

                int currentNumber = uniqueNames[index].UniqueNumber.HasValue ? uniqueNames[index].UniqueNumber.Value : 1;

                // Check for a gap in the array to reuse a unique name.
                if (currentNumber > (uniqueNumber + 1))
                {
                    insertLocation = index;
                    return new UniqueName(RemoveEndSuffixSeparatorChar(desiredName), uniqueNumber + 1, desiredName.Postfix);
                }

                uniqueNumber = Math.Max(currentNumber, uniqueNumber);
            }

            // No gap found, so one past the highest number seen is used and it goes at the end of
            // the run.
            insertLocation = index;
            return new UniqueName(RemoveEndSuffixSeparatorChar(desiredName), uniqueNumber + 1, desiredName.Postfix);
        }
    }

    /// <summary>
    /// Represents a name that contains a unique suffix.
    /// </summary>
    [Serializable]
    public struct UniqueName : IComparable
    {
        private readonly string _baseName;
        private readonly int? _uniqueNumber;
        private readonly string _postfix;

        /// <summary>
        /// Represents the initial unique number we start using when we are suffixing new UniqueNames.
        /// </summary>
        public const int InitialUniqueNumber = 2;

        /// <summary>
        /// Constructs a new version of this type.
        /// </summary>
        /// <param name="baseName">The base name.</param>
        /// <param name="uniqueNumber">The unique number.</param>
        public UniqueName(string baseName, int? uniqueNumber)
        {
            // Null passes, since a lifted comparison with null is false; only negative numbers are
            // rejected.
            if (uniqueNumber < 0)
            {
                throw new ArgumentException("uniqueNumber must be >= 0");
            }

            _baseName = baseName;
            _uniqueNumber = uniqueNumber;
            _postfix = null;
        }

        /// <summary>
        /// Constructs a new version of this type.
        /// </summary>
        /// <param name="baseName">The base name.</param>
        /// <param name="uniqueNumber">The unique number.</param>
        /// <param name="postfix">The postfix to be treated as part of the base name.</param>
        public UniqueName(string baseName, int? uniqueNumber, string postfix)
        {
            if (uniqueNumber < 0)
            {
                throw new ArgumentException("uniqueNumber must be >= 0");
            }

            _baseName = baseName;
            _uniqueNumber = uniqueNumber;
            _postfix = postfix;
        }

        /// <summary>
        /// Gets the name without the numeric suffix.
        /// </summary>
        public string BaseName => _baseName;

        /// <summary>
        /// Gets the name numeric suffix.
        /// </summary>
        public int? UniqueNumber => _uniqueNumber;

        /// <summary>
        /// Gets the post fix to be concat to the end of the name.
        /// </summary>
        public string Postfix => _postfix;

        #region IValueType

        /// <summary>
        /// Returns true if the specified argument is equal to the calling object.
        /// </summary>
        /// <param name="obj">The object to compare to the current instance.</param>
        /// <returns>true if obj is the same type and represents the same value as the current instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj is UniqueName)
            {
                var otherUniqueName = (UniqueName)obj;
                return Compare(this, otherUniqueName, _defaultCulture, _defaultCompareOptions) == 0;
            }

            return false;
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// Conforms to the Guidelines for GetHashCode (see remarks section)
        /// </summary>
        /// <returns>A hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            // Hashes the base name and postfix case-insensitively and XORs in the number (null as
            // 0), consistent with Equals ignoring case.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_baseName + (_postfix ?? string.Empty)) ^
                   (_uniqueNumber ?? 0);
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>A value that indicates the relative order of the objects being compared. The return value has these meanings: Value Meaning Less than zero This instance is less than <paramref name="obj"/>. Zero This instance is equal to <paramref name="obj"/>. Greater than zero This instance is greater than <paramref name="obj"/>.</returns>
        public int CompareTo(object obj)
        {
            // Throws InvalidCastException for non-UniqueName arguments and NullReferenceException
            // for null.
            var otherUniqueName = (UniqueName)obj;
            return Compare(this, otherUniqueName, _defaultCulture, _defaultCompareOptions);
        }
        #endregion

        /// <summary>
        /// Determines whether two specified instances of UniqueName are equal.
        /// </summary>
        /// <param name="left">A UniqueName.</param>
        /// <param name="right">A UniqueName.</param>
        /// <returns>True if left and right have the same value; otherwise, false.</returns>
        public static bool operator ==(UniqueName left, UniqueName right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two specified instances of UniqueName are not equal.
        /// </summary>
        /// <param name="left">A UniqueName.</param>
        /// <param name="right">A UniqueName.</param>
        /// <returns>True if left and right do not have the same value; otherwise, false.</returns>
        public static bool operator !=(UniqueName left, UniqueName right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Determines whether the left value is less than the right.
        /// </summary>
        /// <param name="left">A UniqueName.</param>
        /// <param name="right">A UniqueName.</param>
        /// <returns>True if left less than right; otherwise false.</returns>
        public static bool operator <(UniqueName left, UniqueName right)
        {
            return Compare(left, right, _defaultCulture, _defaultCompareOptions) < 0;
        }

        /// <summary>
        /// Determines whether the left value is greater than the right.
        /// </summary>
        /// <param name="left">A UniqueName.</param>
        /// <param name="right">A UniqueName.</param>
        /// <returns>True if left greater than right; otherwise false.</returns>
        public static bool operator >(UniqueName left, UniqueName right)
        {
            return Compare(left, right, _defaultCulture, _defaultCompareOptions) > 0;
        }

        /// <summary>
        /// Determines whether the left value is less than or equal to the right.
        /// </summary>
        /// <param name="left">A UniqueName.</param>
        /// <param name="right">A UniqueName.</param>
        /// <returns>True if left less than or equal to right; otherwise false.</returns>
        public static bool operator <=(UniqueName left, UniqueName right)
        {
            return Compare(left, right, _defaultCulture, _defaultCompareOptions) <= 0;
        }

        /// <summary>
        /// Determines whether the left value is greater than or equal to the right.
        /// </summary>
        /// <param name="left">A UniqueName.</param>
        /// <param name="right">A UniqueName.</param>
        /// <returns>True if left greater than or equal to right; otherwise false.</returns>
        public static bool operator >=(UniqueName left, UniqueName right)
        {
            return Compare(left, right, _defaultCulture, _defaultCompareOptions) >= 0;
        }

        /// <summary>
        /// Compares two values.
        /// </summary>
        /// <param name="left">The left name.</param>
        /// <param name="right">The right name.</param>
        /// <param name="culture">The culture information.</param>
        /// <param name="options">The compare options.</param>
        /// <returns>
        /// 0 if left and right are equal, a value bigger than 0 if left is bigger than right, a value smaller than 0 if left is smaller than right.
        /// </returns>
        public static int Compare(UniqueName left, UniqueName right, CultureInfo culture, CompareOptions options)
        {
            // Orders by base name, then postfix with null treated as empty, then number, all
            // ordinal and case-insensitive.
            int result = string.Compare(left.BaseName, right.BaseName, culture, options);

            if (result != 0)
            {
                return result;
            }

            result = string.Compare(left.Postfix ?? string.Empty, right.Postfix ?? string.Empty, culture, options);

            if (result != 0)
            {
                return result;
            }

            // An unnumbered name sorts before every numbered one with the same base and postfix,
            // so "A" comes before "A_0".
            if (!left.UniqueNumber.HasValue && !right.UniqueNumber.HasValue)
            {
                return 0;
            }

            if (left.UniqueNumber.HasValue)
            {
                if (right.UniqueNumber.HasValue)
                {
                    return left.UniqueNumber.Value.CompareTo(right.UniqueNumber.Value);
                }

                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Determines whether the basenames for both unique names are equivalent.
        /// </summary>
        /// <param name="other">The unique name to check if base name is equivalent.</param>
        /// <returns>True if the base names are equal, false otherwise.</returns>
        public bool IsBaseNameEquivalentTo(UniqueName other)
        {
            return string.Compare(BaseName, other.BaseName, _defaultCulture, _defaultCompareOptions) == 0;
        }

        /// <summary>
        /// Determines whether the postfixes for both unique names are equivalent.
        /// </summary>
        /// <param name="other">The unique name to check if postfix is equivalent.</param>
        /// <returns>True if the postfixes are equal, false otherwise.</returns>
        public bool IsPostfixEquivalentTo(UniqueName other)
        {
            // Unlike Compare, null and empty postfixes differ here, because string.Compare orders
            // null before empty.
            return string.Compare(Postfix, other.Postfix, _defaultCulture, _defaultCompareOptions) == 0;
        }

        const CompareOptions _defaultCompareOptions = CompareOptions.OrdinalIgnoreCase;

        // We only want to use the invariant for sorting and comparison purposes, not for display purposes.
        static readonly CultureInfo _defaultCulture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Represents an empty unique name.
        /// </summary>
        public static readonly UniqueName Empty = new UniqueName(string.Empty, null, null);
        
        /// <summary>
        /// Returns a string that represents the UniqueName.
        /// </summary>
        /// <returns>A string that represents the UniqueName.</returns>
        public override string ToString()
        {
            // Prints a missing number and 0 alike, so distinct values can share the same text.
            return UniqueNameHelpers.UniqueName(_baseName, (_uniqueNumber.HasValue ? _uniqueNumber.GetValueOrDefault() : 0), _postfix);
        }
    }
}
