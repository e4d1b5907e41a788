using System;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Writes a <see cref="NumericValueFormatterModel"/> as the string a numeric stores in
    /// <see cref="INumericModel.ValueFormatter"/>, which <see cref="NumericValueFormatterParser"/> reads back:
    /// a radix display format as its radix formatter's string ("Hexadecimal, Lowercase"), any other as "LV:" (or
    /// "LVSI:" for SI) and a number format: "{0,width:...}" for a minimum field width, "+" for a forced sign, then the
    /// digits ("G6" significant digits, "0.000" digits of precision, "F3"/"N3" floating point without/with thousands
    /// separators, "E3"/"e3" scientific/exponential).
    /// </summary>
    public static class NumericValueFormatterModelGenerator
    {
        /// <summary>
        /// Generates the stored string form of <paramref name="valueFormatterModel"/>.
        /// </summary>
        /// <param name="valueFormatterModel">The formatter model.</param>
        /// <returns>The string form.</returns>
        public static string Generate(NumericValueFormatterModel valueFormatterModel)
        {
            var radix = GetRadixFormat(valueFormatterModel);
            if (radix != null)
            {
                return radix;
            }

            string digits = GetDigitsFormat(valueFormatterModel);
            return GetPrefix(valueFormatterModel) + WrapWidth(valueFormatterModel, (valueFormatterModel.AlwaysShowSign ? "+" : string.Empty) + digits);
        }

        /// <summary>
        /// Gets the string of a radix display format's formatter (binary, octal, decimal, hexadecimal), as
        /// <see cref="RadixValueFormatter"/> writes a lowercase one ("Hexadecimal, Lowercase"), or null for other formats.
        /// </summary>
        internal static string GetRadixFormat(INumericValueFormatter valueFormatter)
        {
            switch (valueFormatter.DisplayFormat)
            {
                case NumericDisplayFormat.Binary:
                    return RadixBase.Binary + ", Lowercase";
                case NumericDisplayFormat.Octal:
                    return RadixBase.Octal + ", Lowercase";
                case NumericDisplayFormat.Decimal:
                    return RadixBase.Decimal + ", Lowercase";
                case NumericDisplayFormat.Hexadecimal:
                    return RadixBase.Hexadecimal + ", Lowercase";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets "LVSI:" for the SI display format, else "LV:".
        /// </summary>
        internal static string GetPrefix(INumericValueFormatter valueFormatter)
        {
            return valueFormatter.DisplayFormat == NumericDisplayFormat.SystemInternational
                ? ValueFormatterConverter.LVSystemInternationalFormatterPrefix : ValueFormatterConverter.LVFormatterPrefix;
        }

        /// <summary>
        /// Gets the .NET format of the digits, without sign or width.
        /// </summary>
        internal static string GetDigitsFormat(INumericValueFormatter valueFormatter)
        {
            int digits = Math.Max(valueFormatter.Digits, 0);
            bool significant = valueFormatter.DigitDisplayType == DigitDisplayType.SignificantDigits;
            switch (valueFormatter.DisplayFormat)
            {
                case NumericDisplayFormat.FloatingPoint:
                    return (valueFormatter.ShowThousandsSeparator ? "N" : "F") + digits.ToString(CultureInfo.InvariantCulture);
                case NumericDisplayFormat.Scientific:
                case NumericDisplayFormat.Exponential:
                    // n significant digits in scientific notation are n - 1 digits after the point.
                    int precision = significant ? Math.Max(digits - 1, 0) : digits;
                    return (valueFormatter.DisplayFormat == NumericDisplayFormat.Scientific ? "E" : "e") + precision.ToString(CultureInfo.InvariantCulture);
                default:
                    // Automatic and SI: "G6" or "0.000", the format suffix; only digits of precision can show separators.
                    string suffix = valueFormatter.GetFormatSuffix();
                    return !significant && valueFormatter.ShowThousandsSeparator ? "#," + suffix : suffix;
            }
        }

        /// <summary>
        /// Wraps <paramref name="format"/> in a composite format of the minimum field width, if any.
        /// </summary>
        internal static string WrapWidth(INumericValueFormatter valueFormatter, string format)
        {
            return valueFormatter.MinimumFieldWidth > 0
                ? "{0," + valueFormatter.MinimumFieldWidth.ToString(CultureInfo.InvariantCulture) + ":" + format + "}"
                : format;
        }
    }
}
