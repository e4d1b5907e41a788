using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of unsigned 64-bit integers.
    /// </summary>
    [CLSCompliant(false)]
    public class AxisUInt64 : Axis<UInt64>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisUInt64"/> class.
        /// </summary>
        public AxisUInt64()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisUInt64"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisUInt64(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
