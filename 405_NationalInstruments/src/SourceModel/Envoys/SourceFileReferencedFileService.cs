namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The base of the referenced-file services that envoy service factories bind to the references of source files
    /// (written new from its derived services): where the file is stored and whether it is loaded, through the
    /// <see cref="SourceFileReference"/> the service is attached to.
    /// </summary>
    public partial class SourceFileReferencedFileService : EnvoyService, IReferencedFileService
    {
        private SourceFileReference Reference => AssociatedEnvoy as SourceFileReference;

        /// <inheritdoc />
        public Envoy Envoy => AssociatedEnvoy;

        /// <summary>Gets or sets the path the file is stored at (the source file reference's).</summary>
        public virtual string StoragePath
        {
            get => Reference?.StoragePath;
            set
            {
                if (Reference != null)
                {
                    Reference.StoragePath = value;
                }
            }
        }

        /// <summary>Gets the storage path as the reference keeps it (relative to the project when it was made so).</summary>
        public string RelativeStoragePath => StoragePath;

        /// <inheritdoc />
        public bool ReferencedFileLoaded => Reference?.ReferencedFileLoaded ?? false;

        /// <summary>Gets whether the file is hidden from the user (not shown in the project's tree).</summary>
        public virtual bool Hidden => false;

        /// <summary>
        /// Gets the path, relative to the project and without the file name, where the file would rather be stored.
        /// </summary>
        /// <param name="projectName">The name of the project.</param>
        /// <returns>The relative path; empty for the project's own folder.</returns>
        public virtual string GetPreferredRelativePath(string projectName)
        {
            return string.Empty;
        }

        /// <inheritdoc />
        public ILockedSourceFile KeepReferencedFileInMemory()
        {
            return new EnvoyLockedSourceFile(AssociatedEnvoy);
        }
    }
}
