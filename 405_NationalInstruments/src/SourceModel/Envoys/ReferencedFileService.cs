namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The referenced file service of an envoy whose file is kept and loaded by a storage helper.
    /// </summary>
    public partial class ReferencedFileService : EnvoyService, IReferencedFileService
    {
        /// <summary>
        /// Initializes a new service.
        /// </summary>
        /// <param name="fileStorageHelper">The helper that keeps and loads the file.</param>
        public ReferencedFileService(IReferencedFileStorageHelper fileStorageHelper)
        {
            _fileStorageHelper = fileStorageHelper;
        }

        /// <summary>
        /// Initializes a new service whose storage helper is made for its envoy when it is first asked for
        /// (<see cref="CreateFileStorageHelper"/>): the services the envoy service factories make.
        /// </summary>
        protected ReferencedFileService()
        {
        }

        private IReferencedFileStorageHelper _fileStorageHelper;

        /// <summary>Gets the helper that keeps and loads the file (null while a factory-made service isn't attached, or
        /// for a service whose envoy has no storage).</summary>
        public IReferencedFileStorageHelper FileStorageHelper => _fileStorageHelper ?? (_fileStorageHelper = CreateFileStorageHelper());

        /// <summary>
        /// Makes the storage helper of the service's envoy (once it is attached): by default the envoy's own storage.
        /// </summary>
        /// <returns>The helper, or null where the envoy has no storage.</returns>
        protected virtual DefaultReferencedFileStorageHelper CreateFileStorageHelper()
        {
            return AssociatedEnvoy == null ? null : new DefaultReferencedFileStorageHelper(AssociatedEnvoy);
        }

        /// <summary>
        /// Writes the referenced file, as it is in memory, to a new stream (at its start); null while it isn't loaded.
        /// </summary>
        /// <returns>The stream, or null.</returns>
        public virtual System.IO.Stream SaveReferencedFileToStream()
        {
            var file = (Envoy as SourceFileReference)?.ReferencedFile;
            if (file == null)
            {
                return null;
            }
            var stream = new System.IO.MemoryStream();
            new Persistence.UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            return stream;
        }

        /// <inheritdoc />
        public Envoy Envoy => AssociatedEnvoy ?? FileStorageHelper?.Envoy;

        /// <summary>Gets the path the file is stored at; setting it moves the envoy's source file reference to the path.</summary>
        public virtual string StoragePath
        {
            get => FileStorageHelper?.StoragePath;
            set
            {
                if (Envoy is SourceFileReference reference)
                {
                    reference.StoragePath = value;
                }
            }
        }

        /// <inheritdoc />
        public virtual bool ReferencedFileLoaded => FileStorageHelper?.ReferencedFileLoaded ?? Envoy?.ReferenceDefinition != null;

        /// <inheritdoc />
        public virtual ILockedSourceFile KeepReferencedFileInMemory()
        {
            return new EnvoyLockedSourceFile(Envoy);
        }
    }
}
