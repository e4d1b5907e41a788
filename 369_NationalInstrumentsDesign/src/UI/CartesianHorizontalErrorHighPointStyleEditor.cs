using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a designer type editor for modifying the appearance
    /// of the high horizontal error bar end caps of a <see cref="CartesianPlot"/>.
    /// </summary>
    internal class CartesianHorizontalErrorHighPointStyleEditor : PointStyleEditor
    {
        #region Protected Properties
        /// <summary>
        /// Gets the point color.
        /// </summary>
        /// <value>The color of the high horizontal erro bar end cap.</value>
        protected override System.Drawing.Color PointColor
        {
            get
            {
                var pointColor = base.PointColor;
                // Same mapping as the low cap: X error high color for XY plots, real error high
                // color for complex plots.
                if (DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) is CartesianPlot plot)
                {
                    if (plot is XYPlot)
                    {
                        pointColor = (plot as XYPlot).XErrorHighPointColor;
                    }
                    else if (plot is ComplexPlot)
                    {
                        pointColor = ((ComplexPlot)plot).RealErrorHighPointColor;
                    }

                }

                return pointColor;
            }
        }

        protected override void DrawBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
        {
            // Drawn on the owning graph's plot area color so the cap preview matches its real
            // background.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }
        #endregion
    }
}
