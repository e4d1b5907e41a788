using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// A source file's document type is also its file type (it is exported as a document and file type, and the file
    /// type manager hands the export on as the <see cref="IFileType"/> of its model definition type): new files, files
    /// added from disk and files read from a stream are added as an <see cref="EnvoyManagerFileType"/> adds them, with
    /// the same points a derived document type overrides (the preferred parent, the new file's set-up).
    /// </summary>
    public abstract partial class SourceFileDocumentType : IFileType
    {
        private DocumentFileType _fileType;

        private DocumentFileType FileType => _fileType ?? (_fileType = new DocumentFileType(this));

        /// <inheritdoc />
        public Envoy AddEnvoyForFile(Element parent, EnvoyCreateInfo createInfo) => AddEnvoyForFileCore(parent, createInfo);

        /// <inheritdoc />
        public EnvoyAndLoadResult AddEnvoyForStream(Element parent, EnvoyCreateInfo createInfo) => AddEnvoyForStreamCore(parent, createInfo);

        /// <inheritdoc />
        public ILockedSourceFile AddNewEnvoy(Element parent, EnvoyCreateInfo createInfo) => EnvoyManagerFileType.InitializeNewEnvoy(AddNewEnvoyCore(parent, createInfo));

        /// <summary>Adds the envoy of an existing file under the preferred parent.</summary>
        /// <param name="parent">The parent the file is added under.</param>
        /// <param name="createInfo">The file's create info.</param>
        /// <returns>The new envoy.</returns>
        protected virtual Envoy AddEnvoyForFileCore(Element parent, EnvoyCreateInfo createInfo) => FileType.BaseAddEnvoyForFile(parent, createInfo);

        /// <summary>Adds the envoy of a file read from the create info's stream under the preferred parent.</summary>
        /// <param name="parent">The parent the file is added under.</param>
        /// <param name="createInfo">The file's create info, with its stream.</param>
        /// <returns>The new envoy and the load of its file.</returns>
        protected virtual EnvoyAndLoadResult AddEnvoyForStreamCore(Element parent, EnvoyCreateInfo createInfo) => FileType.BaseAddEnvoyForStream(parent, createInfo);

        /// <summary>Makes a new file of the create info's model definition type under the preferred parent.</summary>
        /// <param name="parent">The parent the file is added under.</param>
        /// <param name="createInfo">The file's model definition type, storage path and name.</param>
        /// <returns>The new file, locked.</returns>
        protected virtual ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo) => FileType.BaseAddNewEnvoy(parent, createInfo);

        /// <summary>Chooses the element a new file's envoy is added under (by default the parent asked for).</summary>
        /// <param name="parent">The parent asked for.</param>
        /// <param name="createInfo">The file's create info.</param>
        /// <param name="secondaryParent">Another envoy the file is also to be shown under, or null.</param>
        /// <returns>The parent.</returns>
        protected virtual Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            secondaryParent = null;
            return parent;
        }

        /// <summary>Gets a value indicating whether a new file's envoy manager gets the root envoy of its definition.</summary>
        protected virtual bool CreateEmbeddedNameTrackingScopeOnAddNew => true;

        /// <summary>Checks the parents a new envoy is added under; throws when the file can't stand there.</summary>
        /// <param name="parent">The preferred parent.</param>
        /// <param name="secondaryParent">The other envoy the file is also shown under, or null.</param>
        /// <param name="createInfo">The file's create info.</param>
        protected virtual void ValidateParents(Element parent, Envoy secondaryParent, EnvoyCreateInfo createInfo)
        {
        }

        /// <summary>Gives the storage path a new envoy is saved under, from the one suggested for it.</summary>
        /// <param name="envoy">The new envoy, under its parent.</param>
        /// <param name="suggestedStoragePath">The suggested storage path.</param>
        /// <returns>The storage path.</returns>
        protected virtual string CoerceStoragePathIfNecessary(Envoy envoy, string suggestedStoragePath) => suggestedStoragePath;

        /// <summary>The envoy manager file type that does the work, asking the document type at each overridable point.</summary>
        private sealed class DocumentFileType : EnvoyManagerFileType
        {
            private readonly SourceFileDocumentType _owner;

            public DocumentFileType(SourceFileDocumentType owner)
            {
                _owner = owner;
            }

            public Envoy BaseAddEnvoyForFile(Element parent, EnvoyCreateInfo createInfo) => base.AddEnvoyForFileCore(parent, createInfo);

            public EnvoyAndLoadResult BaseAddEnvoyForStream(Element parent, EnvoyCreateInfo createInfo) => base.AddEnvoyForStreamCore(parent, createInfo);

            public ILockedSourceFile BaseAddNewEnvoy(Element parent, EnvoyCreateInfo createInfo) => base.AddNewEnvoyCore(parent, createInfo);

            protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent) =>
                _owner.GetPreferredParent(parent, createInfo, out secondaryParent);

            protected override bool CreateEmbeddedNameTrackingScopeOnAddNew => _owner.CreateEmbeddedNameTrackingScopeOnAddNew;

            protected override void ValidateParents(Element parent, Envoy secondaryParent, EnvoyCreateInfo createInfo) =>
                _owner.ValidateParents(parent, secondaryParent, createInfo);

            protected override string CoerceStoragePathIfNecessary(Envoy envoy, string suggestedStoragePath) =>
                _owner.CoerceStoragePathIfNecessary(envoy, suggestedStoragePath);
        }
    }
}
