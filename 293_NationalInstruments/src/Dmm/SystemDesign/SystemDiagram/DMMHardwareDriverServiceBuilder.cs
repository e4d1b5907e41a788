/*
 * Registers, through the process service builder helper, the driver packages each DMM hardware
 * kind requires and how simulated instances of the DMM kinds are created. Build makes two
 * SimpleRequiredSoftwareService objects: one lists the standard package plus the Windows and Linux
 * DAQmx packages, the other the standard package plus the 408x variants. Each object is registered
 * for the PXI, desktop and USB kinds of its family. Build then registers simulated creation
 * support for the USB, desktop and PXI module kinds. MEF shares one builder instance because of
 * CreationPolicy.Shared.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DMM.SystemDesign.SystemManagement;
using NationalInstruments.DMM.SystemDesign.SystemModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using DesktopModuleKind = NationalInstruments.DMM.SystemDesign.SystemModel.DMMDesktopModuleKind;
using PxiModuleKind = NationalInstruments.DMM.SystemDesign.SystemModel.DMMPxiModuleKind;
using DMMUsbDeviceKind = NationalInstruments.DMM.SystemDesign.SystemModel.DMMUsbDeviceKind;

namespace NationalInstruments.DMM.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Registers DMM system module requirements from System Configuration, and simulated instrument support.
    /// </summary>
    [ProcessServiceBuilder("http://www.instrumentvendor.example/DMM.SystemDesign.plugin/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DMMHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Build the instrument software requirements.
        /// </summary>
        /// <param name="helper">Instrument build helper.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // HW drivers, DAQmx        
            var daqmx = new SimpleRequiredSoftwareService(new[] {
                DMMPackageData.StandardDriverPackage, DMMPackageData.WindowsDriverPackageWithDaq, DMMPackageData.LinuxDriverPackageWithDaq });
            // A single daqmx object backs all three DAQmx kinds, so they report an identical
            // package list, and editing that list changes the requirement for PXI, desktop and USB
            // at once.
            helper.RegisterService<RequiredSoftwareService, DMMPxiModuleDAQmxKind>(daqmx);
            helper.RegisterService<RequiredSoftwareService, DMMDesktopModuleDAQmxKind>(daqmx);
            helper.RegisterService<RequiredSoftwareService, DMMUsbDeviceDAQmxKind>(daqmx);

            // HW drivers, 408x drivers
            var module408x = new SimpleRequiredSoftwareService(new[] {
                DMMPackageData.StandardDriverPackage, DMMPackageData.WindowsDriverPackageWith408x, DMMPackageData.LinuxDriverPackageWith408x });
            // This block follows the DAQmx pattern; a new 408x bus kind needs its own
            // RegisterService line here, or it gets no package requirement.
            helper.RegisterService<RequiredSoftwareService, DMMPxiModule408xKind>(module408x);
            helper.RegisterService<RequiredSoftwareService, DMMDesktopModule408xKind>(module408x);
            helper.RegisterService<RequiredSoftwareService, DMMUsbDevice408xKind>(module408x);

            // Simulated creation
            helper.RegisterService<SimulatedCreationSupportService, DMMUsbDeviceKind>(new SimulatedCreationSupportService());
            // Unlike the USB registration, the desktop and PXI registrations pass a kind name to
            // the SimulatedCreationSupportService constructor, DesktopKind.Name here and
            // PxiChassisKind.Name below.
            helper.RegisterService<SimulatedCreationSupportService, DesktopModuleKind>(new SimulatedCreationSupportService(DesktopKind.Name));
            helper.RegisterService<SimulatedCreationSupportService, PxiModuleKind>(new SimulatedCreationSupportService(PxiChassisKind.Name));
        }
    }
}
