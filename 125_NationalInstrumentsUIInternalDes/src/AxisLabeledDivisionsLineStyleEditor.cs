/*
 * Line style picker for axis labeled divisions, painted on the plot area color found from the
 * scale divisions, with lines drawn in the divisions' grid color.
 */
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AxisLabeledDivisionsLineStyleEditor : LineStyleEditor
	{
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromScaleDivisions(Instance));
		}
		
		protected override Color LineColor
		{
			get
			{
				Color lineColor = base.LineColor;
				
				// A null lookup leaves the base line color in place.
				AxisLabeledDivisions divisions = DesignUtility.GetInstanceOfType(Instance, typeof(AxisLabeledDivisions)) as AxisLabeledDivisions;
                if ((divisions != null))
                    lineColor = divisions.GridColor;
				
				return lineColor;
			}
		}
	}
}
