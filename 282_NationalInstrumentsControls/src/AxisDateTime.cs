using System;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of <see cref="DateTime"/>.
    /// </summary>
    public class AxisDateTime : Axis<DateTime>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisDateTime"/> class.
        /// </summary>
        public AxisDateTime()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisDateTime"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisDateTime(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
