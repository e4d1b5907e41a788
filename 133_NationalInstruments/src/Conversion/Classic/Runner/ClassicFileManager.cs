using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Creates and caches <see cref="ClassicFile" />s.
    /// </summary>
    [Export(typeof(ClassicFileManager))]
    [Export(typeof(IResetState))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ClassicFileManager : IDisposable, IResetState
    {

        /// <summary>
        /// The composition host used to create files.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// List of <see cref="ClassicFileType" />s used by the <see cref="ClassicFileManager" />.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<ClassicFileType>> FileTypes { get; set; }

        /// <summary>
        /// Paths that differ only in letter case map to one cached file. The cache holds every
        /// created file, including in-memory files added through RegisterInMemoryFile.
        /// </summary>
        readonly Dictionary<LVPath, ClassicFile> _createdFiles = new Dictionary<LVPath, ClassicFile>(new LVPathComparer(StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// The cancellation token corresponding to the <see cref="ClassicFileManager"/>'s internal
        /// loading being cancelled. If <see cref="CancelLoading"/> has not been called,
        /// then file loading will continue to happen.
        /// </summary>
        public CancellationToken FileLoadingCancellation { get { return _fileLoadingCanceled.Token; } }

        /// <summary>
        /// Cancel file loading in the <see cref="ClassicFileManager"/>.
        /// </summary>
        public void CancelLoading()
        {
            // Only tokens taken from the current source observe this. ResetState swaps in a new
            // source, so a cancel issued before a reset does not carry into the next run.
            _fileLoadingCanceled.Cancel();
        }

        /// <summary>
        /// ResetState replaces this source, so a token read from FileLoadingCancellation before a
        /// reset is not cancelled by a later CancelLoading call.
        /// </summary>
        CancellationTokenSource _fileLoadingCanceled = new CancellationTokenSource();

        /// <summary>
        /// Loads the file at the given path.
        /// </summary>
        /// <param name="path">The path of the file to load.</param>
        /// <returns>The requested file.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="path" /> is <see langword="null" />.</exception>
        /// <exception cref="ArgumentException"><paramref name="path" /> isn't a rooted file path.</exception>
        public async Task<ClassicFile> LoadClassicFileAsync(LVPath path)
        {
            Verifier.VerifyArgumentIsNotNull(path, "path");
            // In-memory paths have no disk location, so they are exempt from the rooted-path
            // check.
            if (!(path is InMemoryFilePath) && !LVPathHelper.IsPathRooted(path))
            {
                throw new ArgumentException("Cannot load a file at a non-rooted path: " + path, "path");
            }

            ClassicFile file;
            // The file is cached before it is loaded, so every later request for the same path
            // gets the same instance. FileFound is raised only on this first creation.
            if (!_createdFiles.TryGetValue(path, out file))
            {
                _createdFiles[path] = file = CreateFile(path, Host);
                OnFileFound(file);
            }

            // Each file is loaded at most once. Any result other than Unknown (not yet loaded) skips this block
            // on later calls, and that includes ParseFailure. Files whose type is not loadable are
            // returned without being loaded.
            if (file.FileType.IsLoadable && file.LoadResult == LoadResult.Unknown)
            {
                try
                {
                    var settings = Host.GetSharedExportedValue<ConvertSettings>();
                    // The encoding must be set before LoadAsync so strings are decoded with it. It
                    // is the localized culture's ANSI code page when localizing, and the system
                    // default otherwise.
                    file.StringEncoding = settings.ShouldLocalize() ? Encoding.GetEncoding(settings.LocalizedCulture.TextInfo.ANSICodePage) : Encoding.Default;
                    await file.LoadAsync();
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Load failures are recorded on the file instead of being thrown. Callers
                    // always get a file back and must check LoadResult.
                    file.UnhandledLoadException = ex;
                    file.LoadResult = LoadResult.ParseFailure;
                    file.ErrorLog.LogMessage(ConversionMessageFactory.ErrorLoadingFile());
                    ConversionEventSource.Log.ExceptionLoadingFile(file.Path, ex);
                }
                // This is raised after both a successful and a failed load.
                OnFileLoadFinished(file);
            }

            return file;
        }

        ClassicFile CreateFile(LVPath path, ICompositionHost host)
        {
            // Header certainty lets the file's header decide its type, not only its extension.
            return FileHelper.DetermineClassicFileType(path, FileTypeCertainty.Header, host).CreateFile(host, path);
        }

        /// <summary>
        /// Tries to find a previously created file. Useful for performance on the main thread if the file is known to have been created.
        /// </summary>
        /// <param name="path">The path to find</param>
        /// <param name="file">The file if found in the cache</param>
        /// <returns>True if the file was found in the cache. Else false.</returns>
        public bool TryFindFile(LVPath path, out ClassicFile file)
        {
            // This only looks in the cache. It never creates or loads a file.
            return _createdFiles.TryGetValue(path, out file);
        }

        /// <summary>
        /// Registers an in-memory file under the given path.
        /// </summary>
        /// <param name="path">The LVPath of the file to register.</param>
        /// <param name="file"><see cref="ClassicFile" /> representing the source of the file data.</param>
        public void RegisterInMemoryFile(LVPath path, ClassicFile file)
        {
            // A path that is already cached is rejected, whether it came from a disk load or an
            // earlier registration.
            if (!_createdFiles.ContainsKey(path))
            {
                Verifier.VerifyArgumentIsNotNull(file, "file");
                // An in-memory file has nothing to load from disk. Marking it Success stops
                // LoadClassicFileAsync from trying to load it. Any result already set is kept.
                if (file.LoadResult == LoadResult.Unknown)
                {
                    file.LoadResult = LoadResult.Success;
                }
                _createdFiles.Add(path, file);
            }
            else
            {
                throw new ArgumentException("The file with the given path already exists.", "path");
            }
        }

        /// <summary>
        /// Creates an in memory file path with a name based on basePath 
        /// where the name does not conflict with any of the other loaded 
        /// in-memory files.
        /// </summary>
        /// <param name="basePath">The path to base the filename on.</param>
        /// <param name="originatingDirectory">The directory the file originates from.</param>
        /// <returns>The path you should be using to reference the given file.</returns>
        public InMemoryFilePath CreateUniqueInMemoryFilePath(string basePath, LVPath originatingDirectory)
        {
            string fileName = LongPath.GetFileNameWithoutExtension(basePath);
            string extension = LongPath.GetExtension(basePath);

            // The new name is checked against the extension-less names of every cached path, disk
            // files included. So "Foo.vi" is treated as taken when "Foo.ctl" is cached.
            string fileNameWithoutExtension = UniqueNameHelpers.CreateUniqueName(_createdFiles.Select(path => LongPath.GetFileNameWithoutExtension(path.Key.ToString())), fileName);
            return new InMemoryFilePath(fileNameWithoutExtension + extension, originatingDirectory);
        }

        /// <summary>
        /// Creates an in memory file path with a name based on basePath 
        /// where the name does not conflict with any of the other loaded 
        /// in-memory files.
        /// </summary>
        /// <param name="basePath">The path to base the filename on.</param>
        /// <returns>The path you should be using to reference the given file.</returns>
        public InMemoryFilePath CreateUniqueInMemoryFilePath(string basePath)
        {
            return CreateUniqueInMemoryFilePath(basePath, null);
        }

        /// <summary>
        /// An event that is triggered when a file is found by the file loader.
        /// </summary>
        public event EventHandler<ClassicFileEventArgs> FileFound;

        void OnFileFound(ClassicFile file)
        {
            ConversionEventSource.Log.FileFound(file.Path);
            if (FileFound != null)
            {
                try
                {
                    // A handler exception is swallowed, so the file still gets cached and loaded.
                    FileFound(this, new ClassicFileEventArgs(file));
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // A failing handler must not stop the file from being processed.
                }
            }
        }

        /// <summary>
        /// An event that is triggered when a file has been loaded completely.
        /// </summary>
        public event EventHandler<ClassicFileEventArgs> FileLoadFinished;

        void OnFileLoadFinished(ClassicFile file)
        {
            if (FileLoadFinished != null)
            {
                try
                {
                    FileLoadFinished(this, new ClassicFileEventArgs(file));
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // A handler failure is logged but does not change the file's LoadResult.
                    ConversionEventSource.Log.ExceptionLoadingFile(file.Path, ex);
                }
            }
        }

        #region Dispose
        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// There is no finalizer, so disposing is always true here in practice.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_fileLoadingCanceled != null)
                {
                    _fileLoadingCanceled.Dispose();
                    _fileLoadingCanceled = null;
                }
                _createdFiles.Clear();
            }
        }
        #endregion

        void IResetState.ResetState()
        {
            // Clearing the cache forces files to be created and loaded again on the next run.
            _createdFiles.Clear();
            _fileLoadingCanceled.Dispose();
            _fileLoadingCanceled = new CancellationTokenSource();
        }
    }
}
