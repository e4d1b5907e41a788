/*
 * Registers the DC power resource change service for PowerSupplyKind, so the service's bag mapping
 * is used for resources of that kind.
 */
using NationalInstruments.ZalvaRen.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.ZalvaRen.SystemDesigner
{
    /// <summary>
    /// A class to register the services with the system designer engine.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/ZalvaRen.SystemDesigner/SystemModel")]
    internal class ProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each Build call creates a new service, and the builder itself is shared because of
            // its creation policy.
            var dcPowerSysApiResourceChangeService = new DcPowerSystemApiResourceChangeService();
            helper.RegisterSystemApiResourceChangeService<PowerSupplyKind>(dcPowerSysApiResourceChangeService);
        }
    }
}
