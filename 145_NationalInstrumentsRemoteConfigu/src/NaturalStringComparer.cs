/*
 * Walks both strings with separate indexes. When both indexes are on a digit, it compares the
 * whole digit runs as numbers; otherwise it compares one character from each. One shared instance
 * serves every caller, since the comparer keeps no state.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.RemoteConfiguration.Wpf
{
    /// <summary>
    /// Orders strings with their runs of digits compared as numbers, so "Feed9" comes before "Feed10" and "9.0"
    /// before "10.0"; other characters compare ordinally, ignoring case.
    /// </summary>
    public sealed class NaturalStringComparer : IComparer<string>
    {
        public static readonly NaturalStringComparer Instance = new NaturalStringComparer();

        private NaturalStringComparer()
        {
        }

        public int Compare(string x, string y)
        {
            if (x == null || y == null)
            {
                // Null sorts before any string, and two nulls are equal.
                return x == null ? (y == null ? 0 : -1) : 1;
            }
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int startX = i, startY = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    // Leading zeros are trimmed, so runs "007" and "7" compare equal.
                    var digitsX = x.Substring(startX, i - startX).TrimStart('0');
                    var digitsY = y.Substring(startY, j - startY).TrimStart('0');
                    // A longer trimmed run is the larger number ("10" against "9" gives 2 against
                    // 1). Equal lengths compare digit by digit. The run is never parsed, so long
                    // runs cannot overflow.
                    var result = digitsX.Length != digitsY.Length
                        ? digitsX.Length.CompareTo(digitsY.Length)
                        : string.CompareOrdinal(digitsX, digitsY);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    var result = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
                    if (result != 0)
                    {
                        return result;
                    }
                    i++;
                    j++;
                }
            }
            // Once one string ends, the one with characters left is larger: "Feed" against "Feed1"
            // gives 0 against 1, so "Feed" comes first.
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }

    /// <summary>
    /// Switches for features still being finished; off unless a caller turns them on.
    /// </summary>
    public static class FeatureToggles
    {
        /// <summary>
        /// This is static and shared by the whole process, and it is false until set.
        /// </summary>
        public static bool AllowIncompleteFeatures { get; set; }
    }
}
