/*
 * Registers a factory that hands each envoy bound to the "DistributionDefinition" model type a
 * DistributionBuildMonitorService, exported under IEnvoyPermissions.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Envoy service factory to get <see cref="DistributionBuildMonitorService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IEnvoyPermissions))]
    [ProvidedInterface(typeof(DistributionBuildMonitorService))]
    [BindsToModelDefinitionType("DistributionDefinition")]
    internal class DistributionBuildLockDocumentServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // Each call makes a new instance, so this factory keeps no monitor state shared
            // between services.
            return new DistributionBuildMonitorService();
        }
    }
}
