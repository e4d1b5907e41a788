/*
 * Swaps the system diagram z-order behavior into the standard designer layout behavior by
 * overriding the factory method that creates it.
 */
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class SystemDiagramDesignerLayoutBehavior : DesignerLayoutBehavior
    {
        protected override IDesignerZOrderBehavior CreateDesignerZOrderBehavior() => new SystemDiagramDesignerZOrderBehavior();
    }
}
