/*
 * Registers a factory, bound on load to shared-library entry-point envoys, whose service supplies
 * the entry point's signature cache. CreateService returns a private service subclass that can get
 * a cache in two ways: build a new signature cache from the envoy's host, or reuse the first cache
 * of that type already stored in the user settings for the associated envoy.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Factory class for the <see cref="SharedLibraryEntryPointCacheService"/> service.
    /// All environment specific services require a factory to create the service for an
    /// associated envoy type.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType(SharedLibraryEntryPoint.ElementName, "http://www.ni.com/ExternalCode")]
    [BindOnLoaded]
    internal class SharedLibraryEntryPointCacheServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// <see cref="EnvoyServiceFactory.CreateService"/>
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new SharedLibraryEntryPointCacheService();
        }

        private class SharedLibraryEntryPointCacheService : ExternalLibraryEntryPointCacheService
        {
            protected override BasicModelCache CreateBasicModelCache()
            {
                // The cache comes from the cache type's own factory, using element-create info
                // built from the service's host.
                return SharedLibraryEntryPointSignatureCache.SharedLibraryEntryPointSignatureCacheFactory(new ElementCreateInfo(Host));
            }

            protected override BasicModelCache GetCacheFromUserSettings()
            {
                // FirstOrDefault gives null when the user settings hold no cache of this type for
                // the envoy, and only the first is used when several are stored.
                return DefinitionCacheUserSetting.GetDefinitionCaches<SharedLibraryEntryPointSignatureCache>(AssociatedEnvoy).FirstOrDefault();
            }
        }
    }
}
