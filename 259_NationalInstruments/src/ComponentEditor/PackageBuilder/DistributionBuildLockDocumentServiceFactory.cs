/*
 * Supplies the ILockDocument envoy service for envoys bound to the DistributionDefinition model
 * type, with each CreateService call returning a new DistributionBuildMonitorService.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [ProvidedInterface(typeof(DistributionBuildMonitorService))]
    [BindsToModelDefinitionType("DistributionDefinition")]
    internal class DistributionBuildLockDocumentServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new DistributionBuildMonitorService();
        }
    }
}
