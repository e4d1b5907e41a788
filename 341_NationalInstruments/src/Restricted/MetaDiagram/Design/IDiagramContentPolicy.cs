using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// Policy for copying and moving diagram content.
    /// </summary>
    internal interface IDiagramContentPolicy
    {
        /// <summary>
        /// Determines whether the <see cref="ISystemDocumentContentViewModel"/> can be copied.
        /// </summary>
        /// <param name="viewModel"><see cref="ISystemDocumentContentViewModel"/> to check.</param>
        /// <returns>True if the <see cref="ISystemDocumentContentViewModel"/> can be copied.</returns>
        bool CanCopy(ISystemDocumentContentViewModel viewModel);

        /// <summary>
        /// Determines whether the <see cref="ISystemDocumentContentViewModel"/> can be moved.
        /// </summary>
        /// <param name="viewModel"><see cref="ISystemDocumentContentViewModel"/> to check.</param>
        /// <returns>True if the <see cref="ISystemDocumentContentViewModel"/> can be moved.</returns>
        bool CanMove(ISystemDocumentContentViewModel viewModel);
    }
}
