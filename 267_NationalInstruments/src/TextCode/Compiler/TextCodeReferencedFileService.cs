using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Core;
using System.IO;
using System.Linq;

namespace NationalInstruments.TextCode.Compiler
{
    /// <summary>
    /// Text Code Services for file referencing
    /// </summary>
    public abstract class TextCodeReferencedFileService : EmbeddedReferencedFileService, ProjectExplorer.IProjectItemFileSupport
    {
        #region Overriden Methods

        /// <summary>
        /// The TextCodeDefinition associated with the service.
        /// </summary>
        public virtual TextCodeDefinition TextCodeDefinition => (TextCodeDefinition)AssociatedEnvoy?.ReferenceDefinition;

        /// <inheritdoc />
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            // Everything below dereferences the definition, so it has to exist by the time the
            // model loads.
            Log.AssertIsNotNull(3532883896, TextCodeDefinition, "definition should not be null");

            // Add an observer so we'll be told about any
            // model notifications on the definition... since our service proxies our
            // file path through the definition, we need to be told whenever the file
            // path changes.
            TextCodeDefinition.AddObserver(this);

            // The observer is attached before the base load runs, so definition notifications
            // raised from here on reach HandleModelPropertyChanged.
            base.OnModelLoaded(associatedEnvoy);

            // prime our local storage for the initial previous storage... after which changes
            // to the storage path will go through this service.
            StoragePath = TextCodeDefinition.TCFStoragePath;
        }

        /// <inheritdoc />
        protected override void HandleModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            switch (propertyName)
            {
                // This sets base.StoragePath and skips this class's setter, so the path is not
                // written back into TCFStoragePath on the definition.
                case nameof(StoragePath):
                    // The definition can change its file path name... for instance, upon
                    // creation as a new definition, loading from the storage, etc.  This
                    // allows our filepath to mirror it.
                    base.StoragePath = TextCodeDefinition.TCFStoragePath;
                    break;
            }
            // The base sees every property change, including StoragePath after it has been
            // mirrored above.
            base.HandleModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <inheritdoc />
        public override bool ReferencedFileLoaded => TextCodeDefinition?.ReferencedFileLoaded ?? false;

        /// <inheritdoc />
        protected override DefaultReferencedFileStorageHelper CreateFileStorageHelper()
        {
            // The helper calls this once a read completes, so a freshly loaded file starts out
            // clean.
            return new TextCodeReferencedFileStorageHelper(AssociatedEnvoy, () =>
            {
                IsDirty = false;
            });
        }

        /// <summary>
        /// Gets and sets the text code specific implementation of the StoragePath that is stored on the text code definition.
        /// </summary>
        public override string StoragePath
        {
            get
            {
                string storagePath = base.StoragePath;

                // Prime the cache using the property from TextCodeDefinition (because of load order dependencies).
                // This is yet another manifestation of the bug in the envoy loading process where it sets the
                // storage path and storage service before the services are attached.
                // This has to resolve the TCFStoragePath, which is absolute even after the conversion to project relative.
                if (string.IsNullOrEmpty(storagePath) && !string.IsNullOrEmpty(TextCodeDefinition.TCFStoragePath))
                {
                    // This also goes through base and not this class's setter, so a getter call
                    // never writes to the definition.
                    base.StoragePath = TextCodeDefinition.TCFStoragePath;
                    // The value is read back from base, so the caller gets the form base keeps and
                    // not the raw TCFStoragePath.
                    storagePath = base.StoragePath;
                }

                return storagePath;
            }
            set
            {
                // Base is set first, because the StoragePath getter below returns what base now
                // holds.
                base.StoragePath = value;
                // The definition keeps the relative path when there is one, and otherwise the
                // absolute path.
                TextCodeDefinition.TCFStoragePath = string.IsNullOrEmpty(RelativeStoragePath)
                    ? StoragePath
                    : RelativeStoragePath;
            }
        }

        /// <inheritdoc />
        public override int UsageCount => TextCodeDefinition?.UsageCount ?? 0;

        /// <summary>
        /// Writes the document text, preceded by the encoding preamble, to the stream.
        /// </summary>
        public virtual void WriteToStream(Stream stream)
        {
            // GetBytes never emits a preamble, so it is prepended here. A UTF-8 encoding with a
            // byte order mark adds three bytes, and an encoding with an empty preamble leaves the
            // bytes unchanged.
            var bytesToWrite = TextCodeDefinition.Encoding.GetBytes(TextCodeDefinition.TextCodeContent.DocumentText);
            // we need to write out the preamble (usually for unicode files). Otherwise the user might save a file, close it, and reopen it, only to find that it is impossible to do a find and replace using a string with non-ASCII characters.
            bytesToWrite= TextCodeDefinition.Encoding.GetPreamble().Concat(bytesToWrite).ToArray();
            // The whole buffer goes out in one call, starting at the stream's current position.
            stream.Write(bytesToWrite,0, bytesToWrite.Length);
        }

        /// <inheritdoc />
        public override ILockedSourceFile KeepReferencedFileInMemory()
        {
            return ReferencedFileLock.Acquire(TextCodeDefinition);
        }

        /// <inheritdoc />
        public override Stream SaveReferencedFileToStream()
        {
            // Saving reads the definition's document text, so it only makes sense once the file is
            // loaded.
            Log.Assert(2496229703, ReferencedFileLoaded, "We should not be told to save to stream unless we're loaded");
            // If WriteToStream throws, the holder disposes the memory stream. Release hands it out
            // undisposed instead.
            using (var memStream = DisposableHolder.Create<MemoryStream>())
            {
                WriteToStream(memStream.Value);
                // The returned stream is rewound to its start after the write.
                memStream.Value.Position = 0;
                return memStream.Release();
            }
        }

        #endregion

        #region IProjectItemFileSupport Members

        /// <inheritdoc />
        public virtual string FullPath => StoragePath;

        /// <inheritdoc />
        public System.Collections.Generic.IEnumerable<string> AdditionalFullPaths => null;

        /// <inheritdoc />
        public void OnPathChanged(string newPath, string oldPath,
            out System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>
                additionalPathsToChange)
        {
            // Renaming this item never moves any other paths.
            additionalPathsToChange = null;
        }

        #endregion
    }
}
