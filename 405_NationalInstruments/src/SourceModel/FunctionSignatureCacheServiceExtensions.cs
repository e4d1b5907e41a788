using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The signature cache of an envoy's callable item, through the envoy: its <see cref="FunctionSignatureCacheService"/>
    /// (309's class editor reads whether a member is dynamic dispatch from it, 351's VI reads its cache service).
    /// </summary>
    public static class FunctionSignatureCacheServiceExtensions
    {
        /// <summary>Gets the signature cache service of the envoy, or null when it has none.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null.</returns>
        public static FunctionSignatureCacheService GetFunctionSignatureCacheService(this Envoy envoy)
        {
            return envoy.GetBasicCacheServices().OfType<FunctionSignatureCacheService>().FirstOrDefault();
        }

        /// <summary>Gets the cached signature of the envoy's item, or null when it has no service or the service is not
        /// initialized yet.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The cache, or null.</returns>
        public static FunctionSignatureCache GetFunctionSignatureCache(this Envoy envoy)
        {
            var cacheService = envoy.GetFunctionSignatureCacheService();
            return cacheService != null && cacheService.Initialized ? cacheService.FunctionSignatureCache : null;
        }
    }
}
