using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Base class for a meter instrument control proxy.
	/// </summary>
	[HiddenInClassHierarchy]
	public class MeterControlProxy : RadialNumericPointerProxy
	{
        /// <summary>
        /// Gets the default size of the control depending on 
        /// the new position and size of the box, used to maintain the appropriate proportions.
        /// </summary>
        /// <param name="expectedWidth">The expected width for the control.</param>
        /// <param name="expectedHeight">The expected height for the control.</param>
       protected override Size CalculateSizeForProportionalResizing(double expectedWidth, double expectedHeight)
        {
            // The height follows the width for a half-dial plus a fixed 30 units. For example, a
            // width of 200 gives a height of 130.
            return new Size(expectedWidth, (expectedWidth / 2d) + 30d);
        }
	}
}
