/*
 * Line style picker for axis custom divisions that paints on the graph's plot area color and draws
 * lines in the division's grid color.
 */
using System.Drawing;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class AxisCustomDivisionLineStyleEditor : LineStyleEditor
	{
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromAxisCustomDivision(Instance));
		}
		
		protected override Color LineColor
		{
			get
			{
				// Falls back to the base color when the edited instance yields no
				// AxisCustomDivision.
				Color lineColor = base.LineColor;
				
				AxisCustomDivision division = DesignUtility.GetInstanceOfType(Instance, typeof(AxisCustomDivision)) as AxisCustomDivision;
                if ((division != null))
                    lineColor = division.GridColor;

				return lineColor;
			}
		}
	}
}
