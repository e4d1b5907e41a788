using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Lifetime system factory for the <see cref="RegisterRcxRepositoryService"/>. Needed for
    /// converting the service factory to an envoy service factory and adding to pre-embedded
    /// envoys.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(EnvoyService))]
    [BindsToKeyword("BuildSpecification")]
    [BindsToKeyword("BuildSpecificationReference")]
    [ImmediateBind]
    public class RegisterRcxRepositoryServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // The service is created through the host rather than with new, so the host can supply
            // whatever it injects into envoy services.
            return Host.CreateInstance<RegisterRcxRepositoryService>();
        }
    }
}
