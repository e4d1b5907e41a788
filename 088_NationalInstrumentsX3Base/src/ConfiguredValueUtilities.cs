#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Shared;

#endregion

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Provides utility methods for converting between configured values (as the runtime expects to find them)
    /// and user values (as the user expects to see and enter them in the UI).
    /// </summary>    
    public class ConfiguredValueUtilities
    {
        /// <summary>
        /// NumberStyles.Any accepts leading and trailing white space, a sign, thousands separators,
        /// a decimal point, an exponent and a currency symbol, so integer types also accept a text
        /// like "1,000" and reject one only when it overflows or has a fractional part.
        /// </summary>
        private const NumberStyles ParsingNumberStyles = NumberStyles.Any;

        /// <summary>
        /// The character that begins a user value array
        /// </summary>
        public const char UserValueArrayBegin = '[';

        /// <summary>
        /// The character that ends a user value array
        /// </summary>
        public const char UserValueArrayEnd = ']';

        /// <summary>
        /// The character that separates elements in a user value array
        /// </summary>
        public const char UserValueArraySeparator = ';';

        /// <summary>
        /// Create a text rerpesentation of a user value array from a user value elements.
        /// </summary>
        /// <param name="userValueElements">The user value elements.</param>
        /// <returns>The text representation.</returns>
        public static string CreateUserValueArrayStringFromUserValueElements(IEnumerable<string> userValueElements)
        {
            // No escaping is done, so an element that itself contains ';' or a bracket cannot be
            // read back element for element by TryParseUserValueString. Example: {"1","2","3"}
            // gives "[1;2;3]".
            return UserValueArrayBegin + string.Join(UserValueArraySeparator.ToString(), userValueElements) + UserValueArrayEnd;
        }

        /// <summary>
        /// Allows strings to be converted to a Double. This is needed when parsing data logging data that
        /// uses the TryParseUserValueString interface.
        /// </summary>
        /// <param name="userValueString">The userValueString that needs to be converted to a double.</param>
        /// <returns>A double object that was converted from the string passed in.</returns>
        public static double DoubleParse(string userValueString)
        {
            if (!TryParseUserValueString(userValueString, BuiltinDataType.Double, out object value))
            {
                // Any text that TryParseUserValueString rejects ends up here, including null and
                // values out of range for a double.
                throw new FormatException("userValueString can't be parsed: " + userValueString);
            }

            // The cast cannot fail, because the Double branch only ever stores a double.
            return (double)value;
        }

        /// <summary>
        /// Allows strings to be converted to an int
        /// </summary>
        /// <param name="userValueString">The userValueString that needs to be converted to a int.</param>
        /// <returns>A int object that was converted from the string passed in.</returns>
        public static int IntParse(string userValueString)
        {
            if (!TryParseUserValueString(userValueString, BuiltinDataType.Int32, out object value))
            {
                throw new FormatException("userValueString can't be parsed: " + userValueString);
            }

            // The cast cannot fail, because the Int32 branch only ever stores an int; out-of-range
            // input such as "3000000000" has already failed the parse above.
            return (int)value;
        }

        /// <summary>
        /// Convert a user value string for a type to a runtime value (e.g. "23" -> new byte[] {23} for UINT8 arrays).
        /// </summary>
        /// <param name="userValueString">The user-visible string version of the value</param>
        /// <param name="dataType">The type as which to interpret the string</param>
        /// <param name="value">(out) the byte sequence to send on the wire</param>
        /// <returns>Whether the value was successfully converted to bytes.</returns>
        public static bool TryParseUserValueString(
            string userValueString,
            IDataType dataType,
            out object value)
        {
            // Couldn't create from null, need data type.
            if (dataType == null || userValueString == null)
            {
                // A null string is refused for every type, String included, so null never becomes
                // a configured value.
                value = null;
                return false;
            }

            // This mapping runs before any branch, so it also alters String values and array text;
            // in string values every '-' on this platform and culture becomes U+2212.
            if (Helpers.IsMac && X3Localizer.Culture.Name == "sv")
            {
                userValueString = userValueString.Replace('-', '\u2212'); // Swedish culture on Mac expects the U+2212 minus sign
            }

            // The first branch whose type matches decides the result. A failed parse falls through
            // to the shared false return below and is never retried as another type.
            if (dataType.Equals(BuiltinDataType.Single))
            {
                float floatValue;

                if (float.TryParse(
                    userValueString,
                    ParsingNumberStyles,
                    X3Localizer.CultureForNumericTypes,
                    out floatValue))
                {
                    value = floatValue;

                    return true;
                }
            }
            else if (dataType.Equals(BuiltinDataType.Double))
            {
                double doubleValue;

                if (double.TryParse(
                    userValueString,
                    ParsingNumberStyles,
                    X3Localizer.CultureForNumericTypes,
                    out doubleValue))
                {
                    value = doubleValue;

                    return true;
                }
            }
            else if (dataType.Equals(BuiltinDataType.SByte))
            {
                sbyte byteValue;

                if (sbyte.TryParse(
                    userValueString,
                    ParsingNumberStyles,
                    X3Localizer.CultureForNumericTypes,
                    out byteValue))
                {
                    value = byteValue;

                    return true;
                }
            }
            else if (dataType.Equals(BuiltinDataType.Byte))
            {
                byte byteValue;

                if (byte.TryParse(
                    userValueString,
                    ParsingNumberStyles,
                    X3Localizer.CultureForNumericTypes,
                    out byteValue))
                {
                    value = byteValue;

                    return true;
                }
            }
            else if (dataType.Equals(BuiltinDataType.Int32))
            {
                int intValue;

                if (int.TryParse(
                    userValueString,
                    ParsingNumberStyles,
                    X3Localizer.CultureForNumericTypes,
                    out intValue))
                {
                    value = intValue;

                    return true;
                }
            }
            else if (dataType.Equals(BuiltinDataType.UInt32))
            {
                uint uintValue;

                if (uint.TryParse(
                    userValueString,
                    ParsingNumberStyles,
                    X3Localizer.CultureForNumericTypes,
                    out uintValue))
                {
                    value = uintValue;

                    return true;
                }
            }
            else if (dataType.Equals(BuiltinDataType.Int16))
            {
                short shortValue;

                if (short.TryParse(
                    userValueString,
                    ParsingNumberStyles,
                    X3Localizer.CultureForNumericTypes,
                    out shortValue))
                {
                    value = shortValue;

                    return true;
                }
            }
            else if (dataType.Equals(BuiltinDataType.UInt16))
            {
                ushort ushortValue;

                if (ushort.TryParse(
                    userValueString,
                    ParsingNumberStyles,
                    X3Localizer.CultureForNumericTypes,
                    out ushortValue))
                {
                    value = ushortValue;

                    return true;
                }
            }
            else if (dataType.Equals(BuiltinDataType.Boolean))
            {
                bool boolValue;

                // bool.TryParse accepts "True" or "False" in any case with surrounding white
                // space; the single-character check below adds "0" and "1", which is the form
                // array elements are written in.
                if (bool.TryParse(
                   userValueString,
                   out boolValue))
                {
                    value = boolValue;

                    return true;
                }
                else if (string.Equals(userValueString.Trim(), GeneralEditor.BooleanTrue, StringComparison.CurrentCultureIgnoreCase))
                {
                    value = true;

                    return true;
                }
                else if (string.Equals(userValueString.Trim(), GeneralEditor.BooleanFalse, StringComparison.CurrentCultureIgnoreCase))
                {
                    value = false;

                    return true;
                }
                else if (userValueString.Length == 1)
                {
                    // Only a string of exactly one character reaches this point, so " 1" or "01"
                    // is rejected.
                    if (userValueString[0] == '0')
                    {
                        value = false;

                        return true;
                    }
                    else if (userValueString[0] == '1')
                    {
                        value = true;

                        return true;
                    }
                }
            }
            else if (dataType.Equals(BuiltinDataType.String))
            {
                value = userValueString;

                return true;
            }
            else if (dataType.IsArray && userValueString != null)
            {
                // Only the array text as a whole is trimmed; each element keeps its spaces and is
                // left to the element parser, which accepts them for numbers but not for the
                // "0"/"1" boolean form.
                userValueString = userValueString.Trim();

                // this is approximately equal to what the ev3 hardware does
                if (userValueString.Length >= 2 &&
                    userValueString[0] == UserValueArrayBegin &&
                    userValueString[userValueString.Length - 1] == UserValueArrayEnd)
                {
                    // Example: "[1;2]" becomes "1;2", and "[]" becomes the empty string.
                    userValueString = userValueString.Substring(1, userValueString.Length - 2);

                    // An empty body gives an empty array rather than one empty element, which
                    // would fail for every numeric type. "[;]" still yields two empty elements and
                    // fails.
                    var elements = string.IsNullOrEmpty(userValueString)
                        ? Enumerable.Empty<string>()
                        : userValueString.Split(UserValueArraySeparator);

                    var parsedElements = new List<object>();
                    bool parsedSuccessfully = true;

                    foreach (string element in elements)
                    {
                        object parsedElement;

                        // Each element is parsed recursively with the element type, so the Swedish
                        // minus mapping is applied again per element, which does no harm once it
                        // has run.
                        if (TryParseUserValueString(element, dataType.GetElementType(), out parsedElement))
                        {
                            parsedElements.Add(parsedElement);
                        }
                        else
                        {
                            parsedSuccessfully = false;
                            // A single bad element fails the whole array; no partial array is ever
                            // returned.
                            break;
                        }
                    }

                    if (parsedSuccessfully)
                    {
                        // Specifically do not use ToArray here because we want to retain the type information
                        Array parsedArray = Array.CreateInstance(dataType.GetElementType().CompiledType, parsedElements.Count);
                        // CopyTo unboxes each object into the typed array, so an element whose
                        // runtime type differs from CompiledType would throw here instead of
                        // returning false.
                        parsedElements.ToArray().CopyTo(parsedArray, 0);

                        value = parsedArray;
                        return true;
                    }
                }
            }

            // This is reached by unknown types, failed parses and array text without surrounding
            // brackets.
            value = null;
            return false;
        }

        /// <summary>
        /// Convert the specified value to a string representation intended to be displayed in the UI to the user.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>A string representing the value in a user-visible format, or null if value is null</returns>
        public static string GetUserValueString(object value)
        {
            if (value == null)
            {
                return null;
            }

            // This is a reference comparison against the shared wired marker and has to run before
            // GetDataType, which would otherwise treat it as an ordinary value.
            if (value == WiredValue.Singleton)
            {
                // {1FAC2752-7229-46A0-AA06-E0731CAB9CAF} is the old serialization marker for a wired constant.
                return "Wired_1FAC2752-7229-46A0-AA06-E0731CAB9CAF";
            }

            IDataType type = value.GetDataType();

            if (type.Equals(BuiltinDataType.Boolean))
            {
                // Booleans take the localized editor words, while booleans inside arrays are
                // written as "1" or "0" below; both forms parse back through
                // TryParseUserValueString.
                return (bool)value ? GeneralEditor.BooleanTrue : GeneralEditor.BooleanFalse;
            }
            else if (type.Equals(BuiltinDataType.String))
            {
                return (string)value;
            }
            else if (type.IsArray)
            {
                // this matches the format the ev3 hardware uses
                var elements = ((Array)value).Cast<object>();
                // The bool test must come before the recursive call, because a bare boolean
                // element would otherwise get the localized word, which the array parser does not
                // accept. Example: {true,false} gives "[1;0]".
                var elementStrings = elements.Select(t => (t as bool? != null) ? (((bool)t) ? "1" : "0") : GetUserValueString(t));
                return CreateUserValueArrayStringFromUserValueElements(elementStrings);
            }
            else
            {
                string formattedString = null;

                if (type.Equals(BuiltinDataType.Single))
                {
                    formattedString = ((float)value).ToString(X3Localizer.CultureForNumericTypes);
                }
                else if (type.Equals(BuiltinDataType.Int32))
                {
                    formattedString = ((int)value).ToString(X3Localizer.CultureForNumericTypes);
                }
                else if (type.Equals(BuiltinDataType.Double))
                {
                    formattedString = ((double)value).ToString(X3Localizer.CultureForNumericTypes);
                }
                else if (type.Equals(BuiltinDataType.SByte))
                {
                    formattedString = ((sbyte)value).ToString(X3Localizer.CultureForNumericTypes);
                }
                else if (type.Equals(BuiltinDataType.Byte))
                {
                    formattedString = ((byte)value).ToString(X3Localizer.CultureForNumericTypes);
                }
                else if (type.Equals(BuiltinDataType.UInt32))
                {
                    formattedString = ((uint)value).ToString(X3Localizer.CultureForNumericTypes);
                }

                else if (type.Equals(BuiltinDataType.UInt16))
                {
                    formattedString = ((ushort)value).ToString(X3Localizer.CultureForNumericTypes);
                }

                else if (type.Equals(BuiltinDataType.Int16))
                {
                    formattedString = ((short)value).ToString(X3Localizer.CultureForNumericTypes);
                }
                else
                {
                    // Types that the parser supports, such as String inside numeric lists, have
                    // their own branches; any other type, for example long, throws instead of
                    // returning null.
                    throw new ArgumentException("Unsupported type in GetUserValueString");
                }

                // On Mac with Swedish culture, replace the U+2212 minus sign with '-'
                if (Helpers.IsMac && X3Localizer.Culture.Name == "sv")
                {
                    // This reverses the minus mapping done when parsing, so text that is shown on
                    // screen and then read back round-trips on a Mac with the "sv" culture.
                    formattedString = formattedString.Replace('\u2212', '-');
                }

                return formattedString;
            }
        }

        #region Public static methods

        public static string GetFormattedNumericUserValueString(string format, params object[] args)
        {
           // The format and args are applied with the numeric culture rather than the UI culture,
           // matching GetUserValueString.
           string numericOutputString = string.Format(X3Localizer.CultureForNumericTypes, format, args);
            // On Mac with Swedish culture, replace the U+2212 minus sign with '-'
            if (Helpers.IsMac && X3Localizer.Culture.Name == "sv")
            {
               return numericOutputString.Replace('\u2212', '-');
            }
            return numericOutputString;
        }
        public static string TryGetUserValueStringFromSerializedValueString(
            string serializedValueString,
            IDataType dataType)
        {
            object value;
            // Returns null when the serialized text cannot be read as dataType, so callers must
            // handle null as well as a string.
            if (X3Serialization.TryParse(serializedValueString, dataType, out value))
            {
                return GetUserValueString(value);
            }

            return null;
        }

        /// <summary>
        /// Gets the serialized value string given a user value string.
        /// </summary>
        /// <param name="userValueString">The user value string.</param>
        /// <param name="dataType">The data type.</param>
        /// <returns>The serialized value string</returns>
        public static string GetSerializedValueStringFromUserValueString(
            string userValueString,
            IDataType dataType)
        {
            object configuredValue;
            // A null return means the user text was rejected; the serialized form of a successful
            // value never passes through this null.
            if (TryParseUserValueString(userValueString, dataType, out configuredValue))
            {
                return X3Serialization.NullSafeSerialize(configuredValue);
            }

            return null;
        }

        #endregion
    }
}
