/*
 * Registers MXI services with the process service builder helper for the three listed namespaces.
 * These are hardware match comparers for reconfigurable banks and connectors, plus a discovery
 * connection service. The part is shared, so Build registers one instance of each service per
 * builder.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Mxi.SystemManagement;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemDiagram.Design
{
    /// <summary>
    /// Service builder to register MXI related services to support the MXI specific model behavior.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel",
        "http://www.ni.com/SystemDesigner/Common/SystemModel",
        "http://www.ni.com/SystemDesigner/SystemModel")]
    internal class MxiMatchComparerServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IHardwareMatchComparer, ReconfigurableMxiBankKind>(new ReconfigurableMxiBankMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, ReconfigurableMxiConnectorKind>(new ReconfigurableMxiConnectorMatchComparer());
            // This service is registered against the general DeviceKind, not an MXI kind, so any
            // device process receives it.
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, DeviceKind>(new MxiDiscoveryConnectionService());
        }
    }
}
