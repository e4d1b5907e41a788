/*
 * Fixed diagram settings for the system management edit control: graphical background shown, with
 * wire editing and decorations turned off. Exported as a shared IDiagramPolicy selected by its
 * binding keyword.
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
    [BindsToKeyword("NI.SystemDesigner.SystemManagementEditControl")]
    internal class SystemManagementDiagramPolicy : IDiagramPolicy
    {
        public bool ShowGraphicalBackground => true;
        public bool SupportsWireEditing => false;
        public bool SupportsDecorations => false;
    }
}
