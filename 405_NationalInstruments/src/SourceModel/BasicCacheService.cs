using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of the services that cache what they work out from an envoy's definition, with the state of their
    /// initialization.
    /// </summary>
    public abstract class BasicCacheService : EnvoyService
    {
        /// <summary>The XML namespace of the properties the cache services attach.</summary>
        public const string BasicCacheServiceNamespaceName = "http://www.ni.com/PlatformFramework/BasicCacheService";

        /// <summary>Gets or sets the state of the service's initialization.</summary>
        internal InitializationFlags InitializationState { get; set; }
    }
}
