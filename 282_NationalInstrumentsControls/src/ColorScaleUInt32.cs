using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for color scales that label values of unsigned 32-bit integral numbers.
    /// </summary>
    [CLSCompliant(false)]
    public class ColorScaleUInt32 : ColorScale<uint>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScaleUInt32"/> class.
        /// </summary>
        public ColorScaleUInt32()
        : base()
        {
        }
    }
}
