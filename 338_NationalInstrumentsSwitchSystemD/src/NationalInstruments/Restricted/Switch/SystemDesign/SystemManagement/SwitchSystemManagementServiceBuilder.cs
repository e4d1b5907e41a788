/*
 * Connects switch-related kinds to the process services the host looks up for them whenever it
 * calls Build on this shared builder. A single resource-change service instance backs the PXI
 * module, card and device kinds, while the DAQmx module kind gets its own driver-specific one. Two
 * required-software configurations are built: one for the DAQmx module, carrier and card kinds,
 * and one with CA4 packages for the CA4 module kind. The PXI module kind also gets
 * simulated-creation support tied to the PXI chassis kind, and one connection service covers the
 * card and device kinds.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Switch.SystemDesign.SystemManagement;
using NationalInstruments.Switch.SystemDesign.SystemModel;

namespace NationalInstruments.Restricted.Switch.SystemDesign.SystemManagement
{
    /// <summary>
    ///  Registers services <see cref="SwitchSystemManagementServiceBuilder"/> and connects kinds to services, they will provide.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Switch.SystemDesign.plugin/SystemModel")]
    public class SwitchSystemManagementServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // This one instance is registered for three kinds below, so any state it keeps is
            // shared by the module, card and device kinds.
            var switchResourceChangeService = new SwitchSystemApiResourceChangeService();

            // Register Switch service to refresh with tag registrar service
            helper.RegisterSystemApiResourceChangeService<SwitchPxiModuleKind>(switchResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<SwitchBlockCardKind>(switchResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<SwitchBlockDeviceKind>(switchResourceChangeService);

            // The DAQmx module kind does not share the switch instance above; it gets a separate
            // driver-specific service.
            helper.RegisterSystemApiResourceChangeService<SwitchPxiModuleDAQmxKind>(new SharedDriverSpecificSystemApiResourceChangeService());
            // This package set is registered for three kinds: the DAQmx module, the carrier and
            // the card.
            var switchRequiredSoftwareService = new SimpleRequiredSoftwareService(
                SwitchPackageData.StandardDriverPackage,
                SwitchPackageData.WindowsDriverPackageWithDaq,
                SwitchPackageData.LinuxDriverPackageWithDaq);
            helper.RegisterService<RequiredSoftwareService, SwitchPxiModuleDAQmxKind>(switchRequiredSoftwareService);
            helper.RegisterService<RequiredSoftwareService, SwitchBlockCarrierKind>(switchRequiredSoftwareService);
            helper.RegisterService<RequiredSoftwareService, SwitchBlockCardKind>(switchRequiredSoftwareService);

            // Reassigning the variable does not affect the earlier registrations, which already
            // hold the first instance; this second set pairs the standard package with the CA4
            // Windows and Linux real-time packages.
            switchRequiredSoftwareService = new SimpleRequiredSoftwareService(
                SwitchPackageData.StandardDriverPackage,
                SwitchPackageData.WindowsDriverPackageWithCA4,
                SwitchPackageData.LinuxRealTimeDriverPackageWithCA4);
            helper.RegisterService<RequiredSoftwareService, SwitchPxiModuleCA4Kind>(switchRequiredSoftwareService);

            // Simulated creation for PXI module kinds is keyed to the PXI chassis kind name.
            helper.RegisterService<SimulatedCreationSupportService, SwitchPxiModuleKind>(new SimulatedCreationSupportService(PxiChassisKind.Name));

            // One discovery connection service instance is shared by the card and device kinds.
            var switchBlockConnectionService = new SwitchBlockConnectionService();
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, SwitchBlockCardKind>(switchBlockConnectionService);
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, SwitchBlockDeviceKind>(switchBlockConnectionService);
        }
    }
}
