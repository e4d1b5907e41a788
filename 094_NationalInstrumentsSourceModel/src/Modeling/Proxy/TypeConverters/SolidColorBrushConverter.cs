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
   /// Converts string representations into SolidColorBrush objects.
   /// </summary>
   [ExportMetadata("ConvertedType", typeof(SolidColorBrush))]
   [Export(typeof(TypeConverter))]
   public class SolidColorBrushConverter : TwoWaySerializer<SolidColorBrush>
   {
       /// <summary>
        /// Converts a SolidColorBrush object to a serializable string.
       /// </summary>
       /// <param name="context">The context.</param>
       /// <param name="culture">The CultureInfo</param>
        /// <param name="input">The value to convert.</param>
        /// <returns>The string representation of the brush color.</returns>
      protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, SolidColorBrush input)
       {
            // Color.ToString gives the #AARRGGBB form, which StringToType reads back as four
            // bytes.
            return input.Color.ToString();
       }

       /// <summary>
       /// Converts a string to a <see cref="SolidColorBrush" />.
       /// </summary>
       /// <param name="context">The context.</param>
       /// <param name="culture">The CultureInfo</param>
       /// <param name="input">The input string to convert to a <see cref="SolidColorBrush" />.</param>
       /// <returns>The SolidColorBrush.</returns>
       protected override SolidColorBrush StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
       {
            // The match is not anchored, so the first "#" followed by hex inside a longer string
            // is used. Longer hex runs are cut at 8 digits by the greedy {3,4}.
            var match = _colorRegex.Match(input);
            if (match.Success)
            {
                // Each capture is one two-digit byte. With 3 bytes the order is RGB, with 4 it is
                // ARGB, for example "#80FF0000" gives half-opaque red.
                int captureCount = match.Groups[2].Captures.Count;
                var byteHexValues = new byte[captureCount];
                SolidColorBrush brush = null;
                for (int i = 0; i < captureCount; i++)
                {
                    byteHexValues[i] = Byte.Parse(match.Groups[2].Captures[i].Value, NumberStyles.HexNumber, culture);
                }
                if (captureCount == 3)
                {
                    // A six-digit color is made fully opaque.
                    brush = new SolidColorBrush(Color.FromArgb(255, byteHexValues[0], byteHexValues[1], byteHexValues[2]));
                }
                else if (captureCount == 4)
                {
                    brush = new SolidColorBrush(Color.FromArgb(byteHexValues[0], byteHexValues[1], byteHexValues[2], byteHexValues[3]));
                }
                return brush;
            }
            // Input with no match gives null, not an exception.
            return null;
          }

        /// <summary>
        /// A regular expression for extracting the color from a string.
        /// </summary>
        private static Regex _colorRegex = new Regex("#(([0-9a-fA-F]{2}){3,4})");
    }
}
