using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Core.ValueConverters
{
    /// <summary>
    /// Convert false to collapsed, and true to visible.
    /// </summary>
    [ValueConversionAttribute(typeof(bool), typeof(Visibility))]
    public class BooleanToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Convert from boolean to Visibility. Format accepted by Silverlight binding syntax, like "{binding IsEnabled, Converter={StaticResource BooleanToVisibilityConverter}}".
        /// </summary>
        /// <param name="value">IsEnabled boolean value.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Visibility.Visible when the value is true, otherwise Visibility.Collapsed.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as cast yields null both for a null value and for any value that is not a bool,
            // so both fall through to Collapsed.
            bool? booleanValue = value as bool?;
            if (booleanValue != null)
            {
                bool isTrue = booleanValue.Value;
                return isTrue ? Visibility.Visible : Visibility.Collapsed;
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Never returns.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one way only; a two-way binding that writes back will throw here.
            throw new NotSupportedException();
        }
    }
}
