using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Used to parse out class name enum values taken from LabVIEW code
    /// </summary>
    internal class UnitParser
    {
        private UnitParser()
        {
        }

        /// <summary>
        /// Matches class string with possible odd characters attached.
        /// </summary>
        private static readonly Regex matchClassAndEnum = new Regex(@"(.*?)([a-zA-Z°]*)\.?\s*$");

        /// <summary>
        /// Determines the index of the class name provided
        /// </summary>
        /// <param name="subString"># substring. className</param>
        /// <param name="expectedEnumNames">The array of enum names to match</param>
        /// <param name="className">The name of the class</param>
        /// <returns>Index of matching enum names</returns>
        internal static int IndexOfUnit(string subString, string[] expectedEnumNames, out string className)
        {
            // Returns -1 when no name matches. The comparison ignores case and uses the invariant
            // culture, so "KHZ" matches "kHz" on any machine culture.
            int index = -1;
            Match match = matchClassAndEnum.Match(subString);
            className = match.Groups[1].Value;
            string enumObj = match.Groups[2].Value;

            for (int i = 0; i < expectedEnumNames.Length; i++)
            {
                if (string.Compare(enumObj, expectedEnumNames[i], true, CultureInfo.InvariantCulture) == 0)
                {
                    // The first match wins, so if a name appears twice the lower index is
                    // returned.
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Checks an array of valid enums options to determine if the passed in string
        /// matches one of the enums and returns the matching enum name plus its index.
        /// </summary>
        /// <param name="subString"># substring.</param>
        /// <param name="expectedEnumNames">An array of enum names to match</param>
        /// <param name="className">The class name portion of the full string</param>
        /// <returns>The index of the matched enum option in the send string array of expected enum options</returns>
        internal static int IndexOfUnitGroup(string subString, string[][] expectedEnumNames, out string className)
        {
            // Returns the index of the first inner array that matches, not the index inside it.
            // className comes from the last array tried, and it stays null only when the outer
            // array is empty.
            int index = -1;
            int answer = -1;
            className = null;

            for (int x = 0; x < expectedEnumNames.Length; x++)
            {
                index = IndexOfUnit(subString, expectedEnumNames[x], out className);
                if (index >= 0)
                {
                    answer = x;
                    break;
                }
            }
            return answer;
        }
    }
}
