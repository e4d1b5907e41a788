/*
 * Converts a string to a Brush. A string starting with "#" is read as hex color pairs into a
 * SolidColorBrush, and any other string is matched against the public static properties of
 * Brushes. Deserializer<Brush> routes string conversions here.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters
{
    /// <summary>
    /// Converts string representations into <see cref="Brush"/> objects.
    /// </summary>
    [ExportMetadata("ConvertedType", typeof(Brush))]
    [Export(typeof(TypeConverter))]
    public class BrushConverter : Deserializer<Brush>
    {
        /// <summary>
        /// Converts a string to a Brush object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The CultureInfo</param>
        /// <param name="input">The input string to convert to a <see cref="Brush" />.</param>
        /// <returns>The Brush.</returns>
        protected override Brush StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            var xstring = input;
            if (xstring.StartsWith("#", StringComparison.Ordinal))
            {
                // Group 2 records each two-digit hex pair as its own capture, so "#80FF0000"
                // yields 80, FF, 00, 00.
                Regex colorExtractionRegex = new Regex("#(([0-9a-fA-F]{2}){3,4})");
                var match = colorExtractionRegex.Match(xstring);
                if (match.Success)
                {
                    var hexValues = new byte[match.Groups[2].Captures.Count];
                    SolidColorBrush brush = null;
                    for (int i = 0; i < match.Groups[2].Captures.Count; i++)
                    {
                        hexValues[i] = Byte.Parse(match.Groups[2].Captures[i].Value, NumberStyles.HexNumber, culture);
                    }
                    // Three pairs are red, green and blue with full opacity, so "#FF8000" gives
                    // A=255, R=255, G=128, B=0.
                    if (hexValues.Count() == 3)
                    {
                        brush = new SolidColorBrush(Color.FromArgb(255, hexValues[0], hexValues[1], hexValues[2]));
                    }
                    else if (hexValues.Count() == 4)
                    {
                        // With four pairs the first is alpha, so "#80FF0000" is red at alpha 128.
                        brush = new SolidColorBrush(Color.FromArgb(hexValues[0], hexValues[1], hexValues[2], hexValues[3]));
                    }
                    return brush;
                }
                // A "#" string with fewer than three hex pairs, such as "#FFF", returns null
                // instead of throwing.
                return null;
            }
            else
            {
                return (Brush)XamlHelpers.MatchPublicStaticProperty(typeof(Brushes), xstring);
            }
        }
    }
}
