/*
 * A WPF value converter that turns a hue into a brush. Convert unboxes the value as a double and
 * builds an HSV with that hue and saturation and value both 1.0. It passes that HSV with 255 to
 * ColorExtensions.FromHSV and wraps the result in a SolidColorBrush. The type, parameter and
 * culture arguments are ignored.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.ShellControls
{
    /// <summary>HueToColorBrush</summary>
    public class HueToColorBrush : IValueConverter
    {
        /// <summary>HueToColorBrush</summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public object Convert(object value, Type type, object param, CultureInfo info)
        {
            // The unbox needs a boxed double; a bound int or string throws InvalidCastException.
            // The HSV constructor then range-checks the hue against 0 to 360.
            double hue = (double)value;
            return new SolidColorBrush(ColorExtensions.FromHSV(new HSV(hue, 1.0, 1.0), 255));
        }

        /// <summary>HueToColorBrush</summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        public object ConvertBack(object value, Type type, object param, CultureInfo info)
        {
            // Conversion back from a brush is not supported, so this converter only works in the
            // source-to-target direction.
            throw new NotSupportedException();
        }
    }
}
