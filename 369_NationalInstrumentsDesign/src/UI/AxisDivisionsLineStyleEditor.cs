using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Summary description for AxisDivisionsLineStyleEditor.
	/// </summary>
	internal class AxisDivisionsLineStyleEditor : LineStyleEditor
	{
		/// <summary>
		/// Draws the background of the LineStyle preview. 
		/// </summary>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromScaleDivisions(Instance));
        }

        /// <summary>
        /// Gets the Color of the line to be drawn.
        /// </summary>
        protected override Color LineColor
        {
            // Get the GridColor form the specified AxisDivisions instance
            get
            {
                Color lineColor = base.LineColor;
                // Falls back to the base line color when the instance cannot be resolved to an
                // AxisDivisions.
                AxisDivisions axisDivisions = DesignUtility.GetInstanceOfType(Instance, typeof(AxisDivisions)) as AxisDivisions;
                if(axisDivisions != null)
                {
                    lineColor = axisDivisions.GridColor;
                }
                return lineColor;
			}
        }
    }
}
