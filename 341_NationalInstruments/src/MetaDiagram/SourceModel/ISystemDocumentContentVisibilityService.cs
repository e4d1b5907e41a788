using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// Defines methods for handling the visibility of a SystemDocumentContent.
	/// </summary>
	internal interface ISystemDocumentContentVisibilityService
	{
		/// <summary>
		/// Handles a show in diagram symbol value change for the specified content.
		/// </summary>
		/// <param name="systemModelContent">The system model content whose show in diagram value has changed.</param>
		/// <param name="contentManager">Manager of system document content.</param>
		void HandleShowInDiagramSymbolValueChange(
			ISystemModelContent systemModelContent,
			ISystemDocumentContentManager contentManager);

		/// <summary>
		/// When there is an ownership change involving the non-displayed content (like button or HMI panel in front panel) it needs owner mapping to update.
		/// This process as part of the mapping update can be handled.
		/// </summary>
		/// <param name="change">Owner change data.</param>
		/// <param name="contentManager">Manager of system document content.</param>
		/// <param name="createdNewSystemDocumentContent">
		/// True if a new content was created during updating the content mapping.
		/// False if it was not required to create a new corresponding content.
		/// </param>
		void HandleSystemDocumentContentOwnerChange(
			OwnerChange<ISystemModelContent, ISystemModelContent> change,
			ISystemDocumentContentManager contentManager,
			bool createdNewSystemDocumentContent);
		
		/// <summary>
		/// Returns true if we should create and instance of the system document content.  Returns false otherwise.
		/// </summary>
		bool ShouldCreateAndAddSystemDocumentContent(ISystemModelContent systemModelContent);
	}
}
