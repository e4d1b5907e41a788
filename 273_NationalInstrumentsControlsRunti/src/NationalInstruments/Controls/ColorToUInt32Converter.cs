// Written new: declared nowhere in the tree; the colour-scale proxy here names it beside 264's BrushToUInt32Converter,
// whose colour numbers it shares.
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Converts between colours and the runtime's colour numbers: 0x00RRGGBB for a colour, and
    /// <see cref="BrushToUInt32Converter.TransparentColor"/> for a transparent one.
    /// </summary>
    public static class ColorToUInt32Converter
    {
        /// <summary>Gets the colour number of a colour (its alpha dropped); a fully transparent colour gives the transparent number.</summary>
        public static uint ConvertColorToUInt32(Color color)
        {
            return color.A == 0 ? BrushToUInt32Converter.TransparentColor : ((uint)color.R << 16) | ((uint)color.G << 8) | color.B;
        }

        /// <summary>Gets the colour of a colour number; a number with bits above the colour set gives a transparent colour.</summary>
        public static Color ConvertUInt32ToColor(uint color)
        {
            return (color & 0xFF000000) != 0 ? Colors.Transparent : Color.FromRgb((byte)(color >> 16), (byte)(color >> 8), (byte)color);
        }
    }
}
