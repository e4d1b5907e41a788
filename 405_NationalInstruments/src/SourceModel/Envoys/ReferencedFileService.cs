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
            FileStorageHelper = fileStorageHelper;
        }

        /// <summary>Gets the helper that keeps and loads the file.</summary>
        public IReferencedFileStorageHelper FileStorageHelper { get; }

        /// <inheritdoc />
        public Envoy Envoy => AssociatedEnvoy ?? FileStorageHelper.Envoy;

        /// <inheritdoc />
        public string StoragePath => FileStorageHelper.StoragePath;

        /// <inheritdoc />
        public bool ReferencedFileLoaded => FileStorageHelper.ReferencedFileLoaded;

        /// <inheritdoc />
        public ILockedSourceFile KeepReferencedFileInMemory()
        {
            return new EnvoyLockedSourceFile(Envoy);
        }
    }
}
