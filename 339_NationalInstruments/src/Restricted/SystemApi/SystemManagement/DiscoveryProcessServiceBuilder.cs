/*
 * Registers discovery process services with the helper it is given when Build runs. Two connection
 * services are each keyed to one kind. One resource-change instance is shared across four kinds,
 * and network interfaces get a separate resource-change service.
 */
using System.ComponentModel.Composition;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemApi.SystemManagement
{
    /// <summary>
    /// The attribute ties this builder to the two system model namespaces it lists.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel",
        "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class DiscoveryProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A new connection service is created on each Build call and registered under one kind
            // only.
            var accessoryToSlotConnection = new AccessoryToSlotConnectionProcessService();
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, AccessoryKind>(
                accessoryToSlotConnection);

            var moduleToChassisConnection = new ModuleToChassisConnectionService();
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, ModuleKind>(
                moduleToChassisConnection);

            // This one instance serves four kinds, so any state it keeps is common to them.
            var sharedResourceChangeService = new DefaultSystemApiResourceChangeService();
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<ConnectorKind>(helper, sharedResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<HardwareKind>(helper, sharedResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<ModuleFunctionKind>(helper, sharedResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<TargetKind>(helper, sharedResourceChangeService);
            // Network interfaces use their own service rather than the shared default.
            var localNicResourceChangeService = new SystemApiLocalNetworkInterfaceResourceChangeService();
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<NetworkInterfaceKind>(helper, localNicResourceChangeService);
        }
    }
}
