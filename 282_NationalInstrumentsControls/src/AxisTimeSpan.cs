using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of <see cref="TimeSpan"/>.
    /// </summary>
    public class AxisTimeSpan : Axis<TimeSpan>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisTimeSpan"/> class.
        /// </summary>
        public AxisTimeSpan()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisTimeSpan"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisTimeSpan(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
