/*
 * Registers the envoy management service for SoftwareKind processes and the process lifetime
 * service for TargetBaseKind processes, under the system model namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal class EnvoyManagementServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each registration pairs a service interface with the process kind it serves.
            helper.RegisterService<IEnvoyManagementService, SoftwareKind>(new LooseSoftwareEnvoyService());
            helper.RegisterService<IProcessLifetimeService, TargetBaseKind>(new TargetProcessLifetimeService());
        }
    }
}
