using System.Drawing;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// This class is an intermediate-level structure which holds MarkerValue and MarkerColor for EnumRingAppearance.
    /// </summary>
    /// <remarks>
    /// //labview/.../ringtype.h#3 - class ColorPair
    /// </remarks>
    public class ColorPair
    {
        /// <summary>
        /// Gets or sets the marker value for Ring appearance or Enum appearance.
        /// </summary>
        public double MarkerValue
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the marker color for Ring appearance or Enum appearance.
        /// </summary>
        public Color MarkerColor
        {
            get; set;
        }
    }
}
