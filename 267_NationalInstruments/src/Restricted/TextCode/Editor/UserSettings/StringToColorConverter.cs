using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings
{
    /// <summary>
    /// Converts string to a color
    /// </summary>
    public class StringToColorConverter : IValueConverter
    {
        /// <summary>
        /// Writes ARGB as two hex digits per channel, for example opaque red becomes "#FFFF0000".
        /// </summary>
        private const string ColorStringFormat = "#{0:X2}{1:X2}{2:X2}{3:X2}";

        /// <summary>
        /// Convert from string to color.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetColorFromString((string)value);
        }

        /// <summary>
        /// Convert from color to string.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetStringFromColor((Color)value);
        }

        /// <summary>convert a string to a color</summary>
        public static Color GetColorFromString(string colorToConvert)
        {
            // Null, empty or unrecognized strings give transparent rather than an error.
            Color convertedColor = GetTransparentColor();
            if (!string.IsNullOrEmpty(colorToConvert))
            {
                try
                {
                    convertedColor = ConvertFromString(colorToConvert);
                }
                catch (NotSupportedException)
                {
                    // Unrecognized color strings fall back to transparent.
                }
                catch (FormatException)
                {
                    // Malformed color strings fall back to transparent.
                }
            }
            return convertedColor;
        }

        /// <summary>convert a color to a string</summary>
        public static string GetStringFromColor(Color color)
        {

            // Invariant culture keeps the hex output the same on every locale so it reads back
            // identically.
            return string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized(ColorStringFormat),
                      color.A, color.R, color.G, color.B);

        }

        /// <summary>Get a color that represents transparent.</summary>
        public static Color GetTransparentColor()
        {
            return Colors.Transparent;
        }


        /// <summary> Create a color from it's json string serialized value.</summary>
        public static Color ConvertFromString(string colorString)
        {
            // Accepts any format WPF ColorConverter parses, such as named colors or "#AARRGGBB".
            return (Color)ColorConverter.ConvertFromString(colorString);
        }
    }
}
