using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of signed 16-bit integers.
    /// </summary>
    public class AxisInt16 : Axis<Int16>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInt16"/> class.
        /// </summary>
        public AxisInt16()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInt16"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisInt16(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
