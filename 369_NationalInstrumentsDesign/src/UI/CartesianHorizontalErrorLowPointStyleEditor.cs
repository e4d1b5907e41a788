using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a designer type editor for modifying the appearance
    /// of the low error bar end caps of a <see cref="CartesianPlot"/>.
    /// </summary>
    internal class CartesianHorizontalErrorLowPointStyleEditor : PointStyleEditor
    {
        #region Protected Properties
        /// <summary>
        /// Gets the point color.
        /// </summary>
        /// <value>The color of the low error bar end cap.</value>
        protected override System.Drawing.Color PointColor
        {
            get
            {
                var pointColor = base.PointColor;
                // Horizontal error caps map to X error colors on an XY plot and to real-part error
                // colors on a complex plot; other cartesian plots keep the base color.
                if (DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) is CartesianPlot plot)
                {
                    if (plot is XYPlot)
                    {
                        pointColor = (plot as XYPlot).XErrorLowPointColor;
                    }
                    else if (plot is ComplexPlot)
                    {
                        pointColor = ((ComplexPlot)plot).RealErrorLowPointColor;
                    }
                }

                return pointColor;
            }
        }

        protected override void DrawBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
        {
            // Background uses the plot area color of the graph reached from the edited object.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance));
        }
        #endregion
    }
}
