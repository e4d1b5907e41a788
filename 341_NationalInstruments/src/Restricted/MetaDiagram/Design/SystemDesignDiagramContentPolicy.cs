/*
 * Decides whether system design diagram content may be moved or copied. It is exported as a shared
 * IDiagramContentPolicy bound to the system design edit control keyword. Copying requires
 * everything moving requires, plus the hardware content service reporting the content as copyable.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    [Preserve(AllMembers = true)]
    [Export(typeof(IDiagramContentPolicy))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToKeyword("NI.SystemDesigner.SystemDesignEditControl")]
    internal class SystemDesignDiagramContentPolicy : IDiagramContentPolicy
    {
        public bool CanCopy(ISystemDocumentContentViewModel viewModel)
        {
            // A null view model fails CanMove first, so the hardware service is never queried for
            // it.
            return CanMove(viewModel) &&
                   viewModel.SystemDocumentContent.GetSystemHardwareContentService().Copyable;
        }

        public bool CanMove(ISystemDocumentContentViewModel viewModel)
        {
            // Both checks must pass. The && short-circuits, so a null view model returns false
            // before SystemModelContent is read.
            return CanMoveDocumentModelContent(viewModel)
                   && CanMoveSystemModelContent(viewModel.SystemModelContent);
        }

        private bool CanMoveDocumentModelContent(ISystemDocumentContentViewModel viewModel)
        {
            if (viewModel == null) return false;
            if (!viewModel.CanDelete) return false;
            if (!IsMovable(viewModel)) return false;
            return true;
        }

        private bool CanMoveSystemModelContent(ISystemModelContent content)
        {
            // With no system model content, nothing in the model can block the move.
            if (content == null) return true;
            if (IsImmovable(content)) return false;
            if (IsNonRootWithUnknownContent(content)) return false;
            return true;
        }

        private bool IsMovable(ISystemDocumentContentViewModel viewModel)
        {
            return viewModel.SystemDocumentContent.GetSystemHardwareContentService().Moveable;
        }

        private bool IsImmovable(ISystemModelContent content)
        {
            return content.CheckValueIsTrue(Symbols.Immovable);
        }

        private bool IsNonRootWithUnknownContent(ISystemModelContent content)
        {
            // Root content (no parent) passes even if unknown content lies in its hierarchy.
            // Example: a nested content with an unknown descendant returns true here, so CanMove
            // is false.
            return content.Parent != null
                && UnknownSystemModelContent.IsSelfAncestorOrDescendantUnknown(content);
        }
    }
}
