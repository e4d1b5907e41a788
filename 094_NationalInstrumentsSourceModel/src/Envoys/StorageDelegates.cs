using System;
using System.Collections.Generic;
using System.IO;

// Written new: the storage callbacks and results that no part of the tree declares; their forms are
// the ones the storage managers (Storage/) call them with.
namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>Called when a save, commit or delete has finished.</summary>
	/// <param name="success">Whether it succeeded.</param>
	/// <param name="error">The exception that stopped it, if any.</param>
	public delegate void SaveComplete(bool success, Exception error);

	/// <summary>Called when a stream to read has been opened.</summary>
	/// <param name="stream">The stream, or null when it could not be opened.</param>
	/// <param name="error">The exception that stopped it, if any.</param>
	public delegate void OpenStreamComplete(Stream stream, Exception error);

	/// <summary>Called when the user has chosen where to store items (or cancelled: then null).</summary>
	/// <param name="files">The chosen files, or null when the prompt was cancelled.</param>
	/// <param name="error">The exception that stopped it, if any.</param>
	public delegate void PromptForStorageNameComplete(IEnumerable<FileStreamInfo> files, Exception error);

	/// <summary>The result of checking a storage path.</summary>
	public enum StoragePathValidationResult
	{
		/// <summary>The path may be used.</summary>
		NoError,
		/// <summary>The path is malformed.</summary>
		InvalidPath,
		/// <summary>The path is too long.</summary>
		PathTooLong,
		/// <summary>The path lies where items may not be stored.</summary>
		InvalidLocation
	}

	/// <summary>The forms in which a project may be saved.</summary>
	[Flags]
	public enum ProjectSaveFormat
	{
		/// <summary>Each item in its own file.</summary>
		IndividualFiles = 1,
		/// <summary>The whole project in one zip file.</summary>
		Zip = 2,
		/// <summary>Either form.</summary>
		Any = IndividualFiles | Zip
	}
}
