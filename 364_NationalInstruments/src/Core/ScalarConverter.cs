using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.DataValues;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Options of the conversion of a scalar literal by <see cref="ScalarConverter"/>.
    /// </summary>
    [Flags]
    public enum InlineConverterModes
    {
        /// <summary>No option: the text must be a value of the target type as it stands.</summary>
        None = 0,

        /// <summary>The data is text to parse.</summary>
        FromString = 1,

        /// <summary>A number that the target type cannot hold exactly is coerced to it (rounded, saturated at its bounds).</summary>
        ForceConversion = 2,

        /// <summary>The caller formats and parses the rest of the value itself; the text holds a plain number.</summary>
        Custom = 4,

        /// <summary>The text is a number to parse in the notation of the culture.</summary>
        Parse = 8,

        /// <summary>The source model's inline parser reads data (094's MixedInlineParser and converters).</summary>
        Data = 16,

        /// <summary>The inline parser reads a data type.</summary>
        DataType = 32,

        /// <summary>The inline parser reads a single scalar.</summary>
        Scalar = 64,

        /// <summary>The inline parser reads numbers as hexadecimal.</summary>
        Hex = 128,

        /// <summary>The inline tokenizer reads identifiers as numbers (Inf, NaN).</summary>
        IdentifiersAsNumerics = 256,

        /// <summary>The text holds the values of an array of numbers, separated by commas, semicolons or white space; the
        /// target type is the array type, and each value is converted to its element type.</summary>
        ArrayValues = 512,

        /// <summary>Numbers are kept exact: a <see cref="NationalInstruments.DataValues.Number"/> target takes the text's
        /// number exactly (a literal of exact interpretation).</summary>
        IncludeExactInDataValues = 1024,

        /// <summary>The binary, octal and hexadecimal prefixes (0b, 0o, 0x) are not read: the text is a number of
        /// another radix that the caller's formatter reads.</summary>
        NoBinaryOctalHex = 2048,

        /// <summary>Text that is no number in the culture's notation is tried again in the invariant culture's.</summary>
        Iterative = 4096,

        /// <summary>A number that an integer target cannot hold exactly is rounded to it (half to even); one out of the
        /// target's range still does not convert.</summary>
        IgnorePrecision = 8192,

        /// <summary>What the inline parser reads by default: data.</summary>
        Default = Data,

        /// <summary>What the inline converter reads normally: data, with identifiers read as numbers.</summary>
        Normal = Data | IdentifiersAsNumerics,

        /// <summary>The common model's strict conversion: the text must be a value of the target type as it stands.</summary>
        Strict = None,

        /// <summary>The common model's flexible conversion (of numbers): a number the target type cannot hold exactly is
        /// coerced to it.</summary>
        Flexible = ForceConversion,
    }

    /// <summary>
    /// Converts scalar literals, as typed into a numeric control, to values of a numeric, Boolean or text type: decimal
    /// numbers in the notation of a culture, hexadecimal ("0x1F"), binary ("0b101") and octal ("0o17") integers,
    /// and Inf, -Inf and NaN.
    /// </summary>
    public class ScalarConverter
    {
        /// <summary>
        /// Converts <paramref name="data"/> to <paramref name="targetType"/>.
        /// </summary>
        /// <param name="data">The literal (text) or value to convert.</param>
        /// <param name="culture">The culture of the text; null takes the current culture.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="modes">The conversion options.</param>
        /// <returns>The converted value, or null when the data is no literal of the type.</returns>
        public object ConvertData(object data, CultureInfo culture, Type targetType, InlineConverterModes modes)
        {
            if (data == null || targetType == null)
            {
                return null;
            }

            culture = culture ?? CultureInfo.CurrentCulture;
            var text = data as string;
            if (text == null)
            {
                return targetType.IsInstanceOfType(data) ? data : ConvertNumber(data, targetType, modes);
            }

            text = text.Trim();
            if (targetType == typeof(string))
            {
                return text;
            }

            if (targetType.IsArray && (modes & InlineConverterModes.ArrayValues) != 0)
            {
                return ConvertArray(text, culture, targetType.GetElementType(), modes);
            }

            if (targetType == typeof(Number) && (modes & InlineConverterModes.IncludeExactInDataValues) != 0)
            {
                return Number.TryParse(text, culture);
            }

            if (targetType == typeof(bool))
            {
                bool flag;
                return bool.TryParse(text, out flag) ? (object)flag : null;
            }

            bool prefixes = (modes & InlineConverterModes.NoBinaryOctalHex) == 0;
            object number = ParseNumber(text, culture, prefixes);
            if (number == null && (modes & InlineConverterModes.Iterative) != 0 && !Equals(culture, CultureInfo.InvariantCulture))
            {
                number = ParseNumber(text, CultureInfo.InvariantCulture, prefixes);
            }

            if (number == null && !prefixes && (targetType.IsPrimitive || targetType == typeof(decimal)))
            {
                // The number types' own converters read the hexadecimal prefix.
                return null;
            }

            return number == null ? TryTypeConverter(text, culture, targetType) : ConvertNumber(number, targetType, modes);
        }

        private object ConvertArray(string text, CultureInfo culture, Type elementType, InlineConverterModes modes)
        {
            var separators = new[] { ',', ';', ' ', '\t', '\r', '\n' };
            if (culture.NumberFormat.NumberDecimalSeparator == ",")
            {
                separators = new[] { ';', ' ', '\t', '\r', '\n' };
            }

            string[] items = text.Trim('[', ']', '{', '}').Split(separators, StringSplitOptions.RemoveEmptyEntries);
            Array values = Array.CreateInstance(elementType, items.Length);
            InlineConverterModes elementModes = modes & ~InlineConverterModes.ArrayValues;
            for (int i = 0; i < items.Length; i++)
            {
                object value = ConvertData(items[i], culture, elementType, elementModes);
                if (value == null)
                {
                    return null;
                }

                values.SetValue(value, i);
            }

            return values;
        }

        private static object ParseNumber(string text, CultureInfo culture, bool prefixes)
        {
            bool negative = text.StartsWith("-", StringComparison.Ordinal);
            string unsigned = negative || text.StartsWith("+", StringComparison.Ordinal) ? text.Substring(1) : text;
            if (unsigned.Equals("Inf", StringComparison.OrdinalIgnoreCase) || unsigned.Equals("Infinity", StringComparison.OrdinalIgnoreCase))
            {
                return negative ? double.NegativeInfinity : double.PositiveInfinity;
            }

            if (unsigned.Equals("NaN", StringComparison.OrdinalIgnoreCase))
            {
                return double.NaN;
            }

            int radix = 0;
            if (prefixes && unsigned.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                radix = 16;
            }
            else if (prefixes && unsigned.StartsWith("0b", StringComparison.OrdinalIgnoreCase))
            {
                radix = 2;
            }
            else if (prefixes && unsigned.StartsWith("0o", StringComparison.OrdinalIgnoreCase))
            {
                radix = 8;
            }

            if (radix != 0)
            {
                try
                {
                    var magnitude = Convert.ToUInt64(unsigned.Substring(2), radix);
                    return negative ? (object)(-(decimal)magnitude) : magnitude;
                }
                catch (FormatException)
                {
                    return null;
                }
                catch (OverflowException)
                {
                    return null;
                }
            }

            decimal exact;
            if (decimal.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, culture, out exact))
            {
                return exact;
            }

            double approximate;
            return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, culture, out approximate) ? (object)approximate : null;
        }

        private static object ConvertNumber(object number, Type targetType, InlineConverterModes modes)
        {
            var code = Type.GetTypeCode(targetType);
            bool force = (modes & InlineConverterModes.ForceConversion) != 0;
            double value = Convert.ToDouble(number, CultureInfo.InvariantCulture);
            switch (code)
            {
                case TypeCode.Double:
                    return value;
                case TypeCode.Single:
                    return (float)value;
                case TypeCode.Decimal:
                    if (number is decimal d)
                    {
                        return d;
                    }

                    return double.IsNaN(value) || double.IsInfinity(value) ? null : (object)(decimal)value;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return ConvertInteger(number, value, code, targetType, force, (modes & InlineConverterModes.IgnorePrecision) != 0);
                default:
                    return null;
            }
        }

        private static object ConvertInteger(object number, double value, TypeCode code, Type targetType, bool force, bool ignorePrecision)
        {
            if (double.IsNaN(value))
            {
                return force ? Convert.ChangeType(0, targetType, CultureInfo.InvariantCulture) : null;
            }

            decimal minimum = Convert.ToDecimal(targetType.GetField("MinValue").GetValue(null), CultureInfo.InvariantCulture);
            decimal maximum = Convert.ToDecimal(targetType.GetField("MaxValue").GetValue(null), CultureInfo.InvariantCulture);
            decimal exact;
            if (double.IsInfinity(value) || value > (double)decimal.MaxValue || value < (double)decimal.MinValue)
            {
                exact = value > 0 ? decimal.MaxValue : decimal.MinValue;
            }
            else
            {
                exact = number is decimal d ? d : number is ulong u ? u : (decimal)value;
            }

            decimal rounded = Math.Round(exact, MidpointRounding.ToEven);
            if ((rounded != exact && !ignorePrecision) || rounded < minimum || rounded > maximum)
            {
                if (!force)
                {
                    return null;
                }

                // Coerced: rounded to the nearest integer, saturated at the bounds of the type.
                rounded = Math.Min(maximum, Math.Max(minimum, rounded));
            }

            return Convert.ChangeType(rounded, code, CultureInfo.InvariantCulture);
        }

        private static object TryTypeConverter(string text, CultureInfo culture, Type targetType)
        {
            var converter = TypeDescriptor.GetConverter(targetType);
            try
            {
                return converter != null && converter.CanConvertFrom(typeof(string)) ? converter.ConvertFrom(null, culture, text) : null;
            }
            catch (Exception e) when (e is FormatException || e is NotSupportedException || e is ArgumentException)
            {
                return null;
            }
        }
    }
}
