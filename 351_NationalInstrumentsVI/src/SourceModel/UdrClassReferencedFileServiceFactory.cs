using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for locating and loading resources associated with UDR classes.  Using this
    /// service results in resources residing at the same path as the UDR object definition,
    /// which makes it possible to share the class between source control checkouts, even
    /// if those checkouts reside at different locations.
    /// </summary>
    [global::Foundation.PreserveAttribute(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IReferencedFileService))]
    [BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
    public class UdrClassReferencedFileServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new UdrClassReferencedFileService();
        }

        /// <summary>
        /// Delegates loading, storage, location and in-memory locking to the referenced file
        /// service of the envoy that references this one, so the class shares the defining file
        /// rather than owning one.
        /// </summary>
        private sealed class UdrClassReferencedFileService : ReferencedFileService
        {
            private ReferencedFileService _udrDefinitionReferencedFileService;

            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);

                // The referencing envoy is read under the model read lock so the envoy graph
                // cannot change while the delegate service is looked up.
                using (AssociatedEnvoy.EnvoyManager.AcquireModelReadLock())
                {
                    var udrEnvoy = AssociatedEnvoy.EnvoyManager.ReferencingEnvoy;
                    // Every other member dereferences this field, so any call made before
                    // OnAttached has run would throw.
                    _udrDefinitionReferencedFileService = (ReferencedFileService)udrEnvoy.GetReferencedFileService();
                }
            }

            public override Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
            {
                return _udrDefinitionReferencedFileService.LoadAsync(loadOptions);
            }

            /// <inheritdoc />
            protected override DefaultReferencedFileStorageHelper CreateFileStorageHelper()
            {
                // Returns the delegate's helper instead of creating a new one, so both services
                // store files through the same helper.
                return (DefaultReferencedFileStorageHelper)_udrDefinitionReferencedFileService.FileStorageHelper;
            }

            /// <inheritdoc />
            public override ILockedSourceFile KeepReferencedFileInMemory()
            {
                var lockedFile = _udrDefinitionReferencedFileService.KeepReferencedFileInMemory();
                // Wrapping reports this service's envoy as the owner while disposal still releases
                // the lock taken on the definition's file.
                return new WrappedLockedSourceFile(AssociatedEnvoy, lockedFile);
            }

            /// <inheritdoc/>
            public override bool ReferencedFileLoaded => _udrDefinitionReferencedFileService.ReferencedFileLoaded;

            /// <summary>
            /// Indicates whether the backing file is out of sync with the actual model
            /// </summary>
            public override bool IsDirty => false;

            /// <inheritdoc/>
            public override bool Hidden => _udrDefinitionReferencedFileService.Hidden;

            /// <inheritdoc/>
            public override bool Persistent => false;

            /// <inheritdoc/>
            public override bool HasSetLocation()
            {
                return _udrDefinitionReferencedFileService.HasSetLocation();
            }

            /// <inheritdoc />
            public override string StoragePath
            {
                get
                {
                    // RCX-aware code should store assemblies in the same location as the Library class being imported from, because
                    // RCX will use the filesystem hierarchy to identify the <QualifiedLibraryLocation> that this class should
                    // be added to when building a binary.  This results in referencefile.storagepath values that all start with
                    // the parent directory of the diagram.
                    if (RcxKeywords.IsUnderRcxRepository(this.AssociatedEnvoy))
                    {
                        // Under an RCX repository the path comes from the attached assembly
                        // storage path on the reference definition, not from the delegate, so a
                        // value written through the setter is not what this getter returns there.
                        return (string)AttachedPropertyStorage.Instance.GetAttachedValue(RcxReferencedFileService.AssemblyStoragePathSymbol, this.AssociatedEnvoy.ReferenceDefinition, true);
                    }
                    else
                    {
                        return _udrDefinitionReferencedFileService.StoragePath;
                    }
                }

                // The setter always writes to the delegate, whatever branch the getter takes.
                set { _udrDefinitionReferencedFileService.StoragePath = value; }
            }

            /// <inheritdoc />
            public override string RelativeStoragePath => _udrDefinitionReferencedFileService.RelativeStoragePath;
        }

        private class WrappedLockedSourceFile : ILockedSourceFile
        {
            public WrappedLockedSourceFile(Envoy envoy, ILockedSourceFile fileToWrap)
            {
                Envoy = envoy;
                WrappedSourceFile = fileToWrap;
            }

            public Envoy Envoy { get; }

            private ILockedSourceFile WrappedSourceFile { get; set; }

            public void Dispose()
            {
                // Clearing the reference after disposing makes a second Dispose call do nothing.
                WrappedSourceFile?.Dispose();
                WrappedSourceFile = null;
            }
        }
    }
}
