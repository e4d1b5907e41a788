/*
 * Implements the project storage interface on the local file system. Each path a caller passes to
 * a file or directory operation, whether a pseudo path that starts with an application-directory
 * or resource-providers token or an ordinary one, first goes through ResolvePseudoPath. Relative
 * paths are joined to a root folder or to a file's directory, while CreateRelativeStoragePath
 * leaves full paths as they are. Revision tokens come from the last write time cut down to the
 * second, so an unchanged file always yields the same token. Saving takes two calls: BeginSave
 * hands out an in-memory SaveStream, and only EndSave writes its bytes to the file and disposes
 * it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Stores the files of a project in the file system; pseudo paths resolve below the application directory.
    /// </summary>
    public class FileStorageManager : IStorageManager
    {
        /// <summary>Gets or sets the composition host.</summary>
        public ICompositionHost Host { get; set; }

        /// <summary>Gets or sets the kind of storage this manager belongs to.</summary>
        public IStorageType StorageType { get; set; }

        /// <inheritdoc />
        public virtual IStorageManager BackingStorageManagerOrSelf => this;

        /// <inheritdoc />
        public virtual bool SupportsFileBrowsing => true;

        /// <summary>
        /// Resolves a pseudo path (one that starts with a token of <see cref="PseudoPathTokens"/>) to a local path;
        /// other paths stay as they are.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The local path.</returns>
        public static string ResolvePseudoPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            // The base directory loses its trailing separator because the remainder after a token
            // is appended unchanged, which avoids a doubled separator when that remainder carries
            // its own.
            var applicationDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(LongPath.DirectorySeparatorChar, '/');
            // Tokens match ordinally and case-sensitively, and only at the very start of the path.
            if (path.StartsWith(PseudoPathTokens.ApplicationDirectoryPseudoPath, StringComparison.Ordinal))
            {
                return applicationDirectory + path.Substring(PseudoPathTokens.ApplicationDirectoryPseudoPath.Length);
            }
            if (path.StartsWith(PseudoPathTokens.ResourceProvidersDirectoryPseudoPath, StringComparison.Ordinal))
            {
                // The remainder after the token is appended to the application directory joined
                // with the resource providers folder name.
                return LongPath.Combine(applicationDirectory, PseudoPathTokens.ResourceProvidersFolderName)
                    + path.Substring(PseudoPathTokens.ResourceProvidersDirectoryPseudoPath.Length);
            }
            // Paths without a token, relative ones included, are returned untouched.
            return path;
        }

        /// <summary>
        /// Gets the last write time of a local file as a signature, in UTC and to the second (the precision every file
        /// system keeps), or an empty signature when the file does not exist.
        /// </summary>
        /// <param name="path">The local path.</param>
        /// <returns>The signature.</returns>
        public static DateTimeSignature StandardizedLastWriteTime(string path)
        {
            if (!LongPathFile.Exists(path))
            {
                return DateTimeSignature.Empty;
            }
            var time = LongPathFile.GetLastWriteTimeUtc(path);
            // Subtracting the remainder drops the sub-second part: 12,345,678 ticks minus
            // (12,345,678 % 10,000,000) gives 10,000,000, exactly one second.
            return new DateTimeSignature(new DateTime(time.Ticks - (time.Ticks % TimeSpan.TicksPerSecond), DateTimeKind.Utc));
        }

        /// <summary>
        /// Gets whether a local file exists.
        /// </summary>
        /// <param name="path">The path, which may be a pseudo path.</param>
        /// <returns>Whether it exists.</returns>
        public static bool LocalFileExists(string path)
        {
            // Null or empty paths give false before any resolution or file system call.
            return !string.IsNullOrEmpty(path) && LongPathFile.Exists(ResolvePseudoPath(path));
        }

        /// <inheritdoc />
        public virtual StoragePathValidationResult ValidateStoragePath(string storagePath)
        {
            // The whole path is checked for invalid path characters, then its last segment for
            // invalid name characters, so a path that ends in a separator has an empty name and is
            // invalid.
            if (string.IsNullOrWhiteSpace(storagePath) || storagePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return StoragePathValidationResult.InvalidPath;
            }
            return ValidateFileOrFolderName(GetFileName(storagePath));
        }

        /// <inheritdoc />
        public virtual StoragePathValidationResult ValidateFileOrFolderName(string name)
        {
            return string.IsNullOrWhiteSpace(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                ? StoragePathValidationResult.InvalidPath
                : StoragePathValidationResult.NoError;
        }

        /// <inheritdoc />
        public virtual string MakeFullStoragePath(string storagePath)
        {
            // Null or empty passes through; any other path has its pseudo token resolved before it
            // is made full.
            return string.IsNullOrEmpty(storagePath) ? storagePath : LongPath.GetFullPath(ResolvePseudoPath(storagePath));
        }

        /// <inheritdoc />
        public virtual string CreateRelativeStoragePath(string fullStoragePath)
        {
            // This manager keeps full paths as storage paths, so the relative form equals the full
            // one.
            return fullStoragePath;
        }

        /// <inheritdoc />
        public virtual string ResolveLocation(string fullStoragePath, string relativePath)
        {
            // A rooted or empty relative path stands alone; otherwise it is joined to the file's
            // directory, so "C:\P\a.gvi" with "sub\b.gvi" gives "C:\P\sub\b.gvi", and GetFullPath
            // collapses any "..".
            if (string.IsNullOrEmpty(relativePath) || LongPath.IsPathRooted(relativePath))
            {
                return relativePath;
            }
            return LongPath.GetFullPath(LongPath.Combine(GetDirectory(fullStoragePath), relativePath));
        }

        /// <inheritdoc />
        public virtual string GetAbsolutePath(string storagePath, string relativePathRoot)
        {
            // Without a root, or for a rooted path, MakeFullStoragePath is used, which resolves
            // pseudo tokens; a relative path joined to a root is not checked for tokens.
            if (string.IsNullOrEmpty(relativePathRoot) || LongPath.IsPathRooted(storagePath))
            {
                return MakeFullStoragePath(storagePath);
            }
            return LongPath.GetFullPath(LongPath.Combine(relativePathRoot, storagePath));
        }

        /// <inheritdoc />
        public virtual string Combine(string path1, string path2)
        {
            return LongPath.Combine(path1, path2);
        }

        /// <inheritdoc />
        public virtual string GetDirectory(string path)
        {
            return LongPath.GetDirectoryName(path);
        }

        /// <inheritdoc />
        public virtual string GetFileName(string storagePath)
        {
            return LongPath.GetFileName(storagePath);
        }

        /// <inheritdoc />
        public virtual bool FileExists(string path)
        {
            return LocalFileExists(path);
        }

        /// <inheritdoc />
        public virtual bool FileExists(string fileName, string relativePathRoot)
        {
            // Going through the virtual GetAbsolutePath and FileExists lets overrides in derived
            // managers take effect.
            return FileExists(GetAbsolutePath(fileName, relativePathRoot));
        }

        /// <inheritdoc />
        public virtual bool DirectoryExists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(ResolvePseudoPath(path));
        }

        /// <inheritdoc />
        public virtual IEnumerable<string> GetFiles(string path, string searchPattern)
        {
            var directory = ResolvePseudoPath(path);
            // A missing directory yields an empty sequence instead of an exception.
            return Directory.Exists(directory) ? Directory.GetFiles(directory, searchPattern) : Enumerable.Empty<string>();
        }

        /// <inheritdoc />
        public virtual void CreateDirectory(string path)
        {
            Directory.CreateDirectory(ResolvePseudoPath(path));
        }

        /// <inheritdoc />
        public virtual void DeleteFile(string path)
        {
            LongPathFile.Delete(ResolvePseudoPath(path));
        }

        /// <inheritdoc />
        public virtual void Move(string sourcePath, string destinationPath)
        {
            LongPathFile.Move(ResolvePseudoPath(sourcePath), ResolvePseudoPath(destinationPath));
        }

        /// <inheritdoc />
        public virtual DateTimeSignature LastWriteTime(string path)
        {
            return StandardizedLastWriteTime(ResolvePseudoPath(path));
        }

        /// <inheritdoc />
        public virtual RevisionToken GetRevisionToken(string path)
        {
            var time = LastWriteTime(path);
            // A missing file gives an empty signature and so an invalid token; otherwise the token
            // is the truncated tick count in invariant digits.
            return time.IsEmpty ? RevisionToken.Invalid : new RevisionToken(time.DateTime.Ticks.ToString(CultureInfo.InvariantCulture));
        }

        /// <inheritdoc />
        public virtual Task<RevisionToken> GetRevisionTokenAsync(string path)
        {
            // The synchronous lookup runs on a thread pool thread.
            return Task.Run(() => GetRevisionToken(path));
        }

        /// <inheritdoc />
        public virtual void OpenReadStream(string path, OpenStreamComplete openComplete)
        {
            // The callback is called once with either a stream or one of the caught errors;
            // exceptions of other types escape and skip the callback.
            Stream stream = null;
            Exception error = null;
            try
            {
                stream = LongPathFile.OpenRead(ResolvePseudoPath(path));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                error = e;
            }
            openComplete(stream, error);
        }

        /// <inheritdoc />
        public virtual Task<Stream> OpenReadStreamAsync(string path, AsyncTaskPriority priority, CancellationToken cancellationToken)
        {
            // Errors here surface as a faulted task; the cancellation token only keeps the work
            // from starting.
            return Task.Run(() => (Stream)LongPathFile.OpenRead(ResolvePseudoPath(path)), cancellationToken);
        }

        /// <inheritdoc />
        public virtual Stream BeginSave(Element forWho, string path)
        {
            // Nothing touches the disk yet; the path is resolved now and kept on the stream.
            return new SaveStream(ResolvePseudoPath(path));
        }

        /// <inheritdoc />
        public virtual void EndSave(Stream saveStream, PlatformDispatcher dispatcher)
        {
            // A stream not made by BeginSave is only disposed, and no file is written.
            var stream = saveStream as SaveStream;
            if (stream != null)
            {
                var directory = LongPath.GetDirectoryName(stream.Path);
                if (!string.IsNullOrEmpty(directory))
                {
                    // The target folder is created first so that creating the file cannot fail on
                    // a missing directory.
                    Directory.CreateDirectory(directory);
                }
                // The file is created or overwritten, and WriteTo copies the whole buffer whatever
                // the stream's position.
                using (var file = LongPathFile.Create(stream.Path))
                {
                    stream.WriteTo(file);
                }
            }
            // Disposal happens on both paths, so the caller must not use the stream afterwards.
            saveStream.Dispose();
        }

        /// <summary>
        /// The stream a file is written to until the save ends: the file is replaced only then.
        /// </summary>
        private sealed class SaveStream : MemoryStream
        {
            /// <summary>
            /// Holds an already-resolved local path; the buffered bytes stay in memory until
            /// EndSave.
            /// </summary>
            public SaveStream(string path)
            {
                Path = path;
            }

            public string Path { get; }
        }
    }
}
