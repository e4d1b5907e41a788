using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Search.Plugins.Plugins.Utility
{
    /// <summary>
    /// A data value converter for binding command controls on the popup window
    /// </summary>
    [ValueConversion(typeof(bool), typeof(SolidColorBrush))]
    public class BooleanToColorConverter : IValueConverter
    {
        /// <summary>
        /// Convert source data to target data for view data binding
        /// </summary>
        /// <param name="value">Source data</param>
        /// <param name="targetType">Target target</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture information</param>
        /// <returns>The target data</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is null or not a bool, so the source must always
            // be a non-null bool.
            bool isSelected = (bool)value;

            if (isSelected)
            {
                // A new brush is created on each call, so every conversion yields a separate,
                // unfrozen instance.
                return new SolidColorBrush(Colors.Purple);
            }
            else
            {
                // The unselected colour is a dark grey with equal red, green and blue components
                // of 51.
                return new SolidColorBrush(Color.FromRgb(51, 51, 51));
            }            
        }

        /// <summary>
        /// Convert data back
        /// </summary>
        /// <param name="value">Source data</param>
        /// <param name="targetType">Target target</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture information</param>
        /// <returns>The target data</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: bindings using this converter must not write back to the source.
            throw new NotSupportedException();
        }
    }
}
