using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of signed 8-bit integral numbers.
    /// </summary>
    [CLSCompliant(false)]
    public class ColorScaleInt8 : ColorScale<sbyte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleInt8"/> class.
        /// </summary>
        public ColorScaleInt8()
        : base()
        {
        }
    }
}
