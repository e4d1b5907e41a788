using System;
using System.Drawing;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Type editor for CartesianErrorHighPointStyles
    /// </summary>
    internal class CartesianHorizontalErrorHighPointStyleEditor : PointStyleEditor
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
                    // The horizontal high error point maps to X for an XYPlot and to the real part
                    // for a ComplexPlot.
                    if (cartesianPlot is XYPlot)
                    {
                        pointColor = ((XYPlot)cartesianPlot).XErrorHighPointColor;
                    }
                    else if (cartesianPlot is ComplexPlot)
                    {
                        pointColor = ((ComplexPlot)cartesianPlot).RealErrorHighPointColor;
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
