/*
 * Line style picker for axis divisions that paints on the plot area color found from the scale
 * divisions and draws lines in their grid color.
 */
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AxisDivisionsLineStyleEditor : LineStyleEditor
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
				
				// Keeps the base color when the instance yields no AxisDivisions.
				AxisDivisions divisions = DesignUtility.GetInstanceOfType(Instance, typeof(AxisDivisions)) as AxisDivisions;
                if ((divisions != null))
                    lineColor = divisions.GridColor;
				
				return lineColor;
			}
		}
	}
}
