/*
 * Feeds the fill-style editor the colors of the plot being edited. The fore color is the plot's
 * fill-to-base color, and the back color is the owning graph's plot-area color. Each falls back to
 * the base editor's color when no CartesianPlot is found, and the back color also falls back when
 * the plot has no owner or the owner is not an IGraph.
 */
using System.ComponentModel.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    class CartesianPlotFillToBaseStyleEditor: FillStyleEditor
    {
        protected override System.Drawing.Color ForeColor
        {
            get
            {
                var colorToUse = base.ForeColor;
                var plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null)
                {
                    colorToUse = plot.FillToBaseColor;
                }
                return colorToUse;
            }
        }

        protected override System.Drawing.Color BackColor
        {
            get
            {
                var colorToUse = base.BackColor;
                var plot = DesignUtility.GetInstanceOfType(Instance, typeof(CartesianPlot)) as CartesianPlot;
                if (plot != null && plot.Owner != null)
                {
                    var graph = plot.Owner as IGraph;
                    if (graph != null)
                    {
                        colorToUse = graph.PlotAreaColor;
                    }
                }
                return colorToUse;
            }
        }
    }
}
