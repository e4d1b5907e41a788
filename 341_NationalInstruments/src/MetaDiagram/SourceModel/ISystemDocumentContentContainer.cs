using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// Interface for containers that want to receive notifications about the addition or removal of content without having to add and remove an observer.
	/// </summary>
	public interface ISystemDocumentContentContainer
	{
		/// <summary>
		/// Adds the system document content.
		/// </summary>
		void AddSystemDocumentContent(ISystemDocumentContent content);
		/// <summary>
		/// Removes the system document content.
		/// </summary>
		void RemoveSystemDocumentContent(ISystemDocumentContent content);

		/// <summary>
		/// Removes the system document content with the specified <paramref name="content"/>.
		/// </summary>
		void RemoveSystemModelContent(ISystemModelContent content);

		/// <summary>
		/// Called when child process has been added.
		/// </summary>
		void OnChildProcessAdded(IProcess childProcess);

		/// <summary>
		/// Called when a system model content has been moved from one container to another.
		/// </summary>
		/// <param name="content">System document content object that was moved.</param>
		/// <param name="oldContainer">Old system document content container.</param>
		/// <param name="newContainer">New  system document content container.</param>
		void OnSystemModelContentMoved(ISystemDocumentContent content, ISystemDocumentContentContainer oldContainer, ISystemDocumentContentContainer newContainer);

		/// <summary>
		/// Finds a process that can adopt the specified child.
		/// </summary>
		bool FindProcessThatCanAdopt(IProcess childProcess, out IProcess appropriateParent);		
	}
}
