using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers to perform "smarter" string comparisons that would make
    /// sense to humans, rather than lexical.
    ///
    /// For example: consider the following sorted lists of numbers by humans:
    ///
    ///     1, 2, 3, 4, ..., 18, 19
    ///
    /// and
    ///
    ///     1, 10, 11, 12, ..., 2, 20, 21, ..., 9
    ///     
    /// The first one makes sense to humans as real numbers increase, but the second one is sorted
    /// lexically (which makes sense from Array.Sort()'s perspective since the numbers are actually string type).
    /// NaturalSort's goal is to give the first ordering, and hopefully give users of these functions more of
    /// a sense of "naturalness" when sorting strings that look like numbers.
    /// </summary>
    public static class NaturalSort
    {
        /// <summary>
        /// Text segments end at a boundary character or at any ASCII digit, so each text run is
        /// compared up to the next number.
        /// </summary>
        private static readonly char[] _substringTerminationCharacters = { '\r', '\n', '.', '\\', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        private static readonly char[] _boundaryCharacters = { '\r', '\n', '.', '\\' };

        /// <summary>
        /// Gets the compare info and compare options matching a string comparison type.
        /// </summary>
        private static CompareInfo GetStringCompareInfo(StringComparison compareType, out CompareOptions compareOptions)
        {
            // Only culture-based comparison types are supported; Ordinal and OrdinalIgnoreCase
            // throw ArgumentException.
            switch (compareType)
            {
                case StringComparison.CurrentCulture:
                    compareOptions = CompareOptions.None;
                    return CultureInfo.CurrentCulture.CompareInfo;
                case StringComparison.CurrentCultureIgnoreCase:
                    compareOptions = CompareOptions.IgnoreCase;
                    return CultureInfo.CurrentCulture.CompareInfo;
                case StringComparison.InvariantCulture:
                    compareOptions = CompareOptions.None;
                    return CultureInfo.InvariantCulture.CompareInfo;
                case StringComparison.InvariantCultureIgnoreCase:
                    compareOptions = CompareOptions.IgnoreCase;
                    return CultureInfo.InvariantCulture.CompareInfo;
                default:
                    throw new ArgumentException(FormattableString.Invariant($"Unsupported NaturalSort comparison {compareType}."), nameof(compareType));
            }
        }

        /// <summary>
        /// Returns how so something sits in relation to other strings sorted naturally.
        /// </summary>
        /// <returns>
        /// Less than zero if <paramref name="value1"/> sorts before <paramref name="value2"/>.
        /// Zero if <paramref name="value1"/> sorts the same as <paramref name="value2"/>.
        /// Greater than zero if <paramref name="value1"/> sorts after <paramref name="value2"/>.
        /// </returns>
        public static int Compare(string value1, string value2, StringComparison comparisonType)
        {
            // To be consistent with other CompareTo implementations, self-comparisons should always return 0.
            if (ReferenceEquals(value1, value2))
            {
                // This also makes two nulls compare equal.
                return 0;
            }

            // Second, since we've checked to make sure they are not aliases of each other above; we can push
            // nulls to the back and simply not check for them below.
            if (value1 is null)
            {
                // A null value sorts before any non-null string.
                return -1;
            }

            if (value2 is null)
            {
                return 1;
            }

            // Setup our comparison.
            int value1Index = 0;
            int value2Index = 0;
            CompareOptions compareOptions;
            CompareInfo comparer = GetStringCompareInfo(comparisonType, out compareOptions);
            int tiebreaker = 0;

            while (value1Index < value1.Length && value2Index < value2.Length)
            {
                // A number segment is only taken when both strings have a digit at the current
                // position; otherwise both sides go through the text branch.
                if (char.IsDigit(value1[value1Index]) && char.IsDigit(value2[value2Index]))
                {
                    // Deal with numbers.
                    int value1NumberStart = value1Index;
                    int value2NumberStart = value2Index;

                    // Count the number zeros in front of the numbers. This is very useful for keeping number order
                    // when sorting, sets of numbers that look like '005' and '1' happen frequently.. 
                    int value1IndividualNumberZeroCount = 0;
                    // Leading zeros are counted and skipped so "005" and "5" compare by the digits
                    // 5 alone and only differ in the final tiebreaker.
                    while (value1Index < value1.Length && value1[value1Index] == '0')
                    {
                        value1IndividualNumberZeroCount++;
                        value1Index++;
                    }

                    int value2IndividualNumberZeroCount = 0;
                    while (value2Index < value2.Length && value2[value2Index] == '0')
                    {
                        value2IndividualNumberZeroCount++;
                        value2Index++;
                    }

                    // Pull out the whole numbers.
                    int value1NumberEnd = value1Index;
                    int value2NumberEnd = value2Index;

                    while (value1Index < value1.Length && char.IsDigit(value1[value1Index]))
                    {
                        value1Index++;
                    }

                    while (value2Index < value2.Length && char.IsDigit(value2[value2Index]))
                    {
                        value2Index++;
                    }

                    // Number of digits comes first.
                    int digitCountComparison = Math.Sign((value1Index - value1NumberEnd) - (value2Index - value2NumberEnd));
                    if (digitCountComparison != 0)
                    {
                        return digitCountComparison;
                    }

                    // That didn't work out - try the value for the digits.
                    int individualNumberComparison = string.Compare(
                        value1,
                        value1NumberEnd,
                        value2,
                        value2NumberEnd,
                        value1Index - value1NumberEnd,
                        comparisonType);

                    if (individualNumberComparison != 0)
                    {
                        return individualNumberComparison;
                    }

                    // Only save "tiebreaker" result if none of the other comparisons worked out.
                    if (tiebreaker == 0 && value1IndividualNumberZeroCount != value2IndividualNumberZeroCount)
                    {
                        // string-word style comparison.
                        tiebreaker = Math.Sign(value2IndividualNumberZeroCount - value1IndividualNumberZeroCount);
                    }
                }
                else
                {
                    // Deal with non-numbers.
                    // Comparing non-numbers is quite tricky, since a purely leftmost character comparison results
                    // in a lot of unnatural ordering (e.g. "a" < "aa" and "a5" < "aa" when doing an ordinal comparison).
                    int value1SubstringStart = value1Index;

                    // Skip over any boundary characters.
                    while (value1Index < value1.Length && _boundaryCharacters.Contains(value1[value1Index]))
                    {
                        value1Index++;
                    }

                    int value2SubstringStart = value2Index;

                    // Skip over any boundary characters.
                    while (value2Index < value2.Length && _boundaryCharacters.Contains(value2[value2Index]))
                    {
                        value2Index++;
                    }

                    // Text starting at a boundary goes first.
                    if ((value1Index == value1SubstringStart) != (value2Index == value2SubstringStart))
                    {
                        // The side whose segment begins with a boundary character sorts first.
                        return value1Index != value1SubstringStart ? -1 : 1;
                    }

                    // We can also stop comparing after any number; since comparing 100 is a lot more work than 10.
                    int value1StringEnd = value1.IndexOfAny(_substringTerminationCharacters, value1Index);

                    if (value1StringEnd == -1)
                    {
                        value1StringEnd = value1.Length;
                    }

                    int value2StringEnd = value2.IndexOfAny(_substringTerminationCharacters, value2Index);

                    if (value2StringEnd == -1)
                    {
                        value2StringEnd = value2.Length;
                    }

                    // The compared range includes the skipped boundary characters, running from
                    // the segment start to the next terminator.
                    int difference = comparer.Compare(
                                        value1,
                                        value1SubstringStart,
                                        value1StringEnd - value1SubstringStart,
                                        value2,
                                        value2SubstringStart,
                                        value2StringEnd - value2SubstringStart,
                                        compareOptions);

                    if (difference != 0)
                    {
                        return difference;
                    }

                    // Give the loop an idea what the iteration should start at next time around.
                    value1Index = value1StringEnd;
                    value2Index = value2StringEnd;
                }
            }

            // So say "a < aa" (comparison seems to do a descending
            // leftmost character comparison if it can.
            if (value1Index < value1.Length)
            {
                return 1;
            }

            if (value2Index < value2.Length)
            {
                return -1;
            }

            return tiebreaker;
        }
    }
}
