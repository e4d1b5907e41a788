using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of <see cref="PrecisionTimeSpan"/>.
    /// </summary>
    public class AxisPrecisionTimeSpan : Axis<PrecisionTimeSpan>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisPrecisionTimeSpan"/> class.
        /// </summary>
        public AxisPrecisionTimeSpan()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisPrecisionTimeSpan"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisPrecisionTimeSpan(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
