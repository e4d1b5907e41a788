using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// Contains extensions for creating natural sorts of device names.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Performs a natural sort of strings, comparing runs of digits by their numeric value.
        /// </summary>
        /// <param name="x">String to compare with y.</param>
        /// <param name="y">String to compare with x.</param>
        /// <returns>Returns 0 if equal, 1 if x is after y, -1 if y is after x.</returns>
        public static int NaturalCompareTo(this string x, string y)
        {
            // Each name becomes alternating runs of digits and non-digits, so "Dev10" against
            // "Dev9" compares "Dev" with "Dev", then 10 with 9 as numbers, and Dev9 sorts first.
            List<string> xList = ChunkString(x);
            List<string> yList = ChunkString(y);

            int i = 0;
            while (true)
            {
                // We've reached the end of our value list
                if (i > xList.Count - 1)
                {
                    if (i > yList.Count - 1)
                        return 0;
                    else
                        return 1;
                }

                if (i > yList.Count - 1)
                    return -1;

                // Found two mismatched natural lists comparing x to y
                if (!xList[i].Equals(yList[i]))
                {
                    // They're both numbers so compare them numerically
                    if (char.IsDigit(xList[i][0]) && char.IsDigit(yList[i][0]))
                    {
                        // A digit run too large for an int fails to parse, and the pair then falls
                        // back to a string comparison.
                        int xNum, yNum;
                        bool xSuccess = int.TryParse(xList[i], out xNum);
                        bool ySuccess = int.TryParse(yList[i], out yNum);
                        if (xSuccess && ySuccess)
                            return xNum.CompareTo(yNum);
                        else
                            return string.Compare(xList[i], yList[i]);
                    }

                    // They're not both numbers so compare them as strings
                    else
                        return string.Compare(xList[i], yList[i]);
                }

                // Go to next index
                i++;
            }
        }

        /// <summary>
        /// Splits a string into a list of several locations so that we can traverse the string.
        /// </summary>
        /// <param name="stringToChunk">String to break into a list.</param>
        /// <returns>List of strings in a list rather than a string.</returns>
        private static List<string> ChunkString(string stringToChunk)
        {
            // Null and empty give no chunks, so they compare equal to each other.
            if (string.IsNullOrEmpty(stringToChunk))
                return new List<string>();

            List<string> returnVar = new List<string>();
            StringBuilder buffer = new StringBuilder();
            // Starting in the mode of the first character keeps the first chunk from being empty.
            bool isNumber = char.IsDigit(stringToChunk[0]);
            foreach (var currentChar in stringToChunk)
            {
                // Handle the current state of the buffer being a number
                if (isNumber)
                {
                    if (char.IsDigit(currentChar))
                    {
                        buffer.Append(currentChar.ToString());
                    }
                    else
                    {
                        // A switch between digit and non-digit closes the current run and starts
                        // the next one with this character.
                        returnVar.Add(buffer.ToString());
                        buffer = new StringBuilder(currentChar.ToString());
                        isNumber = !isNumber;
                    }
                }
                else // not number
                {
                    if (char.IsDigit(currentChar))
                    {
                        returnVar.Add(buffer.ToString());
                        buffer = new StringBuilder(currentChar.ToString());
                        isNumber = !isNumber;
                    }
                    else
                    {
                        buffer.Append(currentChar.ToString());
                    }
                }
            }
            // Flush the last run; for "cDAQ1Mod2" the result is "cDAQ", "1", "Mod", "2".
            returnVar.Add(buffer.ToString());
            return returnVar;
        }
    }
}
