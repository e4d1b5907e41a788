using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Point-style editor for vertical low error points, previewed in the plot's own color over the
    /// plot area color.
    /// </summary>
    internal class CartesianVerticalErrorLowPointStyleEditor : PointStyleEditor
    {
        /// <summary>
        /// Gets the PointColor to use when drawing the point styles in the list
        /// </summary>
        protected override Color PointColor
        {
            get
            {
                // The base color is kept when Instance yields no CartesianPlot or the plot is
                // neither XYPlot nor ComplexPlot.
                Color pointColor = base.PointColor;

                CartesianPlot cartesianPlot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (cartesianPlot != null)
                {
                    // The vertical low error point maps to Y for an XYPlot and to the imaginary
                    // part for a ComplexPlot.
                    if (cartesianPlot is XYPlot)
                    {
                        pointColor = ((XYPlot)cartesianPlot).YErrorLowPointColor;
                    }
                    else if (cartesianPlot is ComplexPlot)
                    {
                        pointColor = ((ComplexPlot)cartesianPlot).ImaginaryErrorLowPointColor;
                    }
                }

                return pointColor;
            }
        }

        /// <summary>
        /// Draw background region of combobox
        /// </summary>
        /// <param name="graphics">object to draw with</param>
        /// <param name="bounds">bounds for entire item (not just preview portion)</param>
        protected override void DrawBackground(System.Drawing.Graphics graphics, Rectangle bounds)
        {
            // Points are drawn over the graph's plot area color so the preview shows them against
            // the background they will appear on.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }
    }
}
