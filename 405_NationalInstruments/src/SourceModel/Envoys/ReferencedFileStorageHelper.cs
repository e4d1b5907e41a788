using System;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The base of the storage helpers that keep an envoy's file as data of their own kind (written new from its derived
    /// helpers): the helper opens the file's storage, reads the data from the stream (<see cref="ReadFromStreamAsync"/>),
    /// keeps it (or hands it to the envoy's definition where that is an <see cref="IReferencedFileOwner"/>) and tells the derived helper (<see cref="OnReadFromStreamComplete"/>); a save writes the file through the
    /// storage manager (<see cref="WriteToStreamAsync"/>), and the kept data can be copied to a new stream
    /// (<see cref="SaveFileDataToStream"/>).
    /// </summary>
    /// <typeparam name="T">The kind of data the file is read into.</typeparam>
    public abstract class ReferencedFileStorageHelper<T> : DefaultReferencedFileStorageHelper, IReferencedFileStorageHelper
        where T : class
    {
        private bool _loading;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferencedFileStorageHelper{T}"/> class.
        /// </summary>
        /// <param name="envoy">The envoy whose file the helper keeps.</param>
        protected ReferencedFileStorageHelper(Envoy envoy)
            : base(envoy)
        {
        }

        /// <summary>Gets the referenced file service of the helper's envoy.</summary>
        public IReferencedFileService FileService => Envoy?.GetReferencedFileService();

        /// <summary>Gets the data the file was last read into, or null while it isn't loaded.</summary>
        protected T Data { get; private set; }

        /// <summary>Gets or sets whether the helper is loading its file (setting it tells <see cref="IReferencedFileStorageHelper.LoadingChanged"/>).</summary>
        public new bool Loading
        {
            get => _loading;
            protected set
            {
                _loading = value;
                SetLoading(value);
            }
        }

        /// <inheritdoc />
        public override bool ReferencedFileLoaded => Data != null || base.ReferencedFileLoaded;

        /// <summary>
        /// Loads the file from its storage, unless it is loaded already.
        /// </summary>
        /// <param name="options">How.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        public override async Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions options)
        {
            if (Data != null)
            {
                return new EnvoyLockedSourceFile(Envoy);
            }
            var storageManager = Envoy?.GetOverridingStorageManager(Envoy.Project?.StorageManager);
            if (storageManager == null || string.IsNullOrEmpty(StoragePath))
            {
                throw new EnvoyLoadException("The file of " + Envoy?.Name + " has no storage to be loaded from.");
            }
            options = options ?? new EnvoyLoadOptions();
            var stream = await storageManager.OpenReadStreamAsync(storageManager.MakeFullStoragePath(StoragePath), options.OpenPriority.Priority, Envoy.Project?.IsClosingToken ?? default(System.Threading.CancellationToken));
            return await LoadFromStreamAsync(stream, options);
        }

        /// <summary>
        /// Reads the file from a stream (disposed afterwards unless the reader clears
        /// <see cref="EnvoyLoadOptions.AutoDisposeStream"/>) and keeps its data.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="options">How.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        public override async Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions options)
        {
            options = options ?? new EnvoyLoadOptions();
            Loading = true;
            try
            {
                var data = await ReadFromStreamAsync(stream, options);
                if (Envoy?.ReferenceDefinition is IReferencedFileOwner owner)
                {
                    // A definition that holds its file itself takes the data (and lets it go when its lock is released).
                    owner.AttachReferencedFile(data);
                }
                else
                {
                    Data = data;
                }
                OnReadFromStreamComplete(data);
                return new EnvoyLockedSourceFile(Envoy);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught() && !(e is EnvoyLoadException))
            {
                throw new EnvoyLoadException("The file of " + Envoy?.Name + " could not be loaded.", e);
            }
            finally
            {
                Loading = false;
                if (options.AutoDisposeStream)
                {
                    stream?.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes the file to its storage through the storage manager of the envoy (or its project's).
        /// </summary>
        /// <param name="options">How.</param>
        /// <returns>The save.</returns>
        public override async Task WriteToStorageAsync(EnvoySaveOptions options)
        {
            var storageManager = Envoy?.GetOverridingStorageManager(Envoy.Project?.StorageManager);
            if (storageManager == null || string.IsNullOrEmpty(StoragePath))
            {
                throw new InvalidOperationException("The file of " + Envoy?.Name + " has no storage to be saved to.");
            }
            await Envoy.NotifyModelSavingAsync();
            var stream = storageManager.BeginSave(Envoy, storageManager.MakeFullStoragePath(StoragePath));
            try
            {
                await WriteToStreamAsync(stream, options ?? new EnvoySaveOptions());
            }
            finally
            {
                storageManager.EndSave(stream, PlatformDispatcher.EmptyDispatcher);
            }
            OnWriteToStorageComplete();
        }

        /// <summary>
        /// Copies the file's data, as it is in memory, to a new stream; null while it isn't loaded.
        /// </summary>
        /// <returns>The stream, or null.</returns>
        public Stream SaveReferencedFileToStream()
        {
            return Data == null ? null : SaveFileDataToStream(Data);
        }

        /// <summary>Reads the file's data from a stream.</summary>
        /// <param name="stream">The stream.</param>
        /// <param name="loadOptions">How.</param>
        /// <returns>The data.</returns>
        protected abstract Task<T> ReadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions);

        /// <summary>Writes the file to a stream.</summary>
        /// <param name="stream">The stream.</param>
        /// <param name="options">How.</param>
        /// <returns>The write.</returns>
        protected abstract Task WriteToStreamAsync(Stream stream, EnvoySaveOptions options);

        /// <summary>Copies the file's data to a new stream.</summary>
        /// <param name="data">The data.</param>
        /// <returns>The stream.</returns>
        protected abstract Stream SaveFileDataToStream(T data);

        /// <summary>Called when the file's data has been read (and kept).</summary>
        /// <param name="result">The data.</param>
        protected virtual void OnReadFromStreamComplete(T result)
        {
        }

        /// <summary>Called when the file has been written to its storage.</summary>
        protected virtual void OnWriteToStorageComplete()
        {
        }
    }
}
