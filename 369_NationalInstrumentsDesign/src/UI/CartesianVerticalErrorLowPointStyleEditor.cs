/*
 * Point style editor for the low error point of a Cartesian plot, drawing the preview over the
 * plot area color and in the plot's error-low point color.
 */
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
    internal class CartesianVerticalErrorLowPointStyleEditor : PointStyleEditor
    {
        protected override Color PointColor
        {
            get
            {
                Color viewColor = base.PointColor;
                CartesianPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
                {
                    // XYPlot supplies YErrorLowPointColor and ComplexPlot supplies
                    // ImaginaryErrorLowPointColor; any other CartesianPlot, or no plot, keeps the
                    // base color.
                    if (plot is XYPlot)
                        viewColor = ((XYPlot)plot).YErrorLowPointColor;
                    else if (plot is ComplexPlot)
                        viewColor = ((ComplexPlot)plot).ImaginaryErrorLowPointColor;
                }
                return viewColor;
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(
                graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }
    }
}
