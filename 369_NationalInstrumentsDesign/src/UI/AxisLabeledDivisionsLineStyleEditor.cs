/*
 * Line style editor for labeled axis divisions: the preview background uses the plot area color
 * found from the scale divisions, and the line is drawn in the divisions' GridColor.
 */
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
    internal class AxisLabeledDivisionsLineStyleEditor : LineStyleEditor
    {
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(
                graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromScaleDivisions(Instance));
        }

        protected override Color LineColor
        {
            get
            {
                Color viewColor = base.LineColor;
                AxisLabeledDivisions divisions = DesignUtility.GetInstanceOfType(Instance, 
                    typeof(AxisLabeledDivisions)) as AxisLabeledDivisions;
                // When the instance does not resolve to AxisLabeledDivisions, the base line color
                // is kept.
                if (divisions != null)
                {
                    viewColor = divisions.GridColor;
                }
                return viewColor;
            }
        }
    }
}
