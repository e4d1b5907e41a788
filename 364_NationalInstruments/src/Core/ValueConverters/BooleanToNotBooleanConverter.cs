using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Core.ValueConverters
{
    /// <summary>
    /// Boolean to negated boolean converter.
    /// </summary>
    public class BooleanToNotBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Converts a boolean to its negation.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The negated value; true when the value is null or the target type is not boolean.</returns>
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Any target type other than bool gives true without looking at the value.
            if (targetType != typeof(bool))
            {
                return true;
            }
            if (value != null)
            {
                // A value that is neither null nor a bool throws InvalidCastException here.
                return !((bool)value);
            }

            // A null value maps to true, the same result as a false input.
            return true;
        }

        /// <summary>
        /// Converts a negated boolean back to a boolean.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The negated value; true when the value is null or the target type is not boolean.</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Negation is its own inverse, so converting back reuses Convert. This also carries
            // over the true result for null values and for non-bool targets.
            return Convert(value, targetType, parameter, culture);
        }
    }
}
