/*
 * Supplies a referenced-file service for UdrClass envoys that forwards most of its state to the
 * referenced-file service of the referencing envoy, the UDR definition. OnAttached captures the
 * definition envoy and its service once, under the model read lock, and later members read through
 * those two fields. This service always reports itself as not dirty and not persistent, and saving
 * it to a stream throws NotSupportedException.
 */
using System;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Foundation;

namespace NationalInstruments.VI.SourceModel
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IReferencedFileService))]
    [BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
    public class UdrClassReferencedFileServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService() => new UdrClassReferencedFileService();

        private sealed class UdrClassReferencedFileService : ReferencedFileService
        {
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);

                // Later members use both cached fields without null checks, so OnAttached must
                // have run before any of them is called; the read lock is held while the
                // referencing envoy and its service are looked up.
                using (AssociatedEnvoy.EnvoyManager.AcquireModelReadLock())
                {
                    _udrDefinitionEnvoy = AssociatedEnvoy.EnvoyManager.ReferencingEnvoy;
                    _udrDefinitionReferencedFileService = (ReferencedFileService)_udrDefinitionEnvoy.GetReferencedFileService();
                }
            }

            public override Stream SaveReferencedFileToStream() => throw new NotSupportedException();

            protected override IReferencedFileStorageHelper CreateFileStorageHelper() => _udrDefinitionReferencedFileService.FileStorageHelper;

            public override ILockedSourceFile KeepReferencedFileInMemory() =>
                ReferencedFileLock.Acquire(_udrDefinitionEnvoy.QueryService<IReferencedFileOwner>().First());

            public override bool ReferencedFileLoaded => _udrDefinitionReferencedFileService.ReferencedFileLoaded;

            public override bool IsDirty => false;

            public override bool Refreshing => _udrDefinitionReferencedFileService.Refreshing;

            public override bool Hidden => _udrDefinitionReferencedFileService.Hidden;

            public override bool Persistent => false;

            public override bool HasSetLocation() => _udrDefinitionReferencedFileService.HasSetLocation();

            public override string StoragePath
            {
                get
                {
                    // Under an rcx repository the path is an attached value on the envoy's
                    // reference definition, not the definition service's path. The setter always
                    // writes to the definition's service, so in that case a value set here is not
                    // what this getter returns.
                    if (RcxKeywords.IsUnderRcxRepository(AssociatedEnvoy))
                    {
                        return (string)AttachedPropertyStorage.Instance.GetAttachedValue(RcxReferencedFileService.AssemblyStoragePathSymbol, AssociatedEnvoy.ReferenceDefinition, true);
                    }

                    return _udrDefinitionReferencedFileService.StoragePath;
                }
                set => _udrDefinitionReferencedFileService.StoragePath = value;
            }

            public override string RelativeStoragePath => _udrDefinitionReferencedFileService.RelativeStoragePath;

            private Envoy _udrDefinitionEnvoy;
            private ReferencedFileService _udrDefinitionReferencedFileService;
        }
    }
}
