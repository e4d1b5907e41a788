/*
 * Reads values out of a string by a composite format. Invoke cleans up null input, clamps the
 * start offset and copies the defaults into the result array, then hands a shared position to
 * Scan. Scan parses the format with CompositeFormat.TryParse, or treats each default as one
 * specifier in turn, and checks that the specifiers match the values. It then matches literal text
 * exactly and calls ScanValue for each specifier. ScanValue chooses how much text to take from the
 * default's type and parses it with the invariant culture. Because the position is passed by
 * reference, the remaining string and offset show how far scanning got, even when it fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.LabVIEW.CoreRuntime;

// Written new (see the project file).
namespace NationalInstruments.LabVIEW.StringUtilities
{
    /// <summary>
    /// Runtime support of the compiled Scan From String and Scan Value nodes: reads values out of a string by a
    /// composite format ("x = {0}, y = {1}"), the form Format Into String writes.
    /// </summary>
    public static class ScanFromString
    {
        /// <summary>
        /// Scans <paramref name="inputString"/> from <paramref name="initialOffset"/>. Literal text of the format must
        /// stand in the input as it is; each specifier {n} reads value n, of the type of <paramref name="defaults"/>[n],
        /// after any white space. With no format, the values are read one after the other. A value that isn't read
        /// keeps its default.
        /// </summary>
        public static void Invoke(
            string inputString,
            string formatString,
            int initialOffset,
            object[] defaults,
            out string remainingString,
            out int offsetPastScan,
            out object[] values,
            Error errorIn,
            out RuntimeErrorCode errorCode)
        {
            inputString = inputString ?? string.Empty;
            defaults = defaults ?? new object[0];
            // This is a shallow copy, so the caller's defaults array is left as it is, and any
            // value that is never read keeps its default.
            values = (object[])defaults.Clone();
            // For example, an offset of -3 becomes 0, and an offset of 10 on a 4-character input
            // becomes 4, so Substring below never goes out of range.
            int position = Math.Min(Math.Max(initialOffset, 0), inputString.Length);
            errorCode = Scan(inputString, formatString, defaults, values, ref position);
            // Scan moves the position even when it returns an error, so the remaining string
            // starts where scanning stopped.
            remainingString = inputString.Substring(position);
            offsetPastScan = position;
        }

        private static RuntimeErrorCode Scan(string input, string format, object[] defaults, object[] values, ref int position)
        {
            List<object> segments;
            if (string.IsNullOrEmpty(format))
            {
                // With 3 defaults this acts like the format "{0}{1}{2}": values are read back to
                // back, separated only by the white space skipped before each one.
                segments = Enumerable.Range(0, defaults.Length).Cast<object>().ToList();
            }
            else if (!CompositeFormat.TryParse(format, out segments))
            {
                return RuntimeErrorCode.FormatInvalidSpecifier;
            }

            // Duplicates are kept, so "{0} {0}" reads value 0 twice and the second read wins.
            var indices = segments.OfType<int>().ToList();
            if (indices.Any(index => index >= defaults.Length))
            {
                return RuntimeErrorCode.FormatTooManySpecifiers;
            }
            // For example, 2 defaults with the format "{0} {0}" gives 1 distinct index, which is
            // fewer than 2, so the result is too few specifiers.
            if (indices.Distinct().Count() < defaults.Length)
            {
                return RuntimeErrorCode.FormatTooFewSpecifiers;
            }

            for (int i = 0; i < segments.Count; i++)
            {
                string literal = segments[i] as string;
                if (literal != null)
                {
                    // A literal that runs past the end of the input doesn't compare equal, so the
                    // result is a scan error.
                    if (string.CompareOrdinal(input, position, literal, 0, literal.Length) != 0)
                    {
                        return RuntimeErrorCode.FormatScanError;
                    }
                    position += literal.Length;
                    continue;
                }

                int index = (int)segments[i];
                while (position < input.Length && char.IsWhiteSpace(input[position]))
                {
                    position++;
                }
                // A string reads up to the literal text that follows it, else up to white space.
                string next = i + 1 < segments.Count ? segments[i + 1] as string : null;
                // ScanValue writes straight into the array element.
                RuntimeErrorCode code = ScanValue(input, next, defaults[index], ref position, out values[index]);
                if (code != RuntimeErrorCode.None)
                {
                    // Values already read keep what was scanned; only the failing one goes back to
                    // its default.
                    values[index] = defaults[index];
                    return code;
                }
            }
            return RuntimeErrorCode.None;
        }

        private static RuntimeErrorCode ScanValue(string input, string nextLiteral, object defaultValue, ref int position, out object value)
        {
            value = null;
            // A null default is read as a string.
            Type type = defaultValue != null ? defaultValue.GetType() : typeof(string);
            int start = position;
            int end = start;
            if (type == typeof(string))
            {
                // With the input "Bob;x" and the next literal ";", the value is "Bob". With no
                // next literal, or if it isn't found, the value runs to white space or to the end.
                // It may be empty, and it never fails.
                int literalAt = string.IsNullOrEmpty(nextLiteral) ? -1 : input.IndexOf(nextLiteral, start, StringComparison.Ordinal);
                end = literalAt >= 0 ? literalAt : start;
                while (literalAt < 0 && end < input.Length && !char.IsWhiteSpace(input[end]))
                {
                    end++;
                }
                value = input.Substring(start, end - start);
                position = end;
                return RuntimeErrorCode.None;
            }

            bool isFloat = type == typeof(double) || type == typeof(float) || type == typeof(decimal);
            // Integer types are the primitive types other than the floating ones, bool and char.
            // Decimal isn't primitive, so it is listed above with the floating types.
            bool isInteger = type.IsPrimitive && !isFloat && type != typeof(bool) && type != typeof(char);
            if (type == typeof(bool))
            {
                // Only letters are taken, and bool.Parse accepts "true" or "false" in any case. A
                // word such as "yes" throws FormatException and becomes a scan error.
                while (end < input.Length && char.IsLetter(input[end]))
                {
                    end++;
                }
            }
            else if (isFloat || isInteger)
            {
                // Characters are accepted in any position. With "12,5" the token is "12". With
                // "1-2" the whole of "1-2" is taken and then fails to parse.
                string allowed = isFloat ? "+-0123456789.eE" : "+-0123456789";
                while (end < input.Length && allowed.IndexOf(input[end]) >= 0)
                {
                    end++;
                }
            }
            else
            {
                // Other types, such as arrays, can't be scanned, and the position doesn't move.
                return RuntimeErrorCode.FormatTypeMismatch;
            }

            // If no character was accepted, the token is empty, parsing throws, and the result is
            // a scan error.
            string token = input.Substring(start, end - start);
            try
            {
                if (type == typeof(bool))
                {
                    value = bool.Parse(token);
                }
                else
                {
                    // Integers are parsed as decimal and then range-checked by ChangeType: "300"
                    // for a byte default overflows and becomes a scan error. Floating values go
                    // through double, even for decimal.
                    object number = isFloat
                        ? (object)double.Parse(token, NumberStyles.Float, CultureInfo.InvariantCulture)
                        : decimal.Parse(token, NumberStyles.Integer, CultureInfo.InvariantCulture);
                    value = Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
                return RuntimeErrorCode.FormatScanError;
            }
            catch (OverflowException)
            {
                return RuntimeErrorCode.FormatScanError;
            }
            // The position advances only on success.
            position = end;
            return RuntimeErrorCode.None;
        }
    }
}
