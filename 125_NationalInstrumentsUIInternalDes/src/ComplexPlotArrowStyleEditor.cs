using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Previews arrow styles using the graph's plot area color and the plot's arrow color, so the
    /// swatch matches what the graph draws.
    /// </summary>
    internal class ComplexPlotArrowStyleEditor : ArrowStyleEditor
    {
        /// <inheritdoc/>
        protected override Color BackColor
        {
            get
            {
                Color color = base.BackColor;

                // If the edited instance belongs to a ComplexPlot, then use the owning graph's PlotArea color as the BackColor for preview
                ComplexPlot plot = DesignUtility.GetInstanceOfType(this.Instance, typeof(ComplexPlot)) as ComplexPlot;
                if (plot != null)
                {
                    // An unowned plot, or one whose owner is not an IGraph, keeps the base
                    // background.
                    IGraph graph = plot.Owner as IGraph;
                    if (graph != null)
                    {
                        color = graph.PlotAreaColor;
                    }
                }

                return color;
            }
        }

        /// <inheritdoc/>
        protected override Color ForeColor
        {
            get
            {
                Color color = base.ForeColor;
                // The instance is resolved as in BackColor, so the arrow color appears whenever
                // the instance resolves to a ComplexPlot.
                ComplexPlot plot = DesignUtility.GetInstanceOfType(this.Instance, typeof(ComplexPlot)) as ComplexPlot;
                if (plot != null)
                {
                    color = plot.ArrowColor;
                }

                return color;
            }
        }
    }
}
