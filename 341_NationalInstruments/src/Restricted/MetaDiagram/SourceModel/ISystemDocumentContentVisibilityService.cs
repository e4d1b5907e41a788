using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.SourceModel
{
    /// <summary>
    /// Backing interface for SystemDocumentContentVisibilityService.
    /// </summary>
    internal interface ISystemDocumentContentVisibilityService
    {
        /// <summary>
        /// Handles a change of the show in diagram value of the given content.
        /// </summary>
        void HandleShowInDiagramSymbolValueChange(ISystemModelContent systemModelContent, ISystemDocumentContentManager contentManager);

        /// <summary>
        /// Adds the owner changed item to the pending action list.
        /// </summary>
        void HandleSystemDocumentContentOwnerChange(OwnerChange<ISystemModelContent, ISystemModelContent> change, ISystemDocumentContentManager contentManager, bool createdNewSystemDocumentContent);

        /// <summary>
        /// Determines if the given content should have a SystemDocumentContent created for it.
        /// </summary>
        /// <param name="systemModelContent">The content in question.</param>
        /// <returns>True if a SystemDocumentContent should be created, false otherwise.</returns>
        bool ShouldCreateAndAddSystemDocumentContent(ISystemModelContent systemModelContent);
    }
}
