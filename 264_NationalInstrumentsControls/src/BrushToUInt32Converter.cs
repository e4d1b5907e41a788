// Written new: declared nowhere in the tree; the plot helpers here (GetPlotColor), 273's and 320's control proxies and
// 309 name it NationalInstruments.Controls.BrushToUInt32Converter.
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converts between brushes and the runtime's colour numbers: 0x00RRGGBB for a colour, and
    /// <see cref="TransparentColor"/> for a transparent brush. An instance is the same conversion as a value converter
    /// (362's colour box view model keeps one).
    /// </summary>
    public class BrushToUInt32Converter : System.Windows.Data.IValueConverter
    {
        /// <summary>Converts a brush to its colour number (<see cref="ConvertBrushToUInt32"/>).</summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertBrushToUInt32(value as Brush);
        }

        /// <summary>Converts a colour number to its brush (<see cref="ConvertUInt32ToBrush"/>).</summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertUInt32ToBrush(System.Convert.ToUInt32(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The runtime's number for a transparent colour.</summary>
        public const uint TransparentColor = 0x01000000;

        /// <summary>
        /// Gets the colour number of a brush: a solid brush gives its colour (its alpha dropped), a missing or fully
        /// transparent one gives <see cref="TransparentColor"/>, and any other brush (gradients, images) black.
        /// </summary>
        public static uint ConvertBrushToUInt32(Brush brush)
        {
            if (brush == null)
            {
                return TransparentColor;
            }
            if (brush is SolidColorBrush solid)
            {
                var color = solid.Color;
                if (color.A == 0 || brush.Opacity == 0)
                {
                    return TransparentColor;
                }
                return ((uint)color.R << 16) | ((uint)color.G << 8) | color.B;
            }
            return 0;
        }

        /// <summary>
        /// Gets a frozen solid brush for a colour number; <see cref="TransparentColor"/> (or any number with bits
        /// above the colour set) gives a transparent brush.
        /// </summary>
        public static Brush ConvertUInt32ToBrush(uint color)
        {
            if ((color & 0xFF000000) != 0)
            {
                return Brushes.Transparent;
            }
            var brush = new SolidColorBrush(Color.FromRgb((byte)(color >> 16), (byte)(color >> 8), (byte)color));
            brush.Freeze();
            return brush;
        }
    }
}
