using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of single precision floating point numbers.
    /// </summary>
    public class AxisSingle : Axis<float>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisSingle"/> class.
        /// </summary>
        public AxisSingle()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisSingle"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisSingle(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
