using System;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Writes a <see cref="NumericValueFormatterModel"/> as the formatter string a numeric's view reads through
    /// <see cref="Controls.Converters.ValueFormatterConverter"/>, for the numeric's data type.
    /// </summary>
    public static class NumericValueFormatterViewGenerator
    {
        /// <summary>
        /// Generates the view's formatter string.
        /// </summary>
        /// <param name="valueFormatterModel">The formatter model.</param>
        /// <param name="dataType">The data type of the numeric.</param>
        /// <param name="viewOnHtmlPanel">Whether the view is on an HTML panel.</param>
        /// <returns>The formatter string of the view.</returns>
        public static string Generate(NumericValueFormatterModel valueFormatterModel, ValriTor dataType, bool viewOnHtmlPanel)
        {
            // An HTML panel's runtime formats in the browser from the stored form, which keeps every setting.
            if (viewOnHtmlPanel)
            {
                return NumericValueFormatterModelGenerator.Generate(valueFormatterModel);
            }

            var radix = NumericValueFormatterModelGenerator.GetRadixFormat(valueFormatterModel);
            string digits = NumericValueFormatterModelGenerator.GetDigitsFormat(valueFormatterModel);
            // Only custom formats ("0.000") force a sign, through their positive;negative;zero sections.
            if (valueFormatterModel.AlwaysShowSign && (digits.StartsWith("0", StringComparison.Ordinal) || digits.StartsWith("#", StringComparison.Ordinal)))
            {
                digits = "+" + digits + ";-" + digits + ";" + digits;
            }

            string number = NumericValueFormatterModelGenerator.WrapWidth(valueFormatterModel, digits);
            if (dataType.IsAnyFixedPoint() || dataType.IsAnyComplexFixedPoint())
            {
                return LVFixedPointFormatter.GetFixedPointFormatString(dataType, number, radix);
            }

            // A radix shows integers only; other types show the radix format's digits as an automatic format.
            if (radix != null && dataType.IsInteger())
            {
                return radix;
            }

            return NumericValueFormatterModelGenerator.GetPrefix(valueFormatterModel) + number;
        }
    }
}
