using System.Drawing;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>   Graph selection style editor. </summary>
    internal class GraphSelectionStyleEditor : SelectionStyleEditor
    {
        #region Protected

        /// <summary>   Gets the selection color. </summary>
        /// <value> The selection color. </value>
        protected override Color SelectionColor
        {
            get
            {
                // The base color is kept when the edited instance has no Graph.
                Color color = base.SelectionColor;
                Graph selectionGraph = DesignUtility.GetInstanceOfType(
                    Instance, typeof(Graph)) as Graph;
                if (selectionGraph != null)
                {
                    color = selectionGraph.SelectionColor;
                }
                return color;
            }
        }

        /// <summary>   Draws the background. </summary>
        /// <param name="graphics"> The graphics. </param>
        /// <param name="bounds"> The bounds. </param>
        protected override void DrawBackground( Graphics graphics, Rectangle bounds)
        {
            // The preview background uses the graph's plot-area color, so the selection style is
            // shown as it will look on the graph.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor(
                graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromControl(Instance));
        }
        #endregion
    }
}
