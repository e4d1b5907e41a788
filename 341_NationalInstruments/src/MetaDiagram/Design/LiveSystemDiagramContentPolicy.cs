using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Defines the behavior of the shell while being run against a live target
    /// </summary>
    [BindsToKeyword("NI.SystemDesigner.SystemManagementEditControl")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiagramContentPolicy))]
    [Foundation.Preserve(AllMembers = true)]
    internal sealed class LiveSystemDiagramContentPolicy : IDiagramContentPolicy
    {
        /// <summary>
        /// Returns false. Content cannot be copied with a live target.
        /// </summary>
        /// <param name="viewModel">The view model</param>
        /// <returns>False</returns>
        public bool CanCopy(ISystemDocumentContentViewModel viewModel)
        {
            // Live mode allows no copy, move or resize for any view model, whatever it is,
            // including null.
            return false;
        }

        /// <summary>
        /// Returns false. Content cannot be moved with a live target.
        /// </summary>
        /// <param name="viewModel">The view model</param>
        /// <returns>False</returns>
        public bool CanMove(ISystemDocumentContentViewModel viewModel)
        {
            // This is constant, so drag handling never has to consult the content.
            return false;
        }

        /// <summary>
        /// Returns false. Content cannot be resized with a live target.
        /// </summary>
        /// <param name="viewModel">The view model</param>
        /// <returns>False</returns>
        public bool CanResize(ISystemDocumentContentViewModel viewModel)
        {
            // Resizing is blocked as well, unlike design mode, which always allows it.
            return false;
        }
    }
}
