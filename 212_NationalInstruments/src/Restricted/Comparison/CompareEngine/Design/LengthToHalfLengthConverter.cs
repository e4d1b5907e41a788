/*
 * One-way WPF converter that halves a double, so 120.0 becomes 60.0; any other value type raises
 * NotSupportedException, and ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Converter to convert the double length to half length.
    /// </summary>
    public class LengthToHalfLengthConverter : IValueConverter
    {
        /// <inheritDocs/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Exact type check: a boxed int or float is rejected, and a null value throws
            // NullReferenceException from GetType.
            if (value.GetType() != typeof(double))
            {
                throw new NotSupportedException("[Internal Error] The given value is not double format.");
            }
            return (double)value * 0.5;
        }

        /// <inheritDocs/>
        public object ConvertBack(object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException("[Internal Error] This converter cannot be used to convert value back.");
        }
    }
}
