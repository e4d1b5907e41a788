/*
 * Keeps the fill-mode preview in step with the plot being edited. Each of the four color
 * properties resolves the edited instance to a CartesianPlot through
 * DesignUtility.GetInstanceOfType and returns that plot's matching color. When no CartesianPlot is
 * found, it returns the base editor's color instead. The properties are independent, so they can
 * be read in any order.
 */
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a designer type editor for the XYPlot FillMode.
    /// </summary>
    internal class CartesianPlotFillModeEditor : PlotFillModeEditor
    {
        #region Protected Properties

        protected override System.Drawing.Color FillToBaseColor
        {
            get
            {
                // Starting from the base color means a null or non-Cartesian instance still yields
                // a usable preview color.
                var fillToBaseColor = base.FillToBaseColor;
                if (DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) is CartesianPlot cartesianPlot)
                {
                    // The fill-to-base preview uses the plot's own FillToBaseColor.
                    fillToBaseColor = cartesianPlot.FillToBaseColor;
                }

                return fillToBaseColor;
            }
        }

        protected override System.Drawing.Color LineColor
        {
            get
            {
                var lineColor = base.LineColor;
                if (DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) is CartesianPlot cartesianPlot)
                {
                    // The preview line is drawn in the plot's LineColor.
                    lineColor = cartesianPlot.LineColor;
                }

                return lineColor;
            }
        }

        protected override System.Drawing.Color LineToBaseColor
        {
            get
            {
                var lineToBaseColor = base.LineToBaseColor;
                if (DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) is CartesianPlot cartesianPlot)
                {
                    // The line-to-base preview follows the plot's LineToBaseColor.
                    lineToBaseColor = cartesianPlot.LineToBaseColor;
                }

                return lineToBaseColor;
            }
        }

        protected override System.Drawing.Color PointColor
        {
            get
            {
                var pointColor = base.PointColor;
                if (DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) is CartesianPlot cartesianPlot)
                {
                    // Point markers in the preview take the plot's PointColor.
                    pointColor = cartesianPlot.PointColor;
                }

                return pointColor;
            }
        }
        #endregion Protected Properties
    }
}
