using System.ComponentModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Provides an abstraction layer to interface with SystemDocumentContents from a DFIR.
	/// </summary>
	public interface ISystemDocumentContentViewModel : IElementViewModel, IViewModel, IQueryService, INotifyPropertyChanged, IServiceAggregator, ISelectableItem, ISupportDropShadow, IProvideSystemDocumentContent
	{
		/// <summary>
		/// Gets whether or not this content can be deleted.
		/// </summary>
		bool CanDelete { get; }

		/// <summary>
		/// Gets whether or not this content can be moved.
		/// </summary>
		/// <returns>Whether or not this content can be moved.</returns>
		bool CanMove();

		/// <summary>
		/// Gets the envoy owner of the node or wire.
		/// </summary>
		/// <returns>The envoy owner of the node or wire.</returns>
		IFacade FindFacadeManager();

		/// <summary>
		/// Handles the user pushing the enter key when a node/wire is selected.
		/// </summary>
		void HandleEnterPressed();
		
		/// <summary>
		/// Gets whether or not this content can be renamed.
		/// </summary>
		/// <returns>Whether or not this content can be renamed.</returns>
		bool CanRename();

		/// <summary>
		/// Finds the deepest-level model content that is at the current mouse position.
		/// </summary>
		/// <returns>ISystemModelContent that has the cursor in its bounds, otherwise null.</returns>
		ISystemModelContent FindSystemModelContentAtCurrentMousePosition();

		/// <summary>
		/// Updates the lock count. The lock count is incremented when <paramref name="addLock"/> is true
		/// and decremented otherwise.
		/// </summary>
		/// <param name="addLock">Whether a lock is added or removed.</param>
		void UpdateLockCount(bool addLock);

		/// <summary>
		/// Gets a value indicating whether this document content is locked.
		/// </summary>
		bool IsLocked { get; }
	}
}
