using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of double precision floating point numbers.
    /// </summary>
    public class AxisDouble : Axis<double>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisDouble"/> class.
        /// </summary>
        public AxisDouble()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisDouble"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisDouble(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
