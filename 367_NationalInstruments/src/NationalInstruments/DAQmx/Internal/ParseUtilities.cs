/*
 * Parses and formats the name strings DAQmx works with: comma-separated lists, device/terminal
 * names split at a slash, colon range syntax such as Dev1/ai0:3, and numbers in engineering
 * notation. ParseColonSyntaxStringToList splits a list with SplitCommaSeparatedList, finds each
 * token's range colon, and uses LastIndexNotOfAny and GetNumericSuffix to separate prefix from
 * number before expanding the range. CombineStringUsingRangeSyntax runs that expansion first and
 * then folds consecutive names back into ranges. Malformed input surfaces as DAQ exceptions built
 * from negative error codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace NationalInstruments.DAQmx.Internal
{
    internal static class ParseUtilities
    {
        public static int DefaultPrecision = 6;
        /// <summary>
        /// Used by GetNumericSuffix to find the first significant digit, which decides both the
        /// padding width and the digit count.
        /// </summary>
        private static readonly char[] NonZeroNumbers = {
                                            '1', 
                                            '2', 
                                            '3', 
                                            '4', 
                                            '5', 
                                            '6', 
                                            '7', 
                                            '8', 
                                            '9'
                                        };
        /// <summary>
        /// Numerics serves single-character lookups with IndexOf; NumericsArray holds the same set
        /// for LastIndexNotOfAny.
        /// </summary>
        private static readonly string Numerics = "0123456789";
        private static readonly char[] NumericsArray = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        private static readonly char[] CommaArray = { ',' };

        /// <summary>
        /// Splits at the first separator found at or after startPos. Left is the text from startPos
        /// up to the separator, right is everything after it, and characters before startPos are
        /// dropped. E.g. "/Dev1/ai0" with '/' and startPos 1 gives "Dev1" and "ai0". With no
        /// separator, left is the rest from startPos and right is empty. Null or empty input gives
        /// two empty strings.
        /// </summary>
        public static void LeftSplit(string src, char listSeparator, out string left, out string right, int startPos)
        {
            if (string.IsNullOrEmpty(src))
            {
                left = string.Empty;
                right = string.Empty;
                return;
            }

            int index = src.IndexOf(listSeparator, startPos);

            if (index == -1)
            {
                if (startPos == 0)
                {
                    left = src;
                }
                else
                {
                    left = src.Substring(startPos);
                }
                right = string.Empty;
            }
            else
            {
                left = src.Substring(startPos, index - startPos);
                right = src.Substring(index + 1);
            }
        }

        public static void LeftSplit(string src, char listSeparator, out string left, out string right)
        {
            LeftSplit(src, listSeparator, out left, out right, 0);
        }

        /// <summary>
        /// Expands every comma-separated token into individual names; tokens without a range colon
        /// are kept, trimmed. A range is prefix plus number, a colon, and then either a bare number
        /// or the same prefix (compared ignoring case) plus a number; a range can also be two bare
        /// numbers. E.g. "Dev1/ai0:3" gives Dev1/ai0 through Dev1/ai3, and "ai3:1" gives ai3, ai2,
        /// ai1. Spans of 15000 or more throw -200592, a bad shape throws -200498 and an unparsable
        /// number throws -200605.
        /// </summary>
        public static List<string> ParseColonSyntaxStringToList(string colonSyntaxString)
        {
            string[] split = ParseUtilities.SplitCommaSeparatedList(colonSyntaxString);

            var list = new List<string>();

            // Holds the starting number of a bare numeric range such as 0:3; GetNumericSuffix
            // assigns it before it is read.
            UInt32 sequentialRangeStartWidth = UInt32.MaxValue;

            foreach (string s in split)
            {
                // For colon ranges, escape ::, and don't let them be interpreted as
                // ranges -- double colon should also appear in the string (technically,
                // any number of even colons should occur... but that's no different).
                int colonLocation;
                int index = 0;
                bool doubleColonFound;
                // Skips each "::" pair so it stays part of the name; the loop ends at the first
                // lone colon, or with -1 when there is none. E.g. "a::b" has no lone colon and is
                // added whole, while "a::b1:2" stops at the colon before 2 and expands to a::b1,
                // a::b2.
                do
                {
                    colonLocation = s.IndexOf(':', index);
                    if (colonLocation != -1 && (colonLocation < (s.Length - 1)) && (s[colonLocation + 1] == ':'))
                    {
                        // found a set of double colons; skip these
                        doubleColonFound = true;
                    }
                    else
                    {
                        doubleColonFound = false;
                    }
                    index = colonLocation + 2; // move past double colon
                }
                while (doubleColonFound);

                // if there is not colon, just add the entire thing unmodified.
                if (colonLocation == -1)
                {
                    list.Add(s.Trim());
                    continue;
                }

                string leftRangeString = s.Substring(0, colonLocation);
                leftRangeString = leftRangeString.Trim();

                // We need to know if ends in numerics or not
                if ((string.IsNullOrEmpty(leftRangeString)) || (Numerics.IndexOf(leftRangeString[leftRangeString.Length - 1]) == -1))
                {
                    throw ExceptionBuilder.DaqExceptionWithCode(-200498);
                }
                // Index of the last non-digit; everything up to it is the prefix, and the digits
                // after it are the start number.
                int leftNumStart = ParseUtilities.LastIndexNotOfAny(leftRangeString, NumericsArray);

                UInt32 leftRangeNumber;
                UInt32 leftRangeNumWidth;
                UInt32 rightRangeNumber;
                UInt32 rightRangeNumWidth;

                // If there is a leftNumStart == -1, the string is all digits and the number is the result
                if (leftNumStart != -1)
                {
                    // E.g. "Dev1/ai08" gives prefix "Dev1/ai" and start number 8 with padding
                    // width 2.
                    string prefix = leftRangeString.Substring(0, leftNumStart + 1);

                    if (!GetNumericSuffix(leftRangeString, leftNumStart + 1, out leftRangeNumber, out leftRangeNumWidth))
                    {
                        throw ExceptionBuilder.DaqExceptionWithCode(-200605);
                    }

                    // Get the section from after the ':' to the end, removing whitespace
                    var rightRangeString = s.Substring(colonLocation + 1);
                    rightRangeString = rightRangeString.Trim();

                    // Test parse with the existing UInt32.Parse. If this works do
                    // not remove the leading zeroes.
                    UInt32 parsedRightRange;
                    // A right side that parses as an unsigned integer is taken as the bare end
                    // number; anything else must repeat the left prefix, as in
                    // "Dev1/ai0:Dev1/ai3".
                    if (UInt32.TryParse(rightRangeString, out parsedRightRange))
                    {
                        if (string.IsNullOrEmpty(rightRangeString))
                        {
                            throw ExceptionBuilder.DaqExceptionWithCode(-200498);
                        }

                        if (!GetNumericSuffix(rightRangeString, 0, out rightRangeNumber, out rightRangeNumWidth))
                        {
                            throw ExceptionBuilder.DaqExceptionWithCode(-200605);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(rightRangeString) || (Numerics.IndexOf(rightRangeString[rightRangeString.Length - 1]) == -1))
                        {
                            throw ExceptionBuilder.DaqExceptionWithCode(-200498);
                        }

                        int rightNumStart = ParseUtilities.LastIndexNotOfAny(rightRangeString, NumericsArray);
                        var tempString = rightRangeString.Substring(0, rightNumStart + 1);

                        if (string.Compare(prefix, tempString, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            throw ExceptionBuilder.DaqExceptionWithCode(-200498);
                        }

                        if (!GetNumericSuffix(rightRangeString, rightNumStart + 1, out rightRangeNumber, out rightRangeNumWidth))
                        {
                            throw ExceptionBuilder.DaqExceptionWithCode(-200605);
                        }
                    }

                    // Caps the expansion at 15000 names per token; the subtraction is done in long
                    // so that a reversed range cannot wrap around.
                    if (Math.Abs((long)rightRangeNumber - (long)leftRangeNumber) >= 15000)
                    {
                        throw ExceptionBuilder.DaqExceptionWithCode(-200592);
                    }

                    // Every name is padded to the left side's width only, e.g. "ai08:10" gives
                    // ai08, ai09, ai10, while "ai8:10" has width 0 and gives ai8, ai9, ai10.
                    if (leftRangeNumber <= rightRangeNumber)
                    {
                        for (UInt32 current = leftRangeNumber; current <= rightRangeNumber; ++current)
                        {
                            string numString = ConvertNumberToLeadingZeroPaddedWString(current, leftRangeNumWidth);
                            list.Add(prefix + numString);
                        }
                    }
                    else
                    {
                        // Yes, this is a do-while loop and not a for loop.  This is used for backwards ranges.
                        UInt32 current = leftRangeNumber;
                        do
                        {
                            string numString = ConvertNumberToLeadingZeroPaddedWString(current, leftRangeNumWidth);
                            list.Add(prefix + numString);
                            // Stops at zero, because decrementing an unsigned zero would wrap to
                            // UInt32.MaxValue and keep the loop condition true forever.
                            if (current == 0)
                                break;

                            current--;
                        } while (current >= rightRangeNumber);
                    }
                }
                // Otherwise, the string immediately after the colon needs to be parsed.
                else
                {
                    // The left side is all digits, so the names are plain numbers with no prefix,
                    // and the right side must itself parse as a number; e.g. "0:2" gives 0, 1, 2.
                    if (!GetNumericSuffix(leftRangeString, 0, out sequentialRangeStartWidth, out leftRangeNumWidth))
                    {
                        throw ExceptionBuilder.DaqExceptionWithCode(-200605);
                    }

                    // Get the section from after the ':' to the end, removing whitespace
                    var tempString = s.Substring(colonLocation + 1, s.Length - colonLocation - 1);
                    tempString = tempString.Trim();

                    // Test parse with the existing UInt32.Parse. If this works do
                    // not remove the leading zeroes.
                    if (UInt32.TryParse(tempString, out rightRangeNumber))
                    {
                        if (string.IsNullOrEmpty(tempString))
                        {
                            throw ExceptionBuilder.DaqExceptionWithCode(-200498);
                        }

                        if (!GetNumericSuffix(tempString, 0, out rightRangeNumber, out rightRangeNumWidth))
                        {
                            throw ExceptionBuilder.DaqExceptionWithCode(-200605);
                        }
                    }
                    else
                    {
                        // A bare numeric start cannot be paired with a prefixed end such as
                        // "0:ai2".
                        throw ExceptionBuilder.DaqExceptionWithCode(-200498);
                    }

                    if (Math.Abs((long)rightRangeNumber - (long)sequentialRangeStartWidth) >= 15000)
                    {
                        throw ExceptionBuilder.DaqExceptionWithCode(-200592);
                    }

                    if (sequentialRangeStartWidth <= rightRangeNumber)
                    {
                        for (UInt32 current = sequentialRangeStartWidth; current <= rightRangeNumber; ++current)
                        {
                            string numString = ConvertNumberToLeadingZeroPaddedWString(current, leftRangeNumWidth);
                            list.Add(numString);
                        }
                    }
                    else
                    {
                        // Yes, this is a do-while loop and not a for loop.  This is used for backwards ranges.
                        UInt32 current = sequentialRangeStartWidth;
                        do
                        {
                            string numString = ConvertNumberToLeadingZeroPaddedWString(current, leftRangeNumWidth);
                            list.Add(numString);
                            if (current == 0)
                                break;

                            current--;
                        } while (current >= rightRangeNumber);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Expands the list first, then folds neighbours back into ranges. Names join a run when
        /// they share the prefix (ignoring case), have the same padding width, and each number is
        /// one above, or one below, the run's last number. E.g. "ai0, ai1, ai2, ai5" becomes
        /// "ai0:2, ai5", and "ai3, ai2" becomes "ai3:2". Output items are separated by ", " with
        /// none after the last, and an empty list gives an empty string.
        /// </summary>
        public static string CombineStringUsingRangeSyntax(string commaSeparatedList)
        {
            List<string> list = ParseUtilities.ParseColonSyntaxStringToList(commaSeparatedList);

            var builder = new StringBuilder();

            // UInt32.MaxValue in both marks that no numbered run is open.
            UInt32 beginOfRun = UInt32.MaxValue;
            UInt32 endOfRun = UInt32.MaxValue;

            // This variable is always equal to the width of beginOfRun
            UInt32 beginOfRunStrWidth = 0;
            // This variable is always equal to the width of endOfRun
            UInt32 endOfRunStrWidth = 0;

            string nonNumericPrefix = string.Empty;

            // oldElementNum is the index of the element whose output is still pending; starting it
            // at count means nothing is pending yet. Each step writes out the pending element or
            // run only once the current element shows that it is finished.
            int count = list.Count;
            int oldElementNum = count;
            int newElementNum = 0;

            // loop over each string in the list; can start matching ranges and adding them
            // beginning at the second element
            if (0 != count)
            {
                do
                {
                    string nonNumericSuffix;
                    string numericSubstring;

                    // first separate the numeric portion of the token from the non-numeric portion
                    int nonNumericSuffixIndex = Regex.Match(list[newElementNum], @"\d*$").Index;
                    if (nonNumericSuffixIndex != 0)
                    {
                        nonNumericSuffix = list[newElementNum].Substring(0, nonNumericSuffixIndex);
                        numericSubstring = list[newElementNum].Substring(nonNumericSuffixIndex);
                    }
                    else
                    {
                        nonNumericSuffix = "";
                        numericSubstring = list[newElementNum];
                    }

                    // now pull off the numeric portion of the token; if there is none,
                    // or it can't be parsed, the token is treated as unnumbered.
                    UInt32 currentNum = 0;
                    UInt32 currentNumStrWidth = 0;
                    // Names without digits, or whose number GetNumericSuffix rejects, are treated
                    // as unnumbered and are later written out verbatim.
                    if (0 == numericSubstring.Length || !GetNumericSuffix(numericSubstring, 0, out currentNum, out currentNumStrWidth))
                    {
                        nonNumericSuffix = list[newElementNum];
                        numericSubstring = "";
                    }

                    if (numericSubstring.Length != 0 && (beginOfRun != UInt32.MaxValue))
                    {
                        bool samePrefix = nonNumericSuffix.Equals(nonNumericPrefix, StringComparison.OrdinalIgnoreCase);
                        bool continuesRun = false;
                        if (samePrefix)
                        {
                            // The first test extends an ascending run and the second a descending
                            // one; while the run has a single element both hold, so the next
                            // number decides the direction.
                            if (((endOfRun >= beginOfRun) && (currentNum == endOfRun + 1)) ||
                                ((endOfRun <= beginOfRun) && (currentNum == endOfRun - 1)))
                            {
                                // A change of padding width ends the run: "ai08, ai09, ai10" gives
                                // "ai08:09, ai10", because ai10 has width 0.
                                if (endOfRunStrWidth == currentNumStrWidth)
                                {
                                    endOfRun = currentNum;
                                    endOfRunStrWidth = currentNumStrWidth;
                                    continuesRun = true;
                                }
                            }
                        }

                        if (!continuesRun)
                        {
                            // we are here if we are a numbered item that doesn't continue the previous sequence
                            if (oldElementNum != list.Count)
                            {
                                // A run of one is written as the original element; longer runs are
                                // rebuilt from the prefix and both padded numbers.
                                if (beginOfRun == endOfRun)
                                {
                                    builder.Append(list[oldElementNum]).Append(", ");
                                }
                                else
                                {
                                    string zeropaddedWidthString = ConvertNumberToLeadingZeroPaddedWString(beginOfRun, beginOfRunStrWidth);
                                    builder.Append(nonNumericPrefix).Append(zeropaddedWidthString).Append(":");
                                    zeropaddedWidthString = ConvertNumberToLeadingZeroPaddedWString(endOfRun, endOfRunStrWidth);
                                    builder.Append(zeropaddedWidthString).Append(", ");
                                }
                            }
                            // When the prefix matches ignoring case, the spelling from the start
                            // of the earlier run is kept.
                            if (!samePrefix)
                            {
                                nonNumericPrefix = nonNumericSuffix;
                            }
                            beginOfRun = currentNum;
                            endOfRun = currentNum;
                            beginOfRunStrWidth = currentNumStrWidth;
                            endOfRunStrWidth = currentNumStrWidth;
                        }
                    }
                    else if (numericSubstring.Length != 0)
                    {
                        // we are here because no run has been started yet
                        if (oldElementNum != list.Count)
                        {
                            // No run is open here, so the pending element, if any, is written
                            // verbatim.
                            builder.Append(list[oldElementNum]).Append(", ");
                        }

                        nonNumericPrefix = nonNumericSuffix;
                        beginOfRun = currentNum;
                        endOfRun = currentNum;
                        beginOfRunStrWidth = currentNumStrWidth;
                        endOfRunStrWidth = currentNumStrWidth;
                    }
                    else
                    {
                        // we are here because we contain no numeric suffix; flush the previous item or run
                        if (oldElementNum != list.Count)
                        {
                            if (beginOfRun == endOfRun)
                            {
                                builder.Append(list[oldElementNum]).Append(", ");
                            }
                            else
                            {
                                string zeropaddedWidthString = ConvertNumberToLeadingZeroPaddedWString(beginOfRun, beginOfRunStrWidth);
                                builder.Append(nonNumericPrefix).Append(zeropaddedWidthString).Append(":");
                                zeropaddedWidthString = ConvertNumberToLeadingZeroPaddedWString(endOfRun, endOfRunStrWidth);
                                builder.Append(zeropaddedWidthString).Append(", ");
                            }
                        }

                        // Resetting to the sentinel makes this unnumbered element the pending one;
                        // with begin equal to end, the next flush writes it verbatim.
                        beginOfRun = UInt32.MaxValue;
                        endOfRun = UInt32.MaxValue;
                        beginOfRunStrWidth = 0;
                        endOfRunStrWidth = 0;
                    }

                    oldElementNum = newElementNum;
                    newElementNum++;
                }
                while (newElementNum != list.Count);
            }

            // If the last element didn't start a run, flush it out
            if (oldElementNum != list.Count)
            {
                if (beginOfRun == endOfRun)
                {
                    builder.Append(list[oldElementNum]);
                }
                else
                {
                    string namespaceBaseName = ConvertNumberToLeadingZeroPaddedWString(beginOfRun, beginOfRunStrWidth);
                    builder.Append(nonNumericPrefix).Append(namespaceBaseName).Append(":");
                    namespaceBaseName = ConvertNumberToLeadingZeroPaddedWString(endOfRun, endOfRunStrWidth);
                    builder.Append(namespaceBaseName);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Splits a name at its first slash, ignoring one leading slash: "/Dev1/PFI0" gives device
        /// "Dev1" and identifier "PFI0", and "Dev1/a/b" keeps "a/b" as the identifier. A name with
        /// no slash, or nothing after it, such as "PFI0" or "Dev1/", gives an empty device name and
        /// the part before the slash as the identifier.
        /// </summary>
        public static void ParseNameToComponents(string name, out string deviceName, out string identifier)
        {
            if (string.IsNullOrEmpty(name))
            {
                deviceName = string.Empty;
                identifier = string.Empty;
                return;
            }

            int offset = 0;

            if (name[0] == '/')
            {
                offset = 1;
            }

            ParseUtilities.LeftSplit(name, '/', out deviceName, out identifier, offset);

            if (string.IsNullOrEmpty(identifier))
            {
                identifier = deviceName;
                deviceName = string.Empty;
            }
        }

        /// <summary>
        /// RemoveEmptyEntries only drops entries that are empty before trimming. Whitespace-only
        /// entries become empty after the trim and are removed by the second pass; e.g. " a, ,b "
        /// gives "a" and "b". Null or whitespace-only input returns an empty array.
        /// </summary>
        public static string[] SplitCommaSeparatedList(string commaSeparatedList)
        {
            if (string.IsNullOrWhiteSpace(commaSeparatedList))
            {
                return new string[] { };
            }

            string[] strings = commaSeparatedList.Split(CommaArray, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strings.Length; i++)
            {
                strings[i] = strings[i].Trim();
            }
            if (Array.IndexOf(strings, string.Empty) >= 0)
            {
                List<string> list = new List<string>();
                for (int i = 0; i < strings.Length; i++)
                {
                    if (strings[i] != string.Empty)
                    {
                        list.Add(strings[i]);
                    }
                }
                return list.ToArray();
            }
            return strings;
        }

        /// <summary>
        /// Unlike string.Trim, this accepts null and returns an empty string for it.
        /// </summary>
        public static string Trim(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return string.Empty;
            }
            return str.Trim();
        }

        /// <summary>
        /// Scales the magnitude by powers of 1000 until it lies in [1, 1000), counting the exponent
        /// in steps of 3. E.g. 0.5 becomes 500 with exponent -3 and prints "500.0e-3", 1234.5
        /// prints "1.234500e3" at precision 6, and 0 prints "0.0". Whole-number mantissas always
        /// get one decimal, the decimal separator follows the current culture, and no exponent
        /// suffix appears when the exponent is 0.
        /// </summary>
        public static string FormatEngineeringNotation(double value, int precision)
        {
            string sign = value >= 0 ? "" : "-";
            value = Math.Abs(value);
            int exp = 0;
            if (value != 0)
            {
                while (value <= 1)
                {
                    value *= 1000;
                    exp -= 3;
                    if (value == 0)
                        break;
                }
                if (value != 0)
                {
                    while (true)
                    {
                        if (value >= 1000)
                        {
                            value /= 1000;
                            exp += 3;
                            if (value == 0)
                                break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            if (value - Math.Truncate(value) == 0)
            {
                precision = 1;
            }
            // CurrentInfo can be read-only, so it is cloned before NumberDecimalDigits is changed;
            // the F specifier without a digit count takes its precision from that property.
            System.Globalization.NumberFormatInfo fmt = System.Globalization.NumberFormatInfo.CurrentInfo;
            if (fmt.NumberDecimalDigits != precision)
            {
                fmt = (System.Globalization.NumberFormatInfo)fmt.Clone();
                fmt.NumberDecimalDigits = precision;
            }
            return exp != 0 ? string.Format(fmt, "{0}{1:F}e{2}", sign, value, exp) : string.Format(fmt, "{0}{1:F}", sign, value);
        }

        public static string FormatEngineeringNotation(double value)
        {
            return FormatEngineeringNotation(value, 6);
        }

        /// <summary>
        /// Width 0 gives plain digits; a larger width pads with zeros, e.g. 7 at width 3 gives
        /// "007", and longer numbers are never cut.
        /// </summary>
        private static string ConvertNumberToLeadingZeroPaddedWString(UInt32 number, UInt32 maxZeroPaddingWidth)
        {
            return string.Format("{0:D" + maxZeroPaddingWidth + "}", number);
        }

        /// <summary>
        /// Parses the text from suffixOffset to the end, which must be acceptable to UInt32.Parse,
        /// and returns false instead of overflowing. The padding width is the digit count only when
        /// a zero comes before the first nonzero digit, so "08" gives width 2 while "8", "10" and
        /// "00" give 0. Fewer than 10 significant digits are parsed directly. With 10 digits, a
        /// first digit below 4 is parsed, and a first digit of 4 is checked by hand against
        /// 4294967296, i.e. 2^32; e.g. "4294967295" passes and "4294967296" fails.
        /// </summary>
        private static bool GetNumericSuffix(string stringWithNumericSuffix, int suffixOffset, out UInt32 result, out UInt32 maxZeroPaddingWidth)
        {
            const string MaxValInString = "4294967296";
            const int MaxNumDigits = 10;

            string subStr = stringWithNumericSuffix.Substring(suffixOffset);

            if (((subStr.IndexOfAny(NonZeroNumbers)) > 0) && (subStr.Length > 1))
            {
                maxZeroPaddingWidth = (UInt32)(stringWithNumericSuffix.Length - suffixOffset);
            }
            else
            {
                maxZeroPaddingWidth = 0;
            }

            // Counts digits from the first nonzero one to the end; for an all-zero suffix the
            // count comes out one more than its length.
            int numDigits = (stringWithNumericSuffix.Length - (subStr.IndexOfAny(NonZeroNumbers) + suffixOffset));

            if (numDigits < MaxNumDigits)
            {
                result = (UInt32)UInt32.Parse(subStr);
                return true;
            }
            else if (numDigits == MaxNumDigits)
            {
                if (stringWithNumericSuffix[suffixOffset] < MaxValInString[0])
                {
                    result = (UInt32)(UInt32.Parse(subStr));
                    return true;
                }
                else if (stringWithNumericSuffix[suffixOffset] == MaxValInString[0])
                {
                    // Splits off the leading 4 and adds 4000000000 back only after checking that
                    // the other nine digits are below 294967296, so the sum never exceeds
                    // UInt32.MaxValue.
                    UInt32 finalDigits = (UInt32)UInt32.Parse(subStr.Substring(1));
                    if (finalDigits < 294967296u)
                    {
                        result = (UInt32)(finalDigits + 4000000000u);
                        return true;
                    }
                }
            }
            result = 0;
            return false;
        }

        /// <summary>
        /// Scans from the end for the last character not in anyOf; returns -1 for an empty string
        /// or when every character is in the set, e.g. "ai12" checked against the digits gives 1.
        /// </summary>
        private static int LastIndexNotOfAny(string str, char[] anyOf)
        {
            if (str.Length == 0)
            {
                return -1;
            }
            for (int i = str.Length - 1; i >= 0; i--)
            {
                if (Enumerable.Contains(anyOf, str[i]) == false)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
