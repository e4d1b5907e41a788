/*
 * Supplies signature-cache services for JavaScript library entry point envoys: each CreateService
 * call returns a new nested service, which either builds a fresh JSLibraryEntryPointSignatureCache
 * on the envoy's host or takes one stored in user settings for its associated envoy.
 */
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType(JSLibraryEntryPoint.ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
    [BindOnLoaded]
    public class JSLibraryEntryPointCacheServiceFactory : EnvoyServiceFactory
    {
        #region EnvoyServiceFactory Members
        /// <summary>
        /// An implementation of ExternalLibraryEntryPointCacheService that
        /// generates JSLibraryEntryPointSignatureCachea for its JSLibraryEntryPointEnvoy.
        /// </summary>
        private class JSLibraryEntryPointCacheService : ExternalLibraryEntryPointCacheService
        {
            protected override BasicModelCache CreateBasicModelCache()
            {
                // Goes through the same factory method the XML parser uses, so a new cache is
                // initialized like a loaded one.
                return JSLibraryEntryPointSignatureCache.CreateSignatureCache(new ElementCreateInfo(Host));
            }

            protected override BasicModelCache GetCacheFromUserSettings()
            {
                // Only the first stored cache of this type is used; FirstOrDefault yields null
                // when user settings hold none.
                return DefinitionCacheUserSetting
                    .GetDefinitionCaches<JSLibraryEntryPointSignatureCache>(AssociatedEnvoy)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Override to create a new instance of your EnvoyService
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new JSLibraryEntryPointCacheService();
        }
        #endregion
    }
}
