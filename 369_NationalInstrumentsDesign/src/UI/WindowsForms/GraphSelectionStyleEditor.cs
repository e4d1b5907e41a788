/*
 * Selection style editor for graphs that previews styles in the graph's own selection color, drawn
 * over its plot-area color.
 */
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class GraphSelectionStyleEditor : SelectionStyleEditor
    {
        protected override Color SelectionColor
        {
            get
            {
                Color selectionColor = base.SelectionColor;
                // Looks up a Graph from the edited instance; when none is found, the base default
                // color is kept.
                Graph graph = DesignUtility.GetInstanceOfType(Instance, typeof(Graph)) as Graph;

                if (graph != null)
                {
                    selectionColor = graph.SelectionColor;
                }
                return selectionColor;
            }
        }

        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            // Painting the plot-area color behind each item shows the preview as it will look on
            // the graph.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds,
                GraphicsUtility.GetGraphPlotAreaColorFromControl(Instance));
        }

        public GraphSelectionStyleEditor()
            : base()
        {
        }
    }
}
