using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of signed 32-bit integers.
    /// </summary>
    public class AxisInt32 : Axis<Int32>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInt32"/> class.
        /// </summary>
        public AxisInt32()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInt32"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisInt32(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
