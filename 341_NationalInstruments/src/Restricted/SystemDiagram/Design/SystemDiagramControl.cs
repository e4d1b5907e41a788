/*
 * A DiagramControl whose AllowChildHitTest property always returns true.
 */
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    public class SystemDiagramControl : DiagramControl
    {
        protected override bool AllowChildHitTest
        {
            get { return true; }
        }
    }
}
