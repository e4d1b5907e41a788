using System.IO;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Loading, saving and the file state of a referenced file service (written new from the services that override
    /// them): by default through the service's storage helper and the envoy's referenced source file.
    /// </summary>
    public partial class ReferencedFileService
    {
        private bool _markedDirty;

        /// <summary>
        /// Loads the referenced file from its storage through the storage helper.
        /// </summary>
        /// <param name="loadOptions">How.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        public virtual Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
        {
            var helper = FileStorageHelper;
            return helper != null
                ? helper.LoadAsync(loadOptions ?? new EnvoyLoadOptions())
                : Task.FromException<ILockedSourceFile>(new EnvoyLoadException("The file of " + Envoy?.Name + " has no storage to be loaded from."));
        }

        /// <summary>
        /// Loads the referenced file from a stream through the storage helper.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="loadOptions">How.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        public virtual Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
        {
            var helper = FileStorageHelper;
            return helper != null
                ? helper.LoadFromStreamAsync(stream, loadOptions ?? new EnvoyLoadOptions())
                : Task.FromException<ILockedSourceFile>(new EnvoyLoadException("The file of " + Envoy?.Name + " has no storage to be loaded from."));
        }

        /// <summary>
        /// Writes the referenced file to its storage through the storage helper (by default the envoy's source file);
        /// the file is clean afterwards.
        /// </summary>
        /// <param name="options">How.</param>
        /// <returns>The save.</returns>
        public virtual async Task WriteToStorageAsync(EnvoySaveOptions options)
        {
            var helper = FileStorageHelper as DefaultReferencedFileStorageHelper;
            await (helper != null ? helper.WriteToStorageAsync(options ?? new EnvoySaveOptions()) : Envoy.SaveAsync());
            _markedDirty = false;
        }

        /// <summary>Gets whether the referenced file is saved (by default as its envoy is).</summary>
        public virtual bool Persistent => Envoy?.Persistent ?? false;

        /// <summary>Gets whether the file is hidden from the user (not shown in the project's tree).</summary>
        public virtual bool Hidden => false;

        /// <summary>Gets or sets whether the file in memory differs from its storage: marked so, or edited since it was
        /// saved; clearing it marks the file saved.</summary>
        public virtual bool IsDirty
        {
            get => _markedDirty || ((Envoy as SourceFileReference)?.ReferencedFile?.TransactionManager.IsDirty ?? false);
            set
            {
                _markedDirty = value;
                if (!value)
                {
                    (Envoy as SourceFileReference)?.ReferencedFile?.TransactionManager.MarkSaved();
                }
            }
        }

        /// <summary>Gets the storage path as the envoy keeps it (relative to the project when it was made so).</summary>
        public virtual string RelativeStoragePath => StoragePath;

        /// <summary>Gets whether the file has a place to be stored at.</summary>
        /// <returns>Whether it has a storage path.</returns>
        public virtual bool HasSetLocation()
        {
            return !string.IsNullOrEmpty(StoragePath);
        }
    }

    /// <summary>
    /// Loading, saving and the file state of a source file's referenced file service (written new from the services
    /// that override them): through a storage helper made for the service's envoy, by default the source file
    /// reference's own loading.
    /// </summary>
    public partial class SourceFileReferencedFileService
    {
        private IReferencedFileStorageHelper _fileStorageHelper;
        private bool _markedDirty;

        /// <summary>Gets the helper that keeps and loads the file (made when it is first asked for, once the service is
        /// attached).</summary>
        public IReferencedFileStorageHelper FileStorageHelper => _fileStorageHelper ?? (_fileStorageHelper = CreateFileStorageHelper());

        /// <summary>
        /// Makes the storage helper of the service's envoy: by default one over the source file reference's loading.
        /// </summary>
        /// <returns>The helper, or null while the service isn't attached.</returns>
        protected virtual DefaultReferencedFileStorageHelper CreateFileStorageHelper()
        {
            return AssociatedEnvoy == null ? null : new DefaultReferencedFileStorageHelper(AssociatedEnvoy);
        }

        /// <summary>
        /// Loads the referenced file from its storage through the storage helper.
        /// </summary>
        /// <param name="loadOptions">How.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        public virtual Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
        {
            var helper = FileStorageHelper;
            return helper != null
                ? helper.LoadAsync(loadOptions ?? new EnvoyLoadOptions())
                : Task.FromException<ILockedSourceFile>(new EnvoyLoadException("The file of " + Envoy?.Name + " has no storage to be loaded from."));
        }

        /// <summary>
        /// Loads the referenced file from a stream through the storage helper.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="loadOptions">How.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        public virtual Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
        {
            var helper = FileStorageHelper;
            return helper != null
                ? helper.LoadFromStreamAsync(stream, loadOptions ?? new EnvoyLoadOptions())
                : Task.FromException<ILockedSourceFile>(new EnvoyLoadException("The file of " + Envoy?.Name + " has no storage to be loaded from."));
        }

        /// <summary>
        /// Writes the referenced file, as it is in memory, to a new stream (at its start); null while it isn't loaded.
        /// </summary>
        /// <returns>The stream, or null.</returns>
        public virtual Stream SaveReferencedFileToStream()
        {
            var file = Reference?.ReferencedFile;
            if (file == null)
            {
                return null;
            }
            var stream = new MemoryStream();
            new Persistence.UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Writes the referenced file to its storage through the storage helper; the file is clean afterwards.
        /// </summary>
        /// <param name="options">How.</param>
        /// <returns>The save.</returns>
        public virtual async Task WriteToStorageAsync(EnvoySaveOptions options)
        {
            var helper = FileStorageHelper as DefaultReferencedFileStorageHelper;
            await (helper != null ? helper.WriteToStorageAsync(options ?? new EnvoySaveOptions()) : Envoy.SaveAsync());
            _markedDirty = false;
        }

        /// <summary>Gets whether the referenced file is saved (by default as its envoy is).</summary>
        public virtual bool Persistent => Envoy?.Persistent ?? false;

        /// <summary>Gets or sets whether the file in memory differs from its storage: marked so, or edited since it was
        /// saved; clearing it marks the file saved.</summary>
        public virtual bool IsDirty
        {
            get => _markedDirty || (Reference?.ReferencedFile?.TransactionManager.IsDirty ?? false);
            set
            {
                _markedDirty = value;
                if (!value)
                {
                    Reference?.ReferencedFile?.TransactionManager.MarkSaved();
                }
            }
        }

        /// <summary>Gets whether the file has a place to be stored at.</summary>
        /// <returns>Whether it has a storage path.</returns>
        public virtual bool HasSetLocation()
        {
            return !string.IsNullOrEmpty(StoragePath);
        }
    }
}
