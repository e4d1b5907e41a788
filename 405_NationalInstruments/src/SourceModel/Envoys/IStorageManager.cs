using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Stores and finds the files of a project: storage paths, streams, directories and revisions.
    /// </summary>
    public interface IStorageManager
    {
        /// <summary>Gets the composition host.</summary>
        ICompositionHost Host { get; }

        /// <summary>Gets the kind of storage this manager belongs to, or null.</summary>
        IStorageType StorageType { get; }

        /// <summary>Gets the manager that backs this one, or this one.</summary>
        IStorageManager BackingStorageManagerOrSelf { get; }

        /// <summary>Gets whether the user can browse the storage for files.</summary>
        bool SupportsFileBrowsing { get; }

        /// <summary>Checks a storage path.</summary>
        StoragePathValidationResult ValidateStoragePath(string storagePath);

        /// <summary>Checks the name of a file or folder.</summary>
        StoragePathValidationResult ValidateFileOrFolderName(string name);

        /// <summary>Makes a storage path full (absolute).</summary>
        string MakeFullStoragePath(string storagePath);

        /// <summary>Makes a full storage path relative to the storage's root.</summary>
        string CreateRelativeStoragePath(string fullStoragePath);

        /// <summary>Resolves a relative path against a full one.</summary>
        string ResolveLocation(string fullStoragePath, string relativePath);

        /// <summary>Gets the absolute path of a storage path relative to a root.</summary>
        string GetAbsolutePath(string storagePath, string relativePathRoot);

        /// <summary>Combines paths.</summary>
        string Combine(string path1, string path2);

        /// <summary>Gets the directory of a path.</summary>
        string GetDirectory(string path);

        /// <summary>Gets the file name of a path.</summary>
        string GetFileName(string storagePath);

        /// <summary>Gets whether a file exists.</summary>
        bool FileExists(string path);

        /// <summary>Gets whether a file exists, its name relative to a root.</summary>
        bool FileExists(string fileName, string relativePathRoot);

        /// <summary>Gets whether a directory exists.</summary>
        bool DirectoryExists(string path);

        /// <summary>Gets the files of a directory that match a pattern.</summary>
        IEnumerable<string> GetFiles(string path, string searchPattern);

        /// <summary>Creates a directory.</summary>
        void CreateDirectory(string path);

        /// <summary>Deletes a file.</summary>
        void DeleteFile(string path);

        /// <summary>Moves a file.</summary>
        void Move(string sourcePath, string destinationPath);

        /// <summary>Gets the time a file was last written.</summary>
        DateTimeSignature LastWriteTime(string path);

        /// <summary>Gets the revision of a file.</summary>
        RevisionToken GetRevisionToken(string path);

        /// <summary>Gets the revision of a file.</summary>
        Task<RevisionToken> GetRevisionTokenAsync(string path);

        /// <summary>Opens a file to read, reporting the stream or the error.</summary>
        void OpenReadStream(string path, OpenStreamComplete openComplete);

        /// <summary>Opens a file to read.</summary>
        Task<Stream> OpenReadStreamAsync(string path, AsyncTaskPriority priority, CancellationToken cancellationToken);

        /// <summary>Begins saving a file: the stream to write it to.</summary>
        Stream BeginSave(Element forWho, string path);

        /// <summary>Ends saving a file: the written stream is stored.</summary>
        void EndSave(Stream saveStream, PlatformDispatcher dispatcher);
    }
}
