using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Compute the Number of Rounding Digits from an axis.
    /// </summary>
    public static class ConverterHelper
    {
        /// <summary>
        /// Compute the Number of Rounding Digits from an axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="precision">The precision.</param>
        /// <returns>Number of Rounding Digits</returns>
        public static int GetNumberOfRoundingDigits(object axis, int precision)
        {
            // Without an axis the given precision is used unchanged.
            if (axis == null)
            {
                return precision;
            }

            // Any non-null axis must be an Axis<double>, or the cast throws.
            var range = ((Axis<double>)axis).Range;
            var tmpR = range.Maximum - range.Minimum;
            var roundDigits = 0;
            // Only spans between 0 and 1 add digits: a span of 0.05 gives ceil(1.30) = 2, so
            // precision 3 becomes 5.
            if (tmpR < 1 && tmpR > 0)
            {
                roundDigits = (tmpR > 0) ? (int)Math.Ceiling(0 - Math.Log10(tmpR)) : 0;
            }
            // The result is never below precision, so a span of 1 or more gives precision alone.
            return Math.Max(roundDigits + precision, precision);
        }
    }

    /// <summary>
    /// Convert value to double with rounding, and converter back.
    /// </summary>
    public class ObjectToDoubleConverter : IValueConverter
    {
        /// <summary>
        /// Convert data
        /// </summary>
        /// <param name="value">Object value to be casted into double</param>
        /// <param name="targetType">target backing data type</param>
        /// <param name="parameter">CCS</param>
        /// <param name="culture">Parameter representing the CultureInfo</param>
        /// <returns>ConvertBack</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var tmp = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            
            try
            {
                // Math.Round throws ArgumentOutOfRangeException above 15 digits; the unrounded
                // value is returned then.
                return System.Math.Round(tmp, ConverterHelper.GetNumberOfRoundingDigits(parameter, 3));
            }
            catch (ArgumentOutOfRangeException)
            {
                return tmp;
            }
        }

        /// <summary>
        /// Convert back data into value
        /// </summary>
        /// <param name="value"> double value to be compared with </param>
        /// <param name="targetType">target data type</param>
        /// <param name="parameter">CCS</param>
        /// <param name="culture">Parameter representing the CultureInfo</param>
        /// <returns>Convert</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var tmp = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);

            try
            {
                // Rounds the same way as Convert, with the same fallback to the unrounded value.
                return System.Math.Round(tmp, ConverterHelper.GetNumberOfRoundingDigits(parameter, 3));
            }
            catch (ArgumentOutOfRangeException)
            {
                return tmp;
            }
        }
    }

    /// <summary>
    /// Convert value to double with rounding and its reciprocal.
    /// </summary>
    public class ObjectToDoubleReciprocalConverter : IValueConverter
    {
        /// <summary>
        /// Convert data
        /// </summary>
        /// <param name="value">Object value to be casted into double</param>
        /// <param name="targetType">target backing data type</param>
        /// <param name="parameter">parameter is unused here</param>
        /// <param name="culture">Parameter representing the CultureInfo</param>
        /// <returns>ConvertBack</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Double division does not throw, so a zero input is mapped to 0 here rather than
                // giving Infinity.
                var tmp = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                return tmp == 0 ? 0d : (1 / tmp);
            }
            catch (ArgumentOutOfRangeException)
            {
                return 0d;
            }
        }

        /// <summary>
        /// Convert back data into value
        /// </summary>
        /// <param name="value"> double value to be compared with </param>
        /// <param name="targetType">target data type</param>
        /// <param name="parameter">parameter is unused here</param>
        /// <param name="culture">Parameter representing the CultureInfo</param>
        /// <returns>Convert</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Taking the reciprocal again restores the value, e.g. 0.001 to 1000.
                var tmp = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                return tmp == 0 ? 0d : (1 / tmp);
            }
            catch (ArgumentOutOfRangeException)
            {
                return 0d;
            }
        }
    }
}
