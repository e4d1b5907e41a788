using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy that stands for a source file of its own: the file is loaded from its storage path (or a stream) into a
    /// <see cref="SourceFile"/>, and the envoy's definition is the file's main definition while it is loaded.
    /// </summary>
    public sealed class SourceFileReference : FileReference
    {
        private SourceFileReferenceStorageHelper _storageHelper;
        private ReferencedFileService _referencedFileService;
        private int _fileLocks;

        /// <summary>Gets or sets the storage path of the file.</summary>
        public new string StoragePath { get; set; }

        // The envoy as the project file holds it (written new, as EmbeddedDefinitionReference's XML form): its name, its
        // file's storage path and its model definition type, read back by the parser factory below.

        /// <summary>Describes the envoy's name, as the XML holds it.</summary>
        public static new readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<SourceFileReference>(
            nameof(Name), obj => obj.Name.ToEncodedString(), (obj, value) => obj.Name = QualifiedName.Parse((string)value), PropertySerializers.StringSerializer, string.Empty);

        /// <summary>Describes the storage path of the envoy's file, as the XML holds it.</summary>
        public static readonly PropertySymbol StoragePathPropertySymbol = ExposeStaticProperty<SourceFileReference>(
            nameof(StoragePath), obj => obj.StoragePath, (obj, value) => obj.StoragePath = (string)value, PropertySerializers.StringSerializer);

        /// <summary>Describes the envoy's model definition type, as the XML holds it.</summary>
        public static new readonly PropertySymbol ModelDefinitionTypePropertySymbol = ExposeStaticProperty<SourceFileReference>(
            nameof(ModelDefinitionType), obj => obj.ModelDefinitionType.ToString(), (obj, value) => obj.ModelDefinitionType = BindingKeyword.Parse((string)value), PropertySerializers.StringSerializer, string.Empty);

        /// <summary>Creates an envoy for the parser; its properties are read after.</summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new envoy.</returns>
        [XmlParserFactoryMethod(nameof(SourceFileReference), Constants.Namespace)]
        public static Element Create(IElementCreateInfo elementCreateInfo) => new SourceFileReference();

        /// <summary>Gets the loaded file, or null.</summary>
        public SourceFileBase ReferencedFile { get; private set; }

        /// <summary>Gets whether the file is loaded.</summary>
        public bool ReferencedFileLoaded => ReferencedFile != null;

        /// <summary>Gets the helper that keeps and loads the file.</summary>
        public IReferencedFileStorageHelper ReferencedFileStorageHelper => _storageHelper ?? (_storageHelper = new SourceFileReferenceStorageHelper(this));

        /// <inheritdoc />
        public override Definition ReferenceDefinition => ReferencedFile?.MainDefinition;

        /// <inheritdoc />
        public override bool Loading => _storageHelper?.Loading ?? false;

        /// <summary>
        /// Makes a new empty file the envoy's loaded file (351's rcx parser fills it with the definition it parses).
        /// </summary>
        public void CreateReferencedFileDeprecated()
        {
            SetReferencedFile(SourceFile.CreateScratchSourceFile(Host));
        }

        /// <summary>
        /// Makes a file the envoy's loaded file.
        /// </summary>
        /// <param name="file">The file, or null to unload.</param>
        public void SetReferencedFile(SourceFileBase file)
        {
            if (ReferencedFile != null)
            {
                NotifyModelClosing();
                ReferencedFile.ReferencingEnvoy = null;
                NotifyModelClosed();
            }
            ReferencedFile = file;
            if (file != null)
            {
                file.ReferencingEnvoy = this;
            }
            NotifyPropertyChanged(nameof(ReferencedFile));
            NotifyPropertyChanged(nameof(ReferenceDefinition));
        }

        /// <summary>
        /// Makes a second envoy for the same file under another envoy (same name, types, keywords and storage path, so it
        /// shares this envoy's link); its file is loaded on its own when asked.
        /// </summary>
        /// <param name="newParent">The envoy the duplicate is added under.</param>
        /// <returns>The duplicate.</returns>
        protected override Envoy DuplicateEnvoy(Envoy newParent)
        {
            var duplicate = new SourceFileReference { ModelDefinitionType = ModelDefinitionType, StoragePath = StoragePath };
            duplicate.OverridingModelDefinitionType = OverridingModelDefinitionType;
            foreach (var keyword in Bindings)
            {
                duplicate.AddBindingKeyword(keyword, false);
            }
            duplicate.Name = Name;
            duplicate.SetPersistent(Persistent);
            newParent.AddEnvoy(duplicate);
            return duplicate;
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            var result = base.QueryService<T>();
            var service = _referencedFileService ?? (_referencedFileService = new ReferencedFileService(ReferencedFileStorageHelper));
            return service is T typed && !result.Contains(typed) ? new QueryResult<T>(result.Cast<object>().Concat(new object[] { typed })) : result;
        }

        /// <inheritdoc />
        internal override System.Collections.Generic.IEnumerable<BindingKeyword> GetEnvoyKeywords()
        {
            return base.GetEnvoyKeywords().Concat(new[] { (BindingKeyword)"SourceFileReference" });
        }

        /// <inheritdoc />
        internal override string CalculateLinkReferenceName()
        {
            return string.IsNullOrEmpty(StoragePath) ? base.CalculateLinkReferenceName() : StoragePath;
        }

        /// <summary>Gets the number of locks that keep the file in memory.</summary>
        internal int FileLockCount => _fileLocks;

        /// <summary>Takes a lock that keeps the file in memory.</summary>
        internal void AddFileLock()
        {
            ++_fileLocks;
        }

        /// <summary>Releases a lock; the file stays loaded (it is unloaded with the envoy).</summary>
        internal void ReleaseFileLock()
        {
            if (_fileLocks > 0)
            {
                --_fileLocks;
            }
        }

        private sealed class SourceFileReferenceStorageHelper : IReferencedFileStorageHelper
        {
            private readonly SourceFileReference _envoy;
            private bool _loading;

            public SourceFileReferenceStorageHelper(SourceFileReference envoy)
            {
                _envoy = envoy;
            }

            public event EventHandler LoadingChanged;

            public Envoy Envoy => _envoy;

            public string StoragePath => _envoy.StoragePath;

            public bool ReferencedFileLoaded => _envoy.ReferencedFileLoaded;

            public bool Loading
            {
                get
                {
                    return _loading;
                }

                private set
                {
                    if (_loading != value)
                    {
                        _loading = value;
                        LoadingChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
            }

            public async Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions options)
            {
                if (_envoy.ReferencedFileLoaded)
                {
                    return new EnvoyLockedSourceFile(_envoy);
                }
                var storageManager = _envoy.GetOverridingStorageManager(_envoy.Project?.StorageManager);
                if (storageManager == null || string.IsNullOrEmpty(StoragePath))
                {
                    throw new EnvoyLoadException("The file of " + _envoy.Name + " has no storage to be loaded from.");
                }
                var priority = options?.OpenPriority.Priority ?? AsyncTaskPriority.WorkerNormal;
                var project = _envoy.Project;
                project?.ChangeLoadsPendingCount(1);
                try
                {
                    using (var stream = await storageManager.OpenReadStreamAsync(storageManager.MakeFullStoragePath(StoragePath), priority, _envoy.Project?.IsClosingToken ?? default(System.Threading.CancellationToken)))
                    {
                        return await LoadFromStreamAsync(stream, options);
                    }
                }
                finally
                {
                    project?.ChangeLoadsPendingCount(-1);
                }
            }

            public Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions options)
            {
                Loading = true;
                try
                {
                    var file = new SourceFile(_envoy.Host, _envoy);
                    using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
                    {
                        SourceModelFeatureSet featureSet;
                        new SourceFileParser(_envoy.Host, stream, StoragePath, false).ParseSourceFile(file, out featureSet);
                    }
                    _envoy.SetReferencedFile(file);
                    foreach (var element in file.GetDescendantsBreadthFirst().ToList())
                    {
                        element.OnSourceFileBackgroundLoadComplete();
                    }
                    _envoy.NotifyModelLoaded();
                    return Task.FromResult<ILockedSourceFile>(new EnvoyLockedSourceFile(_envoy));
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    return Task.FromException<ILockedSourceFile>(e is EnvoyLoadException ? e : new EnvoyLoadException("The file of " + _envoy.Name + " could not be loaded.", e));
                }
                finally
                {
                    Loading = false;
                }
            }
        }
    }
}
