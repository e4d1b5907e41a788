/*
 * Content policy for the system management edit control, selected by its binding keyword. Copying
 * is never allowed. Moving is allowed only when the view model has system model content and that
 * content has no parent.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    [Preserve(AllMembers = true)]
    [Export(typeof(IDiagramContentPolicy))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("NI.SystemDesigner.SystemManagementEditControl")]
    internal class SystemManagementDiagramContentPolicy : IDiagramContentPolicy
    {
        public bool CanCopy(ISystemDocumentContentViewModel viewModel) => false;

        public bool CanMove(ISystemDocumentContentViewModel viewModel)
        {
            return viewModel.SystemModelContent != null &&
                  viewModel.SystemModelContent.Parent == null;
        }
    }
}
