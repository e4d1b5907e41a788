/*
 * Turns a slider value into a large step: log10 of the value divided by 20. For example, 1000
 * gives 3, which gives 0.15. It relies on SliderLogScaleConverter. Only one direction is
 * supported, because ConvertBack throws.
 */
using System;
using System.Text;
using System.Windows.Data;

#pragma warning disable 1591

namespace NationalInstruments.DataManagement.Design
{
    public class SliderLargeChangeValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var logValue = new SliderLogScaleConverter();
            var returnvalue = (double)logValue.Convert(value, null, null, null) / 20;

            return returnvalue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
