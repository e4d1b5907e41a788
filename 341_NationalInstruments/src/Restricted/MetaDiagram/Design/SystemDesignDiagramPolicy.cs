/*
 * Fixed diagram settings for the system design edit control: no graphical background, with wire
 * editing and decorations enabled. Exported as a shared IDiagramPolicy selected by its binding
 * keyword.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    [Preserve(AllMembers = true)]
    [Export(typeof(IDiagramPolicy))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("NI.SystemDesigner.SystemDesignEditControl")]
    internal class SystemDesignDiagramPolicy : IDiagramPolicy
    {
        public bool ShowGraphicalBackground => false;
        public bool SupportsWireEditing => true;
        public bool SupportsDecorations => true;
    }
}
