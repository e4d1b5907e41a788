using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Helpers of storage paths ("scheme:path") and of the storage managers of envoys.
    /// </summary>
    public static class StorageManagerHelpers
    {
        /// <summary>
        /// Combines any number of path segments, each after the last, as the storage joins two.
        /// </summary>
        /// <param name="storageManager">The storage.</param>
        /// <param name="paths">The segments.</param>
        /// <returns>The path; an empty string for no segment.</returns>
        public static string Combine(this IStorageManager storageManager, params string[] paths)
        {
            var combined = string.Empty;
            foreach (var path in paths)
            {
                combined = string.IsNullOrEmpty(combined) ? path : storageManager.Combine(combined, path);
            }
            return combined;
        }

        /// <summary>
        /// Deletes a file of a storage; a file on the local disk goes to the recycle bin when asked (on Windows).
        /// </summary>
        /// <param name="storageManager">The storage.</param>
        /// <param name="path">The file.</param>
        /// <param name="recycleOption">Whether the file goes to the recycle bin.</param>
        public static void DeleteFile(this IStorageManager storageManager, string path, RecycleOption recycleOption)
        {
            if (recycleOption == RecycleOption.SendToRecycleBin && Environment.OSVersion.Platform == PlatformID.Win32NT
                && storageManager.BackingStorageManagerOrSelf is FileStorageManager && System.IO.File.Exists(path))
            {
                SendToRecycleBin(path);
                return;
            }
            storageManager.DeleteFile(path);
        }

        /// <summary>
        /// Gets the files of a storage's folder that match a pattern, and those of its subfolders when
        /// <paramref name="recursive"/> (on the local disk; another storage lists the folder's own).
        /// </summary>
        /// <param name="storageManager">The storage.</param>
        /// <param name="path">The folder.</param>
        /// <param name="searchPattern">The pattern.</param>
        /// <param name="recursive">Whether subfolders are searched.</param>
        /// <returns>The files' paths.</returns>
        public static System.Collections.Generic.IEnumerable<string> GetFiles(this IStorageManager storageManager, string path, string searchPattern, bool recursive)
        {
            if (recursive && storageManager.BackingStorageManagerOrSelf is FileStorageManager)
            {
                var directory = string.IsNullOrEmpty(path) ? path : FileStorageManager.ResolvePseudoPath(path);
                return !string.IsNullOrEmpty(directory) && System.IO.Directory.Exists(directory)
                    ? System.IO.Directory.GetFiles(directory, searchPattern, System.IO.SearchOption.AllDirectories)
                    : Enumerable.Empty<string>();
            }
            return storageManager.GetFiles(path, searchPattern);
        }

        /// <summary>
        /// Deletes a directory of a storage: one on the local disk goes to the recycle bin when asked (on Windows) or is
        /// deleted with its content when <paramref name="recursive"/>; in another storage its files are deleted.
        /// Nothing happens when it doesn't exist.
        /// </summary>
        /// <param name="storageManager">The storage.</param>
        /// <param name="path">The directory.</param>
        /// <param name="recursive">Whether its content goes with it (else it must be empty).</param>
        /// <param name="recycleOption">Whether it goes to the recycle bin.</param>
        public static void DeleteDirectory(this IStorageManager storageManager, string path, bool recursive, RecycleOption recycleOption)
        {
            if (!storageManager.DirectoryExists(path))
            {
                return;
            }
            if (storageManager.BackingStorageManagerOrSelf is FileStorageManager)
            {
                if (recycleOption == RecycleOption.SendToRecycleBin && Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(path, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                    return;
                }
                System.IO.Directory.Delete(path, recursive);
                return;
            }
            foreach (var file in storageManager.GetFiles(path, "*").ToList())
            {
                storageManager.DeleteFile(file, recycleOption);
            }
        }

        /// <summary>
        /// Resolves a linked file's location: its path relative to <paramref name="baseDirectory"/> when the file is
        /// found there (it moved with the project), else its full path.
        /// </summary>
        /// <param name="storageManager">The storage.</param>
        /// <param name="fullStoragePath">The full path stored for the file.</param>
        /// <param name="relativeStoragePath">The relative path stored for the file.</param>
        /// <param name="baseDirectory">The directory the relative path is relative to.</param>
        /// <returns>The location.</returns>
        public static string ResolveLocation(this IStorageManager storageManager, string fullStoragePath, string relativeStoragePath, string baseDirectory)
        {
            if (string.IsNullOrEmpty(relativeStoragePath) || string.IsNullOrEmpty(baseDirectory))
            {
                return fullStoragePath;
            }
            var relativeLocation = storageManager.GetAbsolutePath(relativeStoragePath, baseDirectory);
            return storageManager.FileExists(relativeLocation) || !storageManager.FileExists(fullStoragePath) ? relativeLocation : fullStoragePath;
        }

        private static void SendToRecycleBin(string path)
        {
            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(path, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
        }

        private const string SchemeSeparator = ":";

        /// <summary>
        /// Puts a scheme in front of a storage path.
        /// </summary>
        /// <param name="scheme">The scheme.</param>
        /// <param name="storagePath">The path.</param>
        /// <returns>The path with its scheme.</returns>
        public static string AddSchemeToStoragePath(string scheme, string storagePath)
        {
            return string.IsNullOrEmpty(scheme) ? storagePath : scheme + SchemeSeparator + storagePath;
        }

        /// <summary>
        /// Splits the scheme from a storage path. A one-letter "scheme" is a drive letter and stays in the path.
        /// </summary>
        /// <param name="storagePath">The path; left without its scheme.</param>
        /// <returns>The scheme, or null when the path has none.</returns>
        public static string SplitSchemeFromStoragePath(ref string storagePath)
        {
            if (string.IsNullOrEmpty(storagePath))
            {
                return null;
            }
            var index = storagePath.IndexOf(SchemeSeparator, StringComparison.Ordinal);
            if (index <= 1)
            {
                return null;
            }
            var scheme = storagePath.Substring(0, index);
            foreach (var c in scheme)
            {
                if (!char.IsLetterOrDigit(c) && c != '+' && c != '-' && c != '.')
                {
                    return null;
                }
            }
            storagePath = storagePath.Substring(index + SchemeSeparator.Length);
            return scheme;
        }

        /// <summary>
        /// Gets the storage manager of an envoy: the one that overrides its project's, or its project's.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The manager.</returns>
        public static IStorageManager GetStorageManager(this Envoy envoy)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));
            return envoy.GetOverridingStorageManager(envoy.Project.StorageManager);
        }

        /// <summary>
        /// Opens a file of a storage for reading at the priority a token carries.
        /// </summary>
        /// <param name="storageManager">The storage.</param>
        /// <param name="path">The file.</param>
        /// <param name="priority">The priority's token.</param>
        /// <param name="cancellationToken">Cancels the open.</param>
        /// <returns>The stream.</returns>
        public static System.Threading.Tasks.Task<System.IO.Stream> OpenReadStreamAsync(this IStorageManager storageManager, string path, AsyncTaskPriorityToken priority, System.Threading.CancellationToken cancellationToken)
        {
            return storageManager.OpenReadStreamAsync(path, priority.Priority, cancellationToken);
        }

        /// <summary>
        /// Gets the time a file was last written (see <see cref="IStorageManager.LastWriteTime"/>).
        /// </summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="path">The file's path.</param>
        /// <returns>The time.</returns>
        public static DateTimeSignature GetLastWriteTime(this IStorageManager storageManager, string path)
        {
            return storageManager.LastWriteTime(path);
        }

        /// <summary>
        /// Gets the full path of a storage path relative to a directory (see <see cref="IStorageManager.GetAbsolutePath"/>).
        /// </summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="storagePath">The relative path.</param>
        /// <param name="baseDirectory">The directory.</param>
        /// <returns>The full path.</returns>
        public static string MakeFullStoragePath(this IStorageManager storageManager, string storagePath, string baseDirectory)
        {
            return storageManager.GetAbsolutePath(storagePath, baseDirectory);
        }

        /// <summary>
        /// Makes a full path relative to a directory; a path on another root stays full.
        /// </summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="fullStoragePath">The full path.</param>
        /// <param name="baseDirectory">The directory.</param>
        /// <returns>The relative path.</returns>
        public static string CreateRelativeStoragePath(this IStorageManager storageManager, string fullStoragePath, string baseDirectory)
        {
            if (string.IsNullOrEmpty(baseDirectory) || string.IsNullOrEmpty(fullStoragePath))
            {
                return storageManager.CreateRelativeStoragePath(fullStoragePath);
            }
            var separator = System.IO.Path.DirectorySeparatorChar.ToString();
            var baseUri = new Uri(baseDirectory.EndsWith(separator, StringComparison.Ordinal) ? baseDirectory : baseDirectory + separator);
            var fullUri = new Uri(fullStoragePath);
            if (baseUri.Scheme != fullUri.Scheme || !string.Equals(System.IO.Path.GetPathRoot(baseDirectory), System.IO.Path.GetPathRoot(fullStoragePath), StringComparison.OrdinalIgnoreCase))
            {
                return fullStoragePath;
            }
            return Uri.UnescapeDataString(baseUri.MakeRelativeUri(fullUri).ToString()).Replace('/', System.IO.Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Opens a file for reading and hands the stream (or the error) to a callback on a dispatcher.
        /// </summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="path">The file's path.</param>
        /// <param name="priority">The priority of the read.</param>
        /// <param name="dispatcher">The dispatcher the callback runs on, or null to run it where the read completes.</param>
        /// <param name="openComplete">Called with the stream or the error.</param>
        public static void OpenReadStream(this IStorageManager storageManager, string path, AsyncTaskPriority priority, PlatformDispatcher dispatcher, OpenStreamComplete openComplete)
        {
            storageManager.OpenReadStreamAsync(path, priority, System.Threading.CancellationToken.None).ContinueWith(task =>
            {
                Action complete = () => openComplete(task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion ? task.Result : null, task.Exception?.GetBaseException());
                if (dispatcher == null || dispatcher == PlatformDispatcher.EmptyDispatcher)
                {
                    complete();
                }
                else
                {
                    dispatcher.BeginInvoke(priority, PlatformDispatcher.AsyncOperationAlwaysValid, complete, nameof(OpenReadStream));
                }
            }, System.Threading.Tasks.TaskScheduler.Default);
        }

        /// <summary>
        /// Ends a save and tells the callbacks whether it succeeded.
        /// </summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="saveStream">The stream begun by <see cref="IStorageManager.BeginSave"/>.</param>
        /// <param name="dispatcher">The dispatcher of the save.</param>
        /// <param name="saveStarted">Called when the save is written, or null.</param>
        /// <param name="saveComplete">Called with whether the save succeeded and the error, or null.</param>
        public static void EndSave(this IStorageManager storageManager, System.IO.Stream saveStream, PlatformDispatcher dispatcher, Action<bool, Exception> saveStarted, Action<bool, Exception> saveComplete)
        {
            try
            {
                storageManager.EndSave(saveStream, dispatcher);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                saveStarted?.Invoke(false, e);
                saveComplete?.Invoke(false, e);
                return;
            }
            saveStarted?.Invoke(true, null);
            saveComplete?.Invoke(true, null);
        }

        /// <summary>
        /// Gets whether a file is kept in an item folder: its file type requires one (<see cref="EnvoyExtensions.RequiresItemFolder(NationalInstruments.Composition.ICompositionHost, BindingKeyword)"/>),
        /// so the folder it stands in holds the item's companion files and goes with it (259/390's distribution build copies
        /// such a member's whole folder).
        /// </summary>
        /// <param name="storageManager">The storage manager of the file.</param>
        /// <param name="fileTypeManager">The file type manager that knows the file's type.</param>
        /// <param name="filePath">The path of the file.</param>
        /// <returns>Whether the file is kept in an item folder.</returns>
        public static bool IsItemFolderPath(this IStorageManager storageManager, IFileTypeManager fileTypeManager, string filePath)
        {
            return !string.IsNullOrEmpty(filePath) && fileTypeManager != null
                && storageManager.Host.RequiresItemFolder(fileTypeManager.GetModelDefinitionTypeForFile(filePath));
        }

        /// <summary>
        /// Gets whether a file kept in an item folder stands in a valid one: a folder named as the file without its extension.
        /// </summary>
        /// <param name="storageManager">The storage manager of the file.</param>
        /// <param name="fileTypeManager">The file type manager that knows the file's type.</param>
        /// <param name="filePath">The path of the file.</param>
        /// <returns>Whether the file's folder is its item folder.</returns>
        public static bool IsValidItemFolderFilePath(this IStorageManager storageManager, IFileTypeManager fileTypeManager, string filePath)
        {
            if (!storageManager.IsItemFolderPath(fileTypeManager, filePath))
            {
                return false;
            }
            var folderName = storageManager.GetFileName(storageManager.GetDirectory(filePath) ?? string.Empty);
            return string.Equals(folderName, System.IO.Path.GetFileNameWithoutExtension(filePath), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Deletes the file of an envoy from storage (the envoy itself is removed from its project by the caller).
        /// </summary>
        /// <param name="storageManager">The storage manager of the file.</param>
        /// <param name="envoy">The envoy whose file is deleted.</param>
        /// <param name="dispatcher">The dispatcher the completion is told on.</param>
        /// <param name="deleteComplete">Called with the error, or null when the file was deleted (or there was none).</param>
        public static void DeleteEnvoy(this IStorageManager storageManager, Envoy envoy, PlatformDispatcher dispatcher, Action<Exception> deleteComplete = null)
        {
            Exception error = null;
            var storagePath = envoy?.GetFilePath();
            if (!string.IsNullOrEmpty(storagePath))
            {
                try
                {
                    var fullPath = storageManager.MakeFullStoragePath(storagePath);
                    if (storageManager.FileExists(fullPath))
                    {
                        storageManager.DeleteFile(fullPath);
                    }
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    error = e;
                }
            }
            if (deleteComplete != null)
            {
                (dispatcher ?? PlatformDispatcher.EmptyDispatcher).Invoke(() => deleteComplete(error));
            }
        }

        /// <summary>
        /// Gets what the user may do in a folder of the storage: read it when it exists and can be listed, write it when a
        /// file can be made there (tried with a file that is deleted at once). A storage that is no file system gives read
        /// and write for a folder it has.
        /// </summary>
        /// <param name="storageManager">The storage manager.</param>
        /// <param name="directory">The folder.</param>
        /// <returns>The access the user has there; for a folder not made yet (a project's build cache before its first
        /// build), the access of the nearest folder above it that exists, where it can be made; none without one.</returns>
        public static System.IO.FileAccess ValidateStoragePermissions(this IStorageManager storageManager, string directory)
        {
            if (string.IsNullOrEmpty(directory))
            {
                return 0;
            }
            if (!storageManager.DirectoryExists(directory))
            {
                var parent = storageManager.GetDirectory(directory);
                return string.IsNullOrEmpty(parent) || parent == directory ? 0 : storageManager.ValidateStoragePermissions(parent);
            }
            if (!(storageManager.BackingStorageManagerOrSelf is FileStorageManager))
            {
                return System.IO.FileAccess.ReadWrite;
            }
            System.IO.FileAccess access = 0;
            try
            {
                System.IO.Directory.EnumerateFileSystemEntries(directory).Any();
                access |= System.IO.FileAccess.Read;
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is System.IO.IOException)
            {
            }
            var probe = System.IO.Path.Combine(directory, "~" + Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                using (System.IO.File.Create(probe, 1, System.IO.FileOptions.DeleteOnClose))
                {
                }
                access |= System.IO.FileAccess.Write;
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is System.IO.IOException)
            {
            }
            return access;
        }
    }
}
