/*
 * Registers discovery services with the supplied helper, keyed by model kind. Accessory and module
 * kinds each get their own connection service. One resource change instance is shared by the
 * connector, hardware, module function and target kinds, while network interface kinds get a
 * separate one.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Under the shared MEF creation policy, the container creates a single builder instance and
    /// hands it to every import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.vendor.example/SystemDesigner/SystemModel", "http://www.vendor.example/SystemDesigner/Common/SystemModel")]
    internal class DiscoveryProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Discovery Connection Process Services
            IDiscoveryConnectionProcessService<ISystemApiBackEnd> accessoryConnectionProcessService = new AccessoryToSlotConnectionProcessService();
            // The service is registered under the connection interface type for the accessory kind
            // only; the module kind gets its own registration below.
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, AccessoryKind>(accessoryConnectionProcessService);
            IDiscoveryConnectionProcessService<ISystemApiBackEnd> moduleConnectionProcessService = new ModuleToChassisConnectionService();
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, ModuleKind>(moduleConnectionProcessService);
            // This one instance is reused for four kinds, so any state it keeps is shared between
            // them.
            DefaultSystemApiResourceChangeService systemApiResourceChangeService = new DefaultSystemApiResourceChangeService();
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<ConnectorKind>(helper, systemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<HardwareKind>(helper, systemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<ModuleFunctionKind>(helper, systemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<TargetKind>(helper, systemApiResourceChangeService);
            SystemApiLocalNetworkInterfaceResourceChangeService systemApiLocalNetworkInterfaceResourceChangeService = new SystemApiLocalNetworkInterfaceResourceChangeService();
            // Network interface kinds use a separate resource change service instead of the shared
            // default instance.
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<NetworkInterfaceKind>(helper, systemApiLocalNetworkInterfaceResourceChangeService);
        }
    }
}
