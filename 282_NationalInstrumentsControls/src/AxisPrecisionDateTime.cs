using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of <see cref="PrecisionDateTime"/>.
    /// </summary>
    public class AxisPrecisionDateTime : Axis<PrecisionDateTime>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisPrecisionDateTime"/> class.
        /// </summary>
        public AxisPrecisionDateTime()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisPrecisionDateTime"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisPrecisionDateTime(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
