using System;
using System.IO;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The storage helper a referenced file service makes for its envoy by default: an envoy that references a file of
    /// its own (a <see cref="SourceFileReference"/>) is stored, loaded and read from a stream as that file; any other
    /// envoy keeps its definition in the file that holds it, so it has no storage path and is loaded with that file.
    /// Derived helpers keep and load their envoys' files their own way.
    /// </summary>
    public class DefaultReferencedFileStorageHelper : IReferencedFileStorageHelper
    {
        private bool _loading;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultReferencedFileStorageHelper"/> class.
        /// </summary>
        /// <param name="envoy">The envoy whose file the helper keeps.</param>
        public DefaultReferencedFileStorageHelper(Envoy envoy)
        {
            Envoy = envoy;
        }

        /// <inheritdoc />
        public event EventHandler LoadingChanged;

        /// <inheritdoc />
        public Envoy Envoy { get; }

        /// <inheritdoc />
        public virtual string StoragePath => FileHelper?.StoragePath;

        /// <inheritdoc />
        public virtual bool Loading => FileHelper?.Loading ?? _loading;

        /// <inheritdoc />
        public virtual bool ReferencedFileLoaded => FileHelper?.ReferencedFileLoaded ?? Envoy?.ReferenceDefinition != null;

        private IReferencedFileStorageHelper FileHelper => (Envoy as SourceFileReference)?.ReferencedFileStorageHelper;

        /// <inheritdoc />
        public virtual Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions options)
        {
            if (FileHelper != null)
            {
                return FileHelper.LoadAsync(options);
            }
            if (Envoy?.ReferenceDefinition != null)
            {
                return Task.FromResult<ILockedSourceFile>(new EnvoyLockedSourceFile(Envoy));
            }
            return Task.FromException<ILockedSourceFile>(new EnvoyLoadException("The definition of " + Envoy?.Name + " has no file of its own to be loaded from."));
        }

        /// <inheritdoc />
        public virtual Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions options)
        {
            if (FileHelper != null)
            {
                return FileHelper.LoadFromStreamAsync(stream, options);
            }
            return LoadAsync(options);
        }

        /// <summary>
        /// Writes the file to its storage: by default the envoy's source file, through its storage manager
        /// (<see cref="EnvoyExtensions.SaveAsync"/>); derived helpers write their files their own way.
        /// </summary>
        /// <param name="options">How.</param>
        /// <returns>The save.</returns>
        public virtual Task WriteToStorageAsync(EnvoySaveOptions options)
        {
            return Envoy.SaveAsync();
        }

        /// <summary>Sets whether the helper is loading and tells it (derived helpers that load their own way).</summary>
        /// <param name="loading">Whether it is loading.</param>
        protected void SetLoading(bool loading)
        {
            if (_loading != loading)
            {
                _loading = loading;
                LoadingChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
