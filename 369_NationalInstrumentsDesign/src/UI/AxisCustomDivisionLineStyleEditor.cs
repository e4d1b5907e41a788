using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Line style editor which draws a swatch
	/// that matches the plot area of a graph.
	/// </summary>
	internal class AxisCustomDivisionLineStyleEditor : LineStyleEditor
	{
		/// <summary>
		/// Draw the background color of the line style editor.
		/// </summary>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			// Fills the swatch with the plot area colour of the graph that owns the custom
			// division, so the preview matches the graph.
			GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics,bounds,
				GraphicsUtility.GetGraphPlotAreaColorFromAxisCustomDivision(Instance));
		}

		/// <summary>
		/// Get the appropriate line color for the line style editor.
		/// Returns the grid color of the custom division when there is one.
		/// </summary>
		protected override Color LineColor
		{
			get
			{
				// Falls back to the base colour when the edited instance is not an
				// AxisCustomDivision.
				Color color = base.LineColor;

				AxisCustomDivision axisCustomDivision = DesignUtility.GetInstanceOfType(Instance ,
					typeof(AxisCustomDivision))
					as AxisCustomDivision;

				if (axisCustomDivision != null)
				{
					color = axisCustomDivision.GridColor;
				}

				return color;
			}
		}

	}
}
