/*
 * Supplies the system diagram document editor's view model, which differs from its
 * DocumentEditControlViewModel base only by handing back a SystemDiagramDesignerLayoutBehavior
 * when the base asks for a designer layout behavior.
 */
using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated by a MEF import.")]
    public class SystemDiagramEditControlViewModel : DocumentEditControlViewModel
    {
        protected override IDesignerLayoutBehavior CreateDesignerLayoutBehavior()
        {
            // A new behavior instance is created on every call.
            return new SystemDiagramDesignerLayoutBehavior();
        }
    }
}
