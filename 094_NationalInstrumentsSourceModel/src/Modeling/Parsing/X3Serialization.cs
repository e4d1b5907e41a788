using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// X3 Serialization utilities
    /// </summary>
    public static class X3Serialization
    {
        /// <summary>
        /// NumberStyles.Any lets every parser below accept leading and trailing white space, a
        /// sign, a decimal point, thousands separators, an exponent and a currency symbol. So
        /// "1,000" parses as 1000 and "1.5e2" parses as 150 even for integer types, as long as the
        /// value is whole and fits the type.
        /// </summary>
        private const NumberStyles ParsingNumberStyles = NumberStyles.Any;
        /// <summary>
        /// Parsing and serializing both use the invariant culture, so stored text means the same
        /// thing on every machine. Because of this, "1.5" round-trips as one and a half whatever
        /// the user's regional settings are.
        /// </summary>
        private static readonly CultureInfo _parsingCultureInfo = CultureInfo.InvariantCulture;
        /// <summary>
        /// Arrays are stored as a bracketed, comma-separated list, for example "[1,2,3]". The
        /// separator is a comma with no escaping, so an element whose own text contains a comma or
        /// a bracket will not survive a round trip.
        /// </summary>
        private const char ArrayBegin = '[';
        private const char ArrayEnd = ']';
        private const char ArraySeparator = ',';

        /// <summary>
        /// Parses a boolean value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool ParseBoolean(string s)
        {
            // bool.Parse accepts "True" or "False" in any letter case, with surrounding white
            // space. It throws on any other text, including null.
            return bool.Parse(s);
        }

        /// <summary>
        /// Tries to parse a boolean value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseBoolean(string s, out bool result)
        {
            return bool.TryParse(s, out result);
        }

        /// <summary>
        /// Parses a single value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static float ParseSingle(string s)
        {
            return float.Parse(s, ParsingNumberStyles, _parsingCultureInfo);
        }

        /// <summary>
        /// Tries to parse a single value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseSingle(string s, out float result)
        {
            return float.TryParse(s, ParsingNumberStyles, _parsingCultureInfo, out result);
        }

        /// <summary>
        /// Parses a double value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static double ParseDouble(string s)
        {
            return double.Parse(s, ParsingNumberStyles, _parsingCultureInfo);
        }

        /// <summary>
        /// Tries to parse a double value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseDouble(string s, out double result)
        {
            return double.TryParse(s, ParsingNumberStyles, _parsingCultureInfo, out result);
        }

        /// <summary>
        /// Parses a int32 value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static int ParseInt32(string s)
        {
            return int.Parse(s, ParsingNumberStyles, _parsingCultureInfo);
        }

        /// <summary>
        /// Tries to parse a int32 value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseInt32(string s, out int result)
        {
            return int.TryParse(s, ParsingNumberStyles, _parsingCultureInfo, out result);
        }

        /// <summary>
        /// Parses a uint32 value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static uint ParseUInt32(string s)
        {
            return uint.Parse(s, ParsingNumberStyles, _parsingCultureInfo);
        }

        /// <summary>
        /// Tries to parse a uint32 value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseUInt32(string s, out uint result)
        {
            return uint.TryParse(s, ParsingNumberStyles, _parsingCultureInfo, out result);
        }

        /// <summary>
        /// Parses a int16 value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static short ParseInt16(string s)
        {
            return short.Parse(s, ParsingNumberStyles, _parsingCultureInfo);
        }

        /// <summary>
        /// Tries to parse a int16 value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseInt16(string s, out short result)
        {
            return short.TryParse(s, ParsingNumberStyles, _parsingCultureInfo, out result);
        }

        /// <summary>
        /// Parses a uint16 value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static ushort ParseUInt16(string s)
        {
            return ushort.Parse(s, ParsingNumberStyles, _parsingCultureInfo);
        }

        /// <summary>
        /// Tries to parse a uint16 value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseUInt16(string s, out ushort result)
        {
            return ushort.TryParse(s, ParsingNumberStyles, _parsingCultureInfo, out result);
        }

        /// <summary>
        /// Parses a byte value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static byte ParseByte(string s)
        {
            return byte.Parse(s, ParsingNumberStyles, _parsingCultureInfo);
        }

        /// <summary>
        /// Tries to parse a byte value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseByte(string s, out byte result)
        {
            return byte.TryParse(s, ParsingNumberStyles,    _parsingCultureInfo, out result);
        }

        /// <summary>
        /// Parses a sbyte value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static sbyte ParseSByte(string s)
        {
            return sbyte.Parse(s, ParsingNumberStyles, _parsingCultureInfo);
        }

        /// <summary>
        /// Tries to parse a sbyte value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseSByte(string s, out sbyte result)
        {
            return sbyte.TryParse(s, ParsingNumberStyles, _parsingCultureInfo, out result);
        }

        /// <summary>
        /// Parses a string value
        /// </summary>
        /// <param name="s">The string to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static string ParseString(string s)
        {
            // Strings are stored verbatim, so parsing is the identity and null in gives null out.
            return s;
        }

        /// <summary>
        /// Tries to parse a string value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParseString(string s, out string result)
        {
            // Any string, including null or empty, counts as a successful parse.
            result = s;
            return true;
        }

        /// <summary>
        /// This parses each element with the scalar rules for elementDataType and builds an array
        /// typed to elementDataType.CompiledType. It returns false, with a null value, when the
        /// text is not bracketed or when any element fails to parse. It never returns a partially
        /// filled array.
        /// </summary>
        private static bool TryParseArray(string s, IDataType elementDataType, out Array value)
        {
            // A null result here means the input text was not bracketed at all. An empty sequence
            // means "[]", which yields a zero-length array.
            var serializedElements = X3Serialization.GetArrayEntries(s);
            if (serializedElements != null)
            {
                var parsedElements = new List<object>();
                var parseSucceded = true;
                object parsed;

                foreach (var serializedElement in serializedElements)
                {
                    // The elements are not trimmed, so for integer types "[1, 2]" still parses
                    // because NumberStyles.Any allows white space. Booleans are also tolerated by
                    // bool.TryParse.
                    if (X3Serialization.TryParse(serializedElement, elementDataType, out parsed))
                    {
                        parsedElements.Add(parsed); 
                    }
                    else
                    {
                        parseSucceded = false;
                        // The loop stops at the first bad element, and the whole array is
                        // rejected.
                        break;
                    }
                }
                if (parseSucceded)
                {
                    // Array.CreateInstance gives a strongly typed array, for example int[] rather
                    // than object[]. CopyTo then unboxes each element into it. This only works
                    // because each element was parsed as exactly the CompiledType.
                    var result = Array.CreateInstance(elementDataType.CompiledType, parsedElements.Count);
                    parsedElements.ToArray().CopyTo(result, 0);
                    value = result;
                    return true;
                }
            }
            value = null;
            return false;
        }
        /// <summary>
        /// Tries to parse a string value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="dataType">The dataType to parse</param>
        /// <param name="result">The result</param>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Leave me alone")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static bool TryParse(string s, IDataType dataType, out object result)
        {
            // result stays null on every failure path, so callers never see a stale or partial
            // value.
            result = null;
            // Types are matched by reference equality against the BuiltinDataType singletons. The
            // scalar checks come first, and only types outside these fall through to the
            // element-type check.
            if (dataType == BuiltinDataType.Boolean)
            {
                bool val;
                bool succeeded = TryParseBoolean(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.Int32)
            {
                int val;
                bool succeeded = TryParseInt32(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.UInt32)
            {
                uint val;
                bool succeeded = TryParseUInt32(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.Int16)
            {
                short val;
                bool succeeded = TryParseInt16(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.UInt16)
            {
                ushort val;
                bool succeeded = TryParseUInt16(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.Single)
            {
                float val;
                bool succeeded = TryParseSingle(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.Double)
            {
                double val;
                bool succeeded = TryParseDouble(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.Byte)
            {
                byte val;
                bool succeeded = TryParseByte(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.SByte)
            {
                sbyte val;
                bool succeeded = TryParseSByte(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType == BuiltinDataType.String)
            {
                string val;
                bool succeeded = TryParseString(s, out val);
                if (succeeded) result = val;
                return succeeded;
            }
            else if (dataType.HasElementType)
            {
                Array arrayResult;
                var succeeded = TryParseArray(s, dataType.GetElementType(), out arrayResult);
                if (succeeded) result = arrayResult;
                return succeeded;
            }
            // Types that are not handled throw rather than return false. This means even TryParse
            // can throw for an unsupported type.
            throw new ArgumentException("Unsupported dataType: " + dataType);
        }


        /// <summary>
        /// Parses a value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="dataType">The data type</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static object NullSafeParse(string s, IDataType dataType)
        {
            // Null text maps to a null value without parsing. A non-null string that fails to
            // parse still throws.
            if (s == null) return null;
            return Parse(s, dataType);
        }

        /// <summary>
        /// Parses a value
        /// </summary>
        /// <param name="s">The string to parse</param>
        /// <param name="dataType">The datatype to parse</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static object Parse(string s, IDataType dataType)
        {
            object result;
            var succeeded = TryParse(s, dataType, out result);
            if (succeeded) return result;

            // This is the throwing counterpart of TryParse. Unsupported types still surface as the
            // ArgumentException from TryParse.
            throw new InvalidParseException("TryParse failed");
        }

        /// <summary>
        /// Serialize a value
        /// </summary>
        /// <param name="o">The value to serialize</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "o", Justification = "Leave me alone")]
        public static string NullSafeSerialize(object o)
        {
            // Serialize itself would fail on null when it calls GetDataType, so this wrapper is
            // the only null-tolerant entry point.
            if (o == null) return null;
            return Serialize(o);
        }

        /// <summary>
        /// Serialize a value
        /// </summary>
        /// <param name="o">The value to serialize</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "o", Justification = "Leave me alone")]
        public static string Serialize(object o)
        {
            var dataType = o.GetDataType();
            // Each branch formats with the invariant culture so that Parse reads the result back.
            // A bool serializes as "True" or "False", which bool.Parse accepts.
            if (dataType == BuiltinDataType.String) return (string)o;
            if (dataType == BuiltinDataType.Int32) return ((int)o).ToString(_parsingCultureInfo);
            if (dataType == BuiltinDataType.UInt32) return ((uint)o).ToString(_parsingCultureInfo);
            if (dataType == BuiltinDataType.Int16) return ((short)o).ToString(_parsingCultureInfo);
            if (dataType == BuiltinDataType.UInt16) return ((ushort)o).ToString(_parsingCultureInfo);
            // The round-trip format keeps the digits a float or double needs to parse back to
            // exactly the same value.
            if (dataType == BuiltinDataType.Single) return ((float)o).ToString("R", _parsingCultureInfo);
            if (dataType == BuiltinDataType.Double) return ((double)o).ToString("R", _parsingCultureInfo);
            if (dataType == BuiltinDataType.Boolean) return ((bool)o).ToString(_parsingCultureInfo);        
            if (dataType == BuiltinDataType.Byte) return ((byte)o).ToString(_parsingCultureInfo);
            if (dataType == BuiltinDataType.SByte) return ((sbyte)o).ToString(_parsingCultureInfo);
            // Each element is serialized recursively and joined with commas, for example an int[]
            // of {1,2} becomes "[1,2]". Arrays that are not one-dimensional are flattened by the
            // Cast<object> enumeration.
            if (dataType.IsArray)
            {
                var arrayValue = (Array)o;
                var arrayElements = arrayValue.
                    Cast<object>();
                var serializedElements = arrayElements.
                    Select(Serialize);
                return CreateSerializedArrayStringFromSerializedElements(serializedElements);
            }
            // Types such as Int64 reach this throw even though the inline type converter
            // recognises them.
            throw new ArgumentException("Unsupported dataType: " + dataType);
        }
        /// <summary>
        /// Get the individual array entries from a serialized array
        /// </summary>
        /// <param name="s">The array to decode</param>
        /// <returns>An enumerator containing serialized strings for each element.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "Leave me alone")]
        public static IEnumerable<string> GetArrayEntries(string s)
        {
            // Short circuit null or whitespace input. This way lower-dimensional arrays of dim 0 don't require special checks.
            if (s != null)
            {
                // Surrounding white space is ignored, so " [1,2] " is treated as "[1,2]".
                s = s.Trim();

                // Text that is not bracketed returns null instead of throwing, and TryParseArray
                // relies on that to report failure.
                if (s.Length >= 2 && s[0] == ArrayBegin && s[s.Length - 1] == ArrayEnd)
                {
                    IEnumerable<string> result;
                    if (s.Length == 2)
                    {
                        // Empty array
                        result = Enumerable.Empty<string>();
                    }
                    else
                    {
                        // The inner text is split on every comma, with no trimming or quoting. For
                        // example, "[a,,b]" yields "a", "" and "b", and "[ ]" yields a single " "
                        // entry.
                        result = s.Substring(1, s.Length - 2).Split(ArraySeparator);
                    }

                    return result;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Creates a serialized Array String from given serialized values
        /// </summary>
        /// <param name="userValueElements">The serialized elements</param>
        /// <returns>A serialized array String</returns>
        public static string CreateSerializedArrayStringFromSerializedElements(IEnumerable<string> userValueElements)
        {
            // This is the inverse of GetArrayEntries. An empty sequence gives "[]", which parses
            // back to an empty array.
            return ArrayBegin + string.Join(ArraySeparator.ToString(), userValueElements) + ArrayEnd;
        }
    }
}
