using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    /// <summary>
    /// A service factory that allows us to reference envoy services across AppDomains without requiring
    /// that everything is SerializableByteRefMarshalByRefObject
    /// </summary>
    class ProcessBackedEnvoyServiceFactory<TInterface, TClass> : IProcessBackedEnvoyServiceFactory<TInterface>
        where TInterface : class
        where TClass : EnvoyService, TInterface, new()
    {
        /// <summary>
        /// Creates the process backed envoy service
        /// </summary>
        /// <returns>The service factory</returns>
        public TInterface CreateProcessBackedEnvoyService()
        {
            // The new() constraint lets this build the concrete service directly, while callers
            // see it only through TInterface.
            return new TClass();
        }
    }
}
