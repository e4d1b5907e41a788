/*
 * Registers a ComponentEnvoyManagementService as the IEnvoyManagementService for ComponentKind
 * processes, from a shared composition part tied to a process service builder namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Builders/SystemDesigner/SystemModel")]
    internal class ComponentEnvoyManagementServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each Build call creates a new service instance; the service keeps no fields, so any
            // instance behaves the same.
            helper.RegisterService<IEnvoyManagementService, ComponentKind>(new ComponentEnvoyManagementService());
        }
    }
}
