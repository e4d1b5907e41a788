using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.ShellControls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A converter used to compute a fully saturated color brush given a color.
    /// </summary>
    public class ColorToSaturatedColorBrushConverter : IValueConverter
    {
        /// <summary>Converts a Color value to a saturated SolidColorBrush.</summary>
        /// <returns>The brush for the color.</returns>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="type">The type of the binding target property.</param>
        /// <param name="param">The converter parameter to use.</param>
        /// <param name="info">The culture to use in the converter.</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public object Convert(object value, Type type, object param, CultureInfo info)
        {
            // The value must be a Color; anything else, including null, throws on this cast.
            Color c = (Color)value;
            // Only the hue of the input is kept.
            var hsv = HSV.FromRGB(c);
            double hue = hsv.Hue;

            // Saturation and value are both fixed at 1.0, so colors that differ only in saturation
            // or brightness give the same brush. For example, dark red and pale red both map to
            // the same pure red.
            return new SolidColorBrush(ColorExtensions.FromHSV(new HSV(hue, 1.0, 1.0), 255));
        }

        /// <summary>Converts a SolidColorBrush to a Color.</summary>
        /// <returns>The converter is not supported.</returns>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="type">The type to convert to.</param>
        /// <param name="param">The converter parameter to use.</param>
        /// <param name="info">The culture to use in the converter.</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        public object ConvertBack(object value, Type type, object param, CultureInfo info)
        {
            // One-way only. A binding that writes back through this converter throws.
            throw new NotSupportedException();
        }
    }
}
