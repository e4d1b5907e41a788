using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup;

namespace NationalInstruments.Restricted.Search.Plugins.Plugins.Utility
{
    /// <summary>
    /// A data value converter for binding command controls on the popup window
    /// </summary>
    [ValueConversion(typeof(CategoryStatus), typeof(Visibility))]
    public class CategoryStatusToVisibilityConverter : IValueConverter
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
            // Both the bound value and the converter parameter must be CategoryStatus values; any
            // other type makes the cast throw, and a null on either side always collapses the
            // element.
            if (parameter != null && value != null && (CategoryStatus)value == (CategoryStatus)parameter)
            {
                // Each status-specific element passes its own status as the parameter, so exactly
                // one matching element shows at a time.
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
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
