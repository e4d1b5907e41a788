using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of signed 64-bit integers.
    /// </summary>
    public class AxisInt64 : Axis<Int64>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInt64"/> class.
        /// </summary>
        public AxisInt64()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInt64"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisInt64(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
