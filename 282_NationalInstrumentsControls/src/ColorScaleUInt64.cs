using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of unsigned 64-bit integral numbers.
    /// </summary>
    [CLSCompliant(false)]
    public class ColorScaleUInt64 : ColorScale<UInt64>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleUInt64"/> class.
        /// </summary>
        public ColorScaleUInt64()
        : base()
        {
        }
    }
}
