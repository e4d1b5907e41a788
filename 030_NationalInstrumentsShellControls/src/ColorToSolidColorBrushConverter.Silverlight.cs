using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Globalization;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Converts colors for the SheildControls.
    /// </summary>
    public class ColorToSolidColorBrushConverter : IValueConverter
    {
        /// <summary>
        /// Converts a color to a solid color brush.
        /// </summary>
        /// <param name="value">The color.</param>
        /// <param name="t">Not Used</param>
        /// <param name="param">Not Used</param>
        /// <param name="culture">Not Used</param>
        /// <returns>The SolidColorBrush.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public object Convert(object value, Type t, object param, CultureInfo culture)
        {
            // Only Color values are accepted; null or any other type makes this unboxing cast
            // throw.
            Color c = (Color)value;
            return new SolidColorBrush(c);
        }

        /// <summary>
        /// Converts a SolidColorBrush to a normal color.
        /// </summary>
        /// <param name="value">The SolidColorBrush.</param>
        /// <param name="t">Not Used.</param>
        /// <param name="param">Not Used</param>
        /// <param name="culture">Not Used</param>
        /// <returns>The color.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public object ConvertBack(object value, Type t, object param, CultureInfo culture)
        {
            // A null value or any brush other than SolidColorBrush, including gradients, converts
            // back to black rather than failing.
            SolidColorBrush scb = value as SolidColorBrush;
            if (scb != null)
            {
                return scb.Color;
            }
            else
            {
                return Colors.Black;
            }
        }
    }
}
