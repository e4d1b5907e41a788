using System;
using System.Reflection;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    ///  This class is a collection of color manipulation methods.
    /// </summary>
    public static class ColorHelpers
    {
        /// <summary>
        /// Gets the style the application's theme defines for controls of <paramref name="controlType"/> (keyed by the
        /// type), or null where the theme defines none; PlatformFramework's adorner popup panel takes its style from it.
        /// </summary>
        public static System.Windows.Style GetThemeStyle(Type controlType)
        {
            return System.Windows.Application.Current?.TryFindResource(controlType) as System.Windows.Style;
        }

        /// <summary>
        /// This method takes a Color and creates an int.
        /// </summary>
        /// <param name="color">Color to be converted to an Int32.</param>
        /// <returns>New converted int value for the color passed in.</returns>
        public static Int32 ColorToInt32(Color color)
        {
            // Packs as 0xAARRGGBB. For example A=255, R=1, G=2, B=3 gives 0xFF010203, which is
            // negative because alpha fills the sign bit.
            return color.A << 24 | color.R << 16 | color.G << 8 | color.B;
        }

        /// <summary>
        /// This method returns a solidcolorbrush given a color string
        /// </summary>
        /// <param name="color">Color string.</param>
        /// <returns>Color brush.</returns>
        public static SolidColorBrush ConvertStringToSolidColorBrush(string color)
        {
            // A null string throws here.
            if (color.StartsWith("#", StringComparison.OrdinalIgnoreCase))
            {
                return ConvertHexStringToSolidColorBrush(color);
            }
            SolidColorBrush brush;
            Type brushesType = typeof(Brushes);
            // Name lookup is case-sensitive reflection on the Brushes type; unknown names fall
            // back to a fixed colour and do not throw.
            if (brushesType.GetProperty(color) != null)
            {
                brush = (SolidColorBrush)brushesType.InvokeMember(color, BindingFlags.GetProperty, null, null, null);
            }
            else
            {
                brush = Brushes.LimeGreen;
            }
            return brush;
        }

        /// <summary>
        /// This method returns a solid color given a color hex string
        /// </summary>
        /// <param name="hexColor">Color Hex string.</param>
        /// <returns>SolidColorBrush of hex color.</returns>
        public static SolidColorBrush ConvertHexStringToSolidColorBrush(string hexColor)
        {
            // The leading '#' is removed only for 7 or 9 character inputs. Eight or six hex digits
            // without '#' are accepted as they are.
            if (hexColor.Length == 9 || hexColor.Length == 7)
            {
                if (hexColor[0] == '#')
                {
                    hexColor = hexColor.Substring(1, hexColor.Length - 1);
                }
            }
            SolidColorBrush brush;
            if (hexColor.Length == 8)
            {
                // Eight digits are read as AARRGGBB, so "#80FF0000" is half-transparent red.
                brush = new SolidColorBrush(Color.FromArgb(Convert.ToByte(hexColor.Substring(0, 2), 16),
                                 Convert.ToByte(hexColor.Substring(2, 2), 16),
                                 Convert.ToByte(hexColor.Substring(4, 2), 16),
                                 Convert.ToByte(hexColor.Substring(6, 2), 16)));
            }
            else if (hexColor.Length == 6)
            {
                // Six digits are read as RRGGBB with full opacity.
                brush = new SolidColorBrush(Color.FromArgb(255,
                                 Convert.ToByte(hexColor.Substring(0, 2), 16),
                                 Convert.ToByte(hexColor.Substring(2, 2), 16),
                                 Convert.ToByte(hexColor.Substring(4, 2), 16)));
            }
            else
            {
                // Any other length falls back to a fixed colour; invalid hex digits of a valid
                // length throw instead.
                brush = Brushes.LimeGreen;
            }
            return brush;
        }

        /// <summary>
        /// This method converts a color to its Hex html string
        /// </summary>
        /// <param name="color">Color to be converted to hex.</param>
        /// <returns>Hex string of the color.</returns>
        public static string ColorToWebHex(Color color)
        {
            // Color.ToString gives "#AARRGGBB"; dropping the first three characters removes '#'
            // and the alpha, so alpha is lost in the result.
            return "#" + color.ToString().Substring(3);
        }
    }
}
