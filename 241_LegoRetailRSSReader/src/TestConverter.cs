/*
 * Pass-through converter: Convert returns the bound value as a string, and ConvertBack returns the
 * value unchanged.
 */
using System;
using System.Windows.Data;
using System.Windows.Controls;
using System.ServiceModel.Syndication;

namespace Lego.Retail.RSSReader
{
    public class TestConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value passes through, but a value that is not a string throws
            // InvalidCastException.
            string result = (string)value;
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
