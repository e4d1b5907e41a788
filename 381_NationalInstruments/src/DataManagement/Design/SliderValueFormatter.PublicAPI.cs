/*
 * Formats a double as a whole-number percentage in the current culture, ignoring the culture
 * argument. For example, 1.5 shows as 150 percent. The input must be a boxed double. Only one
 * direction is supported, because ConvertBack throws.
 */
using System;
using System.Windows.Data;

#pragma warning disable 1591

namespace NationalInstruments.DataManagement.Design
{
    public class SliderValueFormatter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((double)value).ToString("P0", System.Globalization.CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
