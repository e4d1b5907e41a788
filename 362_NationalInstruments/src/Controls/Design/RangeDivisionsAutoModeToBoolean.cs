using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Value converter from <see cref="RangeDivisionsMode"/> to <see cref="Boolean"/>.
    /// </summary>
    public class RangeDivisionsAutoModeToBoolean : IValueConverter
    {
        /// <summary>
        /// Convert from a <see cref="RangeDivisionsMode"/> to <see cref="Boolean"/>.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The conversion parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {          
            // True only for the Auto mode; a null or non-RangeDivisionsMode value gives false.
            return ((value as RangeDivisionsMode) == RangeDivisionsMode.Auto);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The conversion parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a binding that writes back gets NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
