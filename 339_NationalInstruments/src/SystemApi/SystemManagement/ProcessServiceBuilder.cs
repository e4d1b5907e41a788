/*
 * Registers the discovery connection services and resource change services for each process kind
 * with the builder helper. Some instances are shared across kinds: one default change service
 * covers five kinds, and one auto-cable service covers both chassis and device. ChassisKind
 * receives both a connection service and a kernel-checker change service. HardwareKind receives
 * the default change service and also a firmware-update change service. The imported checker is
 * passed into the kernel-checker service when Build runs.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal sealed class ProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Set by composition; if Build ran before this import was satisfied, the kernel-checker
        /// service would receive null.
        /// </summary>
        [Import]
        private IncompleteKernelModuleInstallChecker IncompleteKernelModuleInstallChecker
        {
            get;
            set;
        }

        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            var accessoryToSlotConnectionService = new AccessoryToSlotConnectionProcessService();
            // Accessories are connected to slots by their own service.
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, AccessoryKind>(accessoryToSlotConnectionService);

            var moduleToChassisConnectionService = new ModuleToChassisConnectionService();
            // Modules are reparented into matching chassis slots, as described in
            // ModuleToChassisConnectionService.
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, ModuleKind>(moduleToChassisConnectionService);

            // These scenarios are supported by the default resource change service.
            var defaultSystemApiChangeService = new DefaultSystemApiResourceChangeService();
            helper.RegisterSystemApiResourceChangeService<ConnectorKind>(defaultSystemApiChangeService);
            helper.RegisterSystemApiResourceChangeService<HardwareKind>(defaultSystemApiChangeService);
            helper.RegisterSystemApiResourceChangeService<ModuleFunctionKind>(defaultSystemApiChangeService);
            helper.RegisterSystemApiResourceChangeService<SerialInterfaceKind>(defaultSystemApiChangeService);
            helper.RegisterSystemApiResourceChangeService<TargetKind>(defaultSystemApiChangeService);

            var firmwareUpdateResourceChangeService = new FirmwareUpdateResourceChangeService();
            // Registered through RegisterService instead of
            // RegisterSystemApiResourceChangeService, giving HardwareKind a second change service
            // next to the default one.
            helper.RegisterService<ResourceChangeService<ISystemApiBackEnd>, HardwareKind>(firmwareUpdateResourceChangeService);

            var networkInterfaceResourceChangeService = new SystemApiNetworkInterfaceResourceChangeService();
            helper.RegisterSystemApiResourceChangeService<NetworkInterfaceKind>(networkInterfaceResourceChangeService);
            var deviceAutoCableConnectionService = new DeviceAutoCableConnectionService();
            // The same instance serves chassis and device content, so any state it holds is shared
            // by both kinds.
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, ChassisKind>(deviceAutoCableConnectionService);
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, DeviceKind>(deviceAutoCableConnectionService);

            // Chassis resource changes go through the imported incomplete-kernel-module checker.
            var kernelCheckerChangeService = new KernelCheckerChangeService(IncompleteKernelModuleInstallChecker);
            helper.RegisterSystemApiResourceChangeService<ChassisKind>(kernelCheckerChangeService);
        }
    }
}
