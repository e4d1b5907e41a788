using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of unsigned 16-bit integers.
    /// </summary>
    [CLSCompliant(false)]
    public class AxisUInt16 : Axis<UInt16>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisUInt16"/> class.
        /// </summary>
        public AxisUInt16()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisUInt16"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisUInt16(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
