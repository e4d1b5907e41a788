using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides range information for axes that label values of unsigned 8-bit integers.
    /// </summary>
    public class AxisUInt8 : Axis<byte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisUInt8"/> class.
        /// </summary>
        public AxisUInt8()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisUInt8"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="orientation">The orientation.</param>
        public AxisUInt8(object label, Orientation orientation)
            : base(label, orientation)
        {
        }
    }
}
