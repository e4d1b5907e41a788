/*
 * A value converter that maps a Visibility to a CornerRadius: Visible gives square corners, while
 * any other value, including Collapsed, Hidden, null or a non-Visibility object, gives radius 8 on
 * the two top corners and 0 on the bottom ones. Converting back always throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Converter which is used to convert the visibility of grid to corner radius
    /// </summary>
    public class VisibilityToCornerRadiusConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value is Visibility && (Visibility)value == Visibility.Visible
                ? (object)new CornerRadius(0)
                : new CornerRadius(8, 8, 0, 0);
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new InvalidOperationException("[Internal Error] Do not support convert back.");
        }
    }
}
