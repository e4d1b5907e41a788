using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Core.ValueConverters
{
    /// <summary>
    /// Convert true to collapsed, and false to visible (a Hidden flag to a visibility). Written new: the older
    /// generation's project tree (090) binds its items' visibility through it.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class InvertedBooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Visibility.Collapsed when the value is true, otherwise Visibility.Visible.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool? booleanValue = value as bool?;
            return booleanValue == true ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
