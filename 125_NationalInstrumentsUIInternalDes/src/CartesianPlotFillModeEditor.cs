using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Fill-mode editor that previews with the colors of the CartesianPlot behind Instance, falling
    /// back to the base colors when none is found.
    /// </summary>
    internal class CartesianPlotFillModeEditor : PlotFillModeEditor
    {
        #region Constructor
        public CartesianPlotFillModeEditor()
            : base()
        {
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Get the FillToBaseColor from the collection editor instance; if instance not available, use designFillToBaseColor instead
        /// </summary>
        protected override Color FillToBaseColor
        {
            get
            {
                // The base color is kept when Instance does not resolve to a CartesianPlot.
                Color fillToBaseColor = base.FillToBaseColor;
                CartesianPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
                {
                    fillToBaseColor = plot.FillToBaseColor;
                }
                return fillToBaseColor;
            }
        }

        /// <summary>
        /// Get the LineColor from the collection editor instance; if instance not available, use designLineColor instead
        /// </summary>
        protected override Color LineColor
        {
            get
            {
                // The base color is kept when Instance does not resolve to a CartesianPlot.
                Color lineColor = base.LineColor;
                CartesianPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
                {
                    lineColor = plot.LineColor;

                }
                return lineColor;
            }
        }

        /// <summary>
        ///  Get the LineToBaseColor from the collection editor instance; if instance not available, use designLineToBaseColor instead
        /// </summary>
        protected override Color LineToBaseColor
        {
            get
            {
                // The base color is kept when Instance does not resolve to a CartesianPlot.
                Color lineToBaseColor = base.LineToBaseColor;
                CartesianPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
                {
                    lineToBaseColor = plot.LineToBaseColor;
                }
                return lineToBaseColor;
            }
        }

        /// <summary>
        /// Get the PointColor from the collection editor instance; if instance not available, use designPointColor instead
        /// </summary>
        protected override Color PointColor
        {
            get
            {
                // The base color is kept when Instance does not resolve to a CartesianPlot.
                Color pointColor = base.PointColor;
                CartesianPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
                {
                    // PointColor is read through the Plot type, not CartesianPlot.
                    pointColor = (plot as Plot).PointColor;

                }
                return pointColor;
            }
        }
        #endregion
    }
}
