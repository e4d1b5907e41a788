/*
 * When the composition host calls Build for the system model URI, this builder creates a single
 * HardwareExportChangeService from host services. It registers that instance for hardware,
 * connector and module-function resource kinds.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemDiagram.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemDiagram.SourceModel
{
    /// <summary>
    /// With Shared creation, the container keeps one builder instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class ProcessServiceBuilder : IProcessServiceBuilder
    {
        private readonly ICompositionHost _host;

        [ImportingConstructor]
        public ProcessServiceBuilder(ICompositionHost host)
        {
            _host = host;
        }

        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One instance serves all three kinds. The package manager comes from an OrDefault
            // lookup, so it can be null, and then driver runtime queries are skipped.
            var hardwareExportChangeService = new HardwareExportChangeService(
                    _host.GetSharedExportedValue<IScheduledActivityManager>(), 
                    _host.GetSharedExportedValueOrDefault<PackageManagerWrapper>());
            helper.RegisterSystemApiResourceChangeService<HardwareKind>(hardwareExportChangeService);
            helper.RegisterSystemApiResourceChangeService<ConnectorKind>(hardwareExportChangeService);
            helper.RegisterSystemApiResourceChangeService<ModuleFunctionKind>(hardwareExportChangeService);
        }
    }
}
