/*
 * Maps a slider value to log10 and back with a power of 10, so 100 converts to 2 and 2 converts
 * back to 100. Both directions cast to double, so any other boxed type throws.
 */
using System;
using System.Windows.Data;

#pragma warning disable 1591

namespace NationalInstruments.DataManagement.Design
{
    public class SliderLogScaleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Math.Log10((double)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var newValue = (double)value;
            return Math.Pow(10, newValue);
        }
    }
}
