using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Reads the string form of a numeric's value formatter (<see cref="INumericModel.ValueFormatter"/>) into a
    /// <see cref="NumericValueFormatterModel"/>: the form <see cref="NumericValueFormatterModelGenerator"/> writes, and the
    /// radix and fixed-point formatter strings of <see cref="ValueFormatterConverter"/>.
    /// </summary>
    public static class NumericValueFormatterParser
    {
        /// <summary>
        /// Parses <paramref name="valueFormatter"/> into a new formatter model.
        /// </summary>
        /// <param name="valueFormatter">The string form, such as "LV:G6", "LVSI:{0,8:F2}" or "Hexadecimal, Lowercase".</param>
        /// <param name="valueFormatterModel">The formatter model read, or null when the string is not a numeric formatter.</param>
        /// <returns>True if the string was read.</returns>
        public static bool TryParse(string valueFormatter, out NumericValueFormatterModel valueFormatterModel)
        {
            valueFormatterModel = null;
            if (string.IsNullOrEmpty(valueFormatter))
            {
                return false;
            }

            var model = new NumericValueFormatterModel();
            bool parsed;
            if (valueFormatter.StartsWith(ValueFormatterConverter.LVFixedPointFormatterPrefix, StringComparison.Ordinal))
            {
                parsed = TryParseFixedPoint(valueFormatter.Substring(ValueFormatterConverter.LVFixedPointFormatterPrefix.Length), model);
            }
            else if (valueFormatter.StartsWith(ValueFormatterConverter.LVSystemInternationalFormatterPrefix, StringComparison.Ordinal))
            {
                model.DisplayFormat = NumericDisplayFormat.SystemInternational;
                parsed = TryParseNumber(valueFormatter.Substring(ValueFormatterConverter.LVSystemInternationalFormatterPrefix.Length), model);
            }
            else if (valueFormatter.StartsWith(ValueFormatterConverter.LVFormatterPrefix, StringComparison.Ordinal))
            {
                parsed = TryParseNumber(valueFormatter.Substring(ValueFormatterConverter.LVFormatterPrefix.Length), model);
            }
            else
            {
                parsed = TryParseRadix(valueFormatter, model);
            }

            if (parsed)
            {
                valueFormatterModel = model;
            }

            return parsed;
        }

        /// <summary>
        /// Reads "[U](FXP|CFXP)_left_right[&gt;&gt;radix]:format": the radix part, if any, gives a radix display format,
        /// else the format is read as a number format.
        /// </summary>
        private static bool TryParseFixedPoint(string text, NumericValueFormatterModel model)
        {
            int colon = text.IndexOf(':');
            if (colon < 0)
            {
                return false;
            }

            string type = text.Substring(0, colon);
            string format = text.Substring(colon + 1);
            int radixStart = type.IndexOf(">>", StringComparison.Ordinal);
            if (radixStart >= 0)
            {
                return TryParseRadix(type.Substring(radixStart + 2), model) && TryParseNumber(format, new NumericValueFormatterModel());
            }

            return TryParseNumber(format, model);
        }

        /// <summary>
        /// Reads a radix formatter's string, such as "Hexadecimal, Uppercase, ShowRadix", as that radix's display format.
        /// </summary>
        private static bool TryParseRadix(string text, NumericValueFormatterModel model)
        {
            var radixText = text.Split(',').First().Trim();
            RadixBase radixBase;
            if (!Enum.TryParse(radixText, false, out radixBase))
            {
                return false;
            }

            switch (radixBase)
            {
                case RadixBase.Binary:
                    model.DisplayFormat = NumericDisplayFormat.Binary;
                    return true;
                case RadixBase.Octal:
                    model.DisplayFormat = NumericDisplayFormat.Octal;
                    return true;
                case RadixBase.Decimal:
                    model.DisplayFormat = NumericDisplayFormat.Decimal;
                    return true;
                case RadixBase.Hexadecimal:
                    model.DisplayFormat = NumericDisplayFormat.Hexadecimal;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads a number format: an optional minimum width ("{0,8:...}"), an optional forced sign ("+", or the
        /// sections "+f;-f;f" of a view string), then the digits' format. The display format is set unless the prefix
        /// already gave one.
        /// </summary>
        private static bool TryParseNumber(string format, NumericValueFormatterModel model)
        {
            if (format.StartsWith("{0,", StringComparison.Ordinal) && format.EndsWith("}", StringComparison.Ordinal))
            {
                int colon = format.IndexOf(':');
                int width;
                if (colon < 0 || !int.TryParse(format.Substring(3, colon - 3), NumberStyles.None, CultureInfo.InvariantCulture, out width) || width <= 0)
                {
                    return false;
                }

                model.MinimumFieldWidth = width;
                format = format.Substring(colon + 1, format.Length - colon - 2);
            }

            if (format.StartsWith("+", StringComparison.Ordinal))
            {
                model.AlwaysShowSign = true;
                format = format.Split(';')[0].Substring(1);
            }

            if (format.Length == 0)
            {
                return false;
            }

            bool thousands = format.StartsWith("#,", StringComparison.Ordinal);
            string customDigits = thousands ? format.Substring(2) : format;
            if (customDigits == "0" || (customDigits.StartsWith("0.", StringComparison.Ordinal) && customDigits.Length > 2 && customDigits.Skip(2).All(c => c == '0')))
            {
                SetFormat(model, NumericDisplayFormat.Automatic, DigitDisplayType.DigitsOfPrecision, Math.Max(customDigits.Length - 2, 0));
                model.ShowThousandsSeparator = thousands;
                return true;
            }

            int digits = NumericValueFormatterModel.DefaultDigits;
            string digitsText = format.Substring(1);
            if (digitsText.Length > 0 && !int.TryParse(digitsText, NumberStyles.None, CultureInfo.InvariantCulture, out digits))
            {
                return false;
            }

            switch (format[0])
            {
                case 'G':
                    SetFormat(model, NumericDisplayFormat.Automatic, DigitDisplayType.SignificantDigits, digits);
                    return true;
                case 'F':
                    SetFormat(model, NumericDisplayFormat.FloatingPoint, DigitDisplayType.DigitsOfPrecision, digits);
                    return true;
                case 'N':
                    SetFormat(model, NumericDisplayFormat.FloatingPoint, DigitDisplayType.DigitsOfPrecision, digits);
                    model.ShowThousandsSeparator = true;
                    return true;
                case 'E':
                    SetFormat(model, NumericDisplayFormat.Scientific, DigitDisplayType.DigitsOfPrecision, digits);
                    return true;
                case 'e':
                    SetFormat(model, NumericDisplayFormat.Exponential, DigitDisplayType.DigitsOfPrecision, digits);
                    return true;
                default:
                    return false;
            }
        }

        private static void SetFormat(NumericValueFormatterModel model, NumericDisplayFormat displayFormat, DigitDisplayType digitDisplayType, int digits)
        {
            // A prefix that names the display format (LVSI:) keeps it; the digits' format gives it otherwise.
            if (model.DisplayFormat != NumericDisplayFormat.SystemInternational)
            {
                model.DisplayFormat = displayFormat;
            }

            model.DigitDisplayType = digitDisplayType;
            model.Digits = digits;
        }
    }
}
