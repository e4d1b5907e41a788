/*
 * Converts WPF Color values to and from text for the export registered under "SolidColor". Reading
 * accepts either a "#" hex string, matched with SolidColorBrushConverter.ColorRegex, or a name
 * looked up among the public static properties of Colors. Writing always emits "#AARRGGBB".
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization;

[ExportTypeConverter(typeof(Color), "SolidColor")]
public class ColorSerializer : TwoWaySerializer<Color>
{
    /// <summary>
    /// Converts a string to a type.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="culture">The culture.</param>
    /// <param name="input">The input.</param>
    /// <returns>The converted type.</returns>
    protected override Color StringToType(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
    {
        string str = input;

        if (str.StartsWith("#", StringComparison.Ordinal))
        {
            var m = SolidColorBrushConverter.ColorRegex.Match(str);
            Color color = new();
            // A "#" string that the regex rejects skips to the final return default.
            if (m.Success)
            {
                // Each capture of group 2 is one hex byte. Three bytes give an opaque color with
                // alpha 255, four are read alpha first, and any other count returns the
                // zero-initialized Color.
                byte[] buffer = new byte[m.Groups[2].Captures.Count];
                for (int i = 0; i < m.Groups[2].Captures.Count; i++)
                {
                    buffer[i] = byte.Parse(m.Groups[2].Captures[i].Value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                }

                if (buffer.Length == 3)
                {
                    color = Color.FromArgb(255, buffer[0], buffer[1], buffer[2]);
                }
                else if (buffer.Length == 4)
                {
                    color = Color.FromArgb(buffer[0], buffer[1], buffer[2], buffer[3]);
                }

                return color;
            }
        }
        else
        {
            return (Color)ReflectionHelpers.MatchPublicStaticProperty(typeof(Colors), str);
        }

        return default;
    }

    /// <summary>
    /// Converts a type to a string.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="culture">The culture.</param>
    /// <param name="input">The input.</param>
    protected override string TypeToString(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Color input)
    {
        // Alpha comes first to match the four-byte read order, so A=255, R=255, G=0, B=0 gives
        // "#FFFF0000".
        return string.Format(culture, "#{0}{1}{2}{3}", input.A.ToString("X2", culture), input.R.ToString("X2", culture), input.G.ToString("X2", culture), input.B.ToString("X2", culture));
    }
}
