using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of unsigned 32-bit integers.
    /// </summary>
    [CLSCompliant(false)]
    public class AxisUInt32 : Axis<UInt32>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisUInt32"/> class.
        /// </summary>
        public AxisUInt32()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisUInt32"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisUInt32(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
