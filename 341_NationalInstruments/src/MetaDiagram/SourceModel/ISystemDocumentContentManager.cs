using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// Handles relationships between <see cref="ISystemModelContent"/> and <see cref="ISystemDocumentContent"/>
	/// </summary>
	public interface ISystemDocumentContentManager
	{
		/// <summary>
		/// Attempts to retrieve a list of document content mapped to the content.
		/// </summary>
		/// <param name="content">The system model content that we're looking for document models for.</param>
		/// <param name="documentModelContents">If found, an enumerable list of document content.</param>
		/// <returns>True if the map of <paramref name="content"/> can be found, false otherwise.</returns>
		bool TryGetSystemDocumentContent(ISystemModelContent content, out IEnumerable<ISystemDocumentContent> documentModelContents);

		/// <summary>
		/// Gets the system document content.
		/// </summary>
		IEnumerable<ISystemDocumentContent> CreateAndAddSystemDocumentContent(ISystemModelContent content);

		/// <summary>
		/// Remove the <paramref name="content"/> from the <paramref name="oldParent"/>.
		/// </summary>
		void RemoveSystemDocumentContent(ISystemModelContent content, IProcess oldParent);

		/// <summary>
		/// Moves the system document content from one owner to potentially another owner.
		/// </summary>
		/// <param name="content">The content that is moving</param>
		/// <param name="oldOwner">The original owner of the system document content.</param>
		/// <param name="newOwner">The new owner of the system document content.</param>
		void MoveSystemDocumentContent(ISystemModelContent content, IProcess oldOwner, IProcess newOwner);

		/// <summary>
		/// Manually adds a mapping between the system model content and the system document content.
		/// </summary>
		void AddMapping(ISystemModelContent content, ISystemDocumentContent systemDocumentContent);

		/// <summary>
		/// Gets or sets a value indicating whether or not to use stacked tree nodes should be used.
		/// </summary>
		bool UseStackedTreeNodes { get; set; }
	}
}
