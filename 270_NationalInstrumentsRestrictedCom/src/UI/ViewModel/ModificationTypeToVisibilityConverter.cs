using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.VICompare.UI.ViewModel
{
    /// <summary>
    /// Checks the <see cref="ModificationType"/> and converts it to <see cref="Visibility"/> 
    /// by comparing it with a <see cref="ModificationType"/> parameter.
    /// </summary>
    public class ModificationTypeToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts the value to <see cref="Visibility"/> according to whether the given
        /// <see cref="ModificationType"/> equals the <see cref="ModificationType"/> parameter.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The <see cref="Visibility"/>.</param>
        /// <param name="parameter">The <see cref="ModificationType"/> to compare with.</param>
        /// <param name="culture">The culture information.</param>
        /// <returns>A <see cref="Visibility.Visible"/> or <see cref="Visibility.Collapsed"/> value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both casts unbox, so value and parameter must be ModificationType values. A
            // ConverterParameter written as plain text in XAML arrives as a string and throws.
            ModificationType current = (ModificationType)value;
            ModificationType param = (ModificationType)parameter;

            if (current == param)
            {
                return Visibility.Visible;
            }

            // Collapsed rather than Hidden, so a marker that is not shown takes no layout space.
            return Visibility.Collapsed;
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
