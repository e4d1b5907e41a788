/*
 * Makes the designer z-order behavior use the system diagram's own z-order rules by overriding the
 * factory that creates them.
 */
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class SystemDiagramDesignerZOrderBehavior : DesignerZOrderBehavior
    {
        protected override IZOrderBehavior CreateZOrderBehavior() => new SystemDiagramZOrderBehavior();
    }
}
