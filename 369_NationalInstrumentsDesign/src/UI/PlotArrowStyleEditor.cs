using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Arrow style editor for complex plots.  Derives from ArrowStyleEditor.
    /// </summary>
    internal class PlotArrowStyleEditor : ArrowStyleEditor
    {
        /// <summary>
        /// Gets the BackColor for this object.  Overridden to display the graph's plot area color in the preview.
        /// </summary>
        protected override Color BackColor
        {
            get
            {
                // Keeps the base back color unless the instance resolves to a ComplexPlot owned by
                // an IGraph; a plot with no graph owner keeps the base color.
                Color result = base.BackColor;
                ComplexPlot complexPlot = DesignUtility.GetInstanceOfType(this.Instance, typeof(ComplexPlot)) as ComplexPlot;
                if (complexPlot != null)
                {
                    IGraph graph = complexPlot.Owner as IGraph;
                    if (graph != null)
                        result = graph.PlotAreaColor;
                }
                return result;
            }
        }

        /// <summary>
        /// Gets the ForeColor for this object.  Overridden to display the arrows's color in the preview.
        /// </summary>
        protected override Color ForeColor
        {
            get
            {
                Color result = base.ForeColor;
                // The instance is resolved as in BackColor, so the arrow color appears whenever
                // the instance resolves to a ComplexPlot.
                ComplexPlot complexPlot = DesignUtility.GetInstanceOfType(this.Instance, typeof(ComplexPlot)) as ComplexPlot;
                if (complexPlot != null)
                    result = complexPlot.ArrowColor;
                return result;
            }
        }
    }
}
