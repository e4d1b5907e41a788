/*
 * Registers a factory that supplies the override mod-date URI service for UdrClass envoys, and
 * binds it only when the envoy sits under an rcx repository. The service builds its pseudo path
 * from the storage path of the envoy's referenced file service, passing null along when the envoy
 * or that service is missing.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IOverrideModDateUriService))]
    [BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
    internal sealed class UdrClassOverrideModDateUriServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<UdrClassOverrideModDateUriService>();
        }

        protected override bool VerifyBinding(Envoy envoy)
        {
            return RcxKeywords.IsUnderRcxRepository(envoy);
        }
    }

    internal sealed class UdrClassOverrideModDateUriService : EnvoyService, IOverrideModDateUriService
    {
        public string PseudoPath
        {
            get
            {
                var udrDefinitionLinkFileService = AssociatedEnvoy?.GetReferencedFileService();

                return FileStorageManager.BuildPseudoPath(udrDefinitionLinkFileService?.StoragePath);
            }
        }
    }
}
