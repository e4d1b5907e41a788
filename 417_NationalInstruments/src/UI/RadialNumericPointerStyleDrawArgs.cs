using System.Drawing;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides a class to facilitate drawing a slider.
    /// </summary>
    /// <remarks>
    /// Only applies to the radial numeric pointer.
    /// </remarks>
    public class RadialNumericPointerStyleDrawArgs : NumericPointerStyleDrawArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RadialNumericPointerStyleDrawArgs"/> class.
        /// </summary>
        public RadialNumericPointerStyleDrawArgs(Graphics graphics, Rectangle bounds)
            : base(graphics, bounds)
        {
        }
    }
}
