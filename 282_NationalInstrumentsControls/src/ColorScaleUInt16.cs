using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of unsigned 16-bit integral numbers.
    /// </summary>
    [CLSCompliant(false)]
    public class ColorScaleUInt16 : ColorScale<ushort>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleUInt16"/> class.
        /// </summary>
        public ColorScaleUInt16()
        : base()
        {
        }
    }
}
