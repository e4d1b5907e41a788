using System;
using System.Globalization;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    // Written new: the clamping of typed numeric text that the selector editors' value converters (318, 362) fall back
    // on when the text does not convert to the value type.
    public static partial class NumericRangeHelpers
    {
        /// <summary>
        /// Clamps numeric text to the range of a numeric type.
        /// </summary>
        /// <param name="value">The text of a number.</param>
        /// <param name="type">The numeric type.</param>
        /// <returns>The value of the type nearest the number; the text itself when it is no number.</returns>
        public static object ClampToRange(string value, ValriTor type)
        {
            return ClampToRange(value, type, value);
        }

        /// <summary>
        /// Clamps numeric text to the range of a numeric type.
        /// </summary>
        /// <param name="value">The text of a number.</param>
        /// <param name="type">The numeric type.</param>
        /// <param name="valueIfNotNumeric">What is returned when the text is no number.</param>
        /// <returns>The value of the type nearest the number: a bound of the type's range for a number beyond it, else the
        /// number converted to the type.</returns>
        public static object ClampToRange(string value, ValriTor type, object valueIfNotNumeric)
        {
            double number;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number) || double.IsNaN(number))
            {
                return valueIfNotNumeric;
            }

            var range = GetMaximumRange(type, false);
            var minimum = range.GetMinimum();
            var maximum = range.GetMaximum();
            if (number <= Convert.ToDouble(minimum, CultureInfo.InvariantCulture))
            {
                return minimum;
            }
            if (number >= Convert.ToDouble(maximum, CultureInfo.InvariantCulture))
            {
                return maximum;
            }
            return Convert.ChangeType(number, range.DataType, CultureInfo.InvariantCulture);
        }
    }
}
