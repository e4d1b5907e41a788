using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A data type for configuring gradient stops.
    /// </summary>
    [XmlType("Stop")]
    public class NineGridGradientStop
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NineGridGradientStop"/> class.
        /// </summary>
        public NineGridGradientStop()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NineGridGradientStop"/> class.
        /// </summary>
        /// <param name="stop">An SMGradientStop to gather the color and offset information from.</param>
        public NineGridGradientStop(SMGradientStop stop)
        {
            // The channels are written as eight hex digits in #AARRGGBB order, alpha first. For
            // example, opaque red gives "#FFFF0000". This is always the long form, never a short
            // one.
            Color = string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", 
                stop.Color.Alpha, stop.Color.Red, stop.Color.Green, stop.Color.Blue);
            // The offset is stored as a double and narrowed back to float in ToSMStop. Values are
            // copied as they are and are not clamped to 0 through 1.
            Offset = stop.Offset;
        }

        /// <summary>
        /// Gets or sets the string representation of the color.
        /// </summary>
        /// <remarks>
        /// Allowed value formats:
        /// #AARRGGBB if Alpha is not 255.
        /// #RRGGBB if Alpha is 255.
        /// #RGB if each nibble of two color channels can be repeated to fill the required 8 bits.
        /// #RRGGBBAA
        /// #RGBA if each nibble of two color channels can be repeated to fill the required 8 bits.
        /// { ... } -- injected color reference.
        /// { color-name }AA -- injected color with an alpha nibble appended.
        /// </remarks>
        [XmlAttribute("Color")]
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets the position of the gradient stop, from 0.0 to 1.0.
        /// </summary>
        [XmlAttribute("Offset")]
        public double Offset { get; set; }

        /// <summary>
        /// Converts an NineGridGradientStop to an SMGradientStop.
        /// </summary>
        /// <param name="colors">The colors for injection.</param>
        /// <returns>A new instance of an SMGradientStop with the stop's specified data.</returns>
        public SMGradientStop ToSMStop(IList<NineGridColor> colors)
        {
            // The colors list is used to resolve injected color references written in braces.
            // Parsing and any errors are handled by NineGridColor.ParseColor.
            return new SMGradientStop(NineGridColor.ParseColor(Color, colors), (float)Offset);
        }
    }
}
