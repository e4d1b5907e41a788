/*
 * Turns a bound font size into top-only padding; converting back always throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Core.ValueConverters
{
    internal class FontSizeToPaddingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the value is null or not a boxed double.
            var fontSize = (double)value;
            // Top padding is 13.9% of the size, rounded up: size 12 gives 1.668, so 2.
            return new Thickness(0, Math.Ceiling(fontSize * .139), 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
