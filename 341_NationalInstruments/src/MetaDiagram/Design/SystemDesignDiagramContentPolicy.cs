using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Defines the behavior of the shell if its being run in design mode when used with the modeling experience
    /// </summary>
    [BindsToKeyword("NI.SystemDesigner.SystemDesignEditControl")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiagramContentPolicy))]
    [Foundation.Preserve(AllMembers = true)]
    internal sealed class SystemDesignDiagramContentPolicy : IDiagramContentPolicy
    {
        /// <summary>
        /// Returns true if the given view model is copyable.
        /// </summary>
        /// <param name="viewModel">The view model</param>
        /// <returns>True if the view model is copyable.</returns>
        public bool CanCopy(ISystemDocumentContentViewModel viewModel)
        {
            // Copying also requires moving to be allowed, so anything immovable can never be
            // copied.
            return CanMove(viewModel) &&
                   viewModel.SystemDocumentContent.GetSystemHardwareContentService().Copyable;
        }

        /// <summary>
        /// Returns true if the given view model can be dragged to another position on the canvas.
        /// </summary>
        /// <param name="viewModel">The view model</param>
        /// <returns>True if the view model can be moved.</returns>
        public bool CanMove(ISystemDocumentContentViewModel viewModel)
        {
            // Both the view model and its model content must permit the move.
            return CanMoveDocumentModelContent(viewModel) && CanMoveSystemModelContent(viewModel.SystemModelContent);
        }

        /// <summary>
        /// Returns true if the given view model can be resized.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>True if the given view model can be resized.</returns>
        public bool CanResize(ISystemDocumentContentViewModel viewModel)
        {
            // Resizing is allowed with no checks in design mode.
            return true;
        }

        #region Helpers

        private bool CanMoveDocumentModelContent(ISystemDocumentContentViewModel viewModel)
        {
            // A null view model, one that cannot be deleted, or one the hardware service marks as
            // not moveable all block the move.
            if (viewModel == null || !viewModel.CanDelete || !IsMovable(viewModel))
            {
                return false;
            }
            return true;
        }

        private bool CanMoveSystemModelContent(ISystemModelContent content)
        {
            if (content == null)
            {
                // Having no model content imposes no limit of its own, so the view-model checks
                // alone decide.
                return true;
            }
            // Content is blocked when it has the Immovable symbol set, or when it is non-root and
            // unknown content appears in its own ancestry or descendants.
            if (IsImmovable(content) || IsNonRootWithUnknownContent(content))
            {
                return false;
            }
            return true;
        }

        private bool IsMovable(ISystemDocumentContentViewModel viewModel)
        {
            return viewModel.SystemDocumentContent.GetSystemHardwareContentService().Moveable;
        }

        private bool IsImmovable(ISystemModelContent content)
        {
            return content.CheckValueIsTrue(SystemModel.Symbols.Immovable);
        }

        private bool IsNonRootWithUnknownContent(ISystemModelContent content)
        {
            // Root content is exempt even when its ancestry or descendants hold unknown content.
            return content.Parent != null && content.IsSelfAncestorOrDescendantUnknown();
        }
        #endregion Helpers
    }
}
