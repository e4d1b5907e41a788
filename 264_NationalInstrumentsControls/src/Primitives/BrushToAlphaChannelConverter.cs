// Written new: declared nowhere in the tree; LVColorBox asks it whether its brush is fully transparent (to draw the
// "none" line).
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Converts a brush to its alpha channel (0 for fully transparent, 255 for opaque), the brush's opacity included.
    /// </summary>
    public class BrushToAlphaChannelConverter : IValueConverter
    {
        /// <summary>
        /// Gets the alpha channel of a brush: a solid brush's colour alpha, a gradient's most opaque stop, 255 for any
        /// other brush; each scaled by the brush's opacity. A missing brush is transparent (0).
        /// </summary>
        public static byte GetAlphaChannelFromBrush(Brush brush)
        {
            if (brush == null)
            {
                return 0;
            }

            byte alpha;
            if (brush is SolidColorBrush solid)
            {
                alpha = solid.Color.A;
            }
            else if (brush is GradientBrush gradient)
            {
                alpha = gradient.GradientStops.Count == 0 ? (byte)0 : gradient.GradientStops.Max(stop => stop.Color.A);
            }
            else
            {
                alpha = byte.MaxValue;
            }

            return (byte)Math.Round(alpha * Math.Max(0.0, Math.Min(1.0, brush.Opacity)));
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetAlphaChannelFromBrush(value as Brush);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
