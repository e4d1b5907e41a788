using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Interface for an object that is a file system backed document editor.
	/// </summary>
	public interface IPersistableDocument
	{
		/// <summary>
		/// Gets the envoy.
		/// </summary>
		IReferencedFileProjectItem Envoy { get; }

		/// <summary>
		/// Gets the storage path.
		/// </summary>
		/// <remarks>
		/// The StoragePath is settable with actual protection because the methods called when
		/// setting this value may send events that would cause user interface elements to update.
		/// Setting the storage path before InitializeComponent completes will result in running
		/// code that may reference non-instantiated user interface elements.
		/// </remarks>
		string StoragePath { get; set; }

		/// <summary>
		/// Gets a value indicating whether this object is apparently requires saving.
		/// </summary>
		bool IsDirty { get; }

		/// <summary>
		/// Gets a value indicating whether this document is a persistent document.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Persistent", Justification = "TODO")]
		bool Persistent { get; }

		/// <summary>
		/// Gets a value indicating whether this document was newly imported, i.e. added
		/// to a project or workspace that has a different folder than the save location.
		/// The importing state gets cleared after saving.
		/// </summary>
		bool NewlyImported { get; }

		/// <summary>
		/// Gets a value indicating whether or not this document can be written to storage
		/// or if this is a read only document.
		/// </summary>
		bool CanWriteToStorage { get; }

		/// <summary>
		/// Writes the document to storage.
		/// </summary>
		/// <param name="dispatcher">Dispatcher on which to marshal callback to.</param>
		/// <param name="saveComplete">Delegate to call when complete.</param>
		/// <remarks>
		/// Attempt to write the document file to storage. Some documents may require a user
		/// credential in order to provide a valid serialized view. CanWriteToStorage provides
		/// some analysis to determine whether or not the document can be saved.
		/// </remarks>
		/// <exception cref="InvalidOperationException">
		/// An attempt to write to storage when the document is not persistent.
		/// </exception>
		void WriteToStorage(Dispatcher dispatcher, SaveComplete saveComplete);
	}
}
