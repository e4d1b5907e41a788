using System.Drawing;
using System.Drawing.Drawing2D;
namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides the argument class for a Gauge.
    /// </summary>
    public class GaugeStyleDrawArgs : RadialNumericPointerStyleDrawArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GaugeStyleDrawArgs"/> class.
        /// </summary>
        public GaugeStyleDrawArgs(Graphics graphics, Rectangle bounds)
            : base(graphics, bounds)
        {
        }
    }
}
