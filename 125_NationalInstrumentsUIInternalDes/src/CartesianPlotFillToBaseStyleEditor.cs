/*
 * Colors the fill-style previews to match the plot being edited. The fore color becomes the plot's
 * FillToBaseColor, and the back color becomes the PlotAreaColor of the graph that owns the plot.
 * Each color falls back to the FillStyleEditor base color when the instance, its owner or the
 * owner's IGraph interface cannot be found.
 */
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class CartesianPlotFillToBaseStyleEditor : FillStyleEditor
    {
        #region Constructor
        public CartesianPlotFillToBaseStyleEditor()
            : base()
        {
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Returns the plot's fill to base color.
        /// </summary>
        protected override Color ForeColor
        {
            get
            {
                Color fillToBaseColor = base.ForeColor;
                // This resolves the edited instance to a CartesianPlot; when it is null, the base
                // fore color is kept.
                CartesianPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
                {
                    fillToBaseColor = plot.FillToBaseColor;
                }
                return fillToBaseColor;
            }
        }

        /// <summary>
        /// Returns the plot area background color from the instance
        /// instead of the designer.
        /// </summary>
        protected override Color BackColor
        {
            get
            {
                Color backColor = base.BackColor;
                CartesianPlot plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                // Both the plot and its owner must be present. An owner that is not an IGraph also
                // leaves the base back color in place.
                if (plot != null && plot.Owner != null)
                {
                    IGraph graph = plot.Owner as IGraph;
                    if (graph != null)
                    {
                        backColor = graph.PlotAreaColor;
                    }
                }
                return backColor;
            }
        }
        #endregion
    }
}
