/*
 * Supplies the envoy service that manages the signature cache for Matlab entry points. The nested
 * service either builds a new cache from its host or takes one already stored in user settings for
 * its envoy.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// The service factory for the Matlab entry point.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType(MatlabEntryPoint.ElementName, "http://www.ni.com/Matlab")]
    [BindOnLoaded]
    public class MatlabEntryPointCacheServiceFactory : EnvoyServiceFactory
    {
        private class MatlabEntryPointCacheService : ExternalLibraryEntryPointCacheService
        {
            protected override BasicModelCache CreateBasicModelCache()
            {
               // The new signature cache gets a create info tied to the service's host.
               return MatlabEntryPointSignatureCache.CreateSignatureCache(new ElementCreateInfo(Host));
            }

            protected override BasicModelCache GetCacheFromUserSettings()
            {
                // If user settings hold no MatlabEntryPointSignatureCache for the envoy,
                // FirstOrDefault makes this return null.
                return DefinitionCacheUserSetting.GetDefinitionCaches<MatlabEntryPointSignatureCache>(AssociatedEnvoy).FirstOrDefault();
            }
        }

        /// <summary>
        /// Each call returns a new nested cache service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new MatlabEntryPointCacheService();
        }
    }
}
