/*
 * Designer for graph controls that adds four snap lines, one at each edge of the graph's plot
 * area, to the base snap lines. Other controls can then align to the plot area. A control that is
 * not an IGraph gets only the base snap lines.
 */
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class GraphDesigner : ControlBaseDesigner
    {
        public override IList SnapLines
        {
            get
            {
                // The list returned by the base designer is extended in place and returned.
                IList snapLines = base.SnapLines;
                IGraph graph = Control as IGraph;
                if (graph != null)
                {
                    Rectangle plotArea = graph.PlotAreaBounds;
                    snapLines.Add(new SnapLine(SnapLineType.Left, plotArea.Left));
                    snapLines.Add(new SnapLine(SnapLineType.Top, plotArea.Top));
                    snapLines.Add(new SnapLine(SnapLineType.Right, plotArea.Right));
                    snapLines.Add(new SnapLine(SnapLineType.Bottom, plotArea.Bottom));
                }
                return snapLines;
            }
        }
    }
}
