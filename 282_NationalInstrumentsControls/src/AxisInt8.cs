using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of signed 8-bit integers.
    /// </summary>
    [CLSCompliant(false)]
    public class AxisInt8 : Axis<SByte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInt8"/> class.
        /// </summary>
        public AxisInt8()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInt8"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisInt8(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
