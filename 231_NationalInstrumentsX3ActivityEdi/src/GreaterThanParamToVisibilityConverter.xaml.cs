using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// GreaterThanParamToVisibilityConvert
    /// </summary>
    public class GreaterThanParamToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>Visibility Status</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than an int value with a string parameter collapses the element.
            if (value is int && parameter is string)
            {
                // A parameter string that is not an integer throws here instead of returning
                // Collapsed.
                int parameterInt = Int32.Parse((string)parameter, CultureInfo.InvariantCulture);
                // The comparison is strict, so a value equal to the parameter is collapsed.
                if ((int)value > parameterInt)
                {
                    return Visibility.Visible;
                }
            }
            return Visibility.Collapsed;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>throws not implemented exception</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only meant for one-way bindings.
            throw new NotImplementedException();
        }
    }
}
