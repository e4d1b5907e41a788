/*
 * Registers the DMM plug-in's services with the system design model when the host calls Build. The
 * registrations cover required driver software for each DAQmx and 408x device kind,
 * simulated-creation support for the USB, desktop and PXI kinds, and one command content service
 * shared by those three kinds. Each call pairs a service type with a kind type.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Dmm.SystemDesign.SystemManagement;
using NationalInstruments.Dmm.SystemDesign.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Desktop.SystemModel;

namespace NationalInstruments.Dmm.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The shared creation policy makes MEF supply a single instance of this builder to every
    /// importer.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilderAttribute("http://www.ni.com/DMM.SystemDesign.plugin/SystemModel")]
    public class DmmServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Your plug-in defines a new type. You must call methods on this interface
            // to register that type with the system definition design model.
            var drivers = new SimpleRequiredSoftwareService(
                DmmPackageData.StandardDriverPackage,
                DmmPackageData.WindowsDriverPackageWithDaq,
                DmmPackageData.LinuxDriverPackageWithDaq);
            // The same drivers instance is registered for all three DAQmx kinds, so they share one
            // package list.
            helper.RegisterService<RequiredSoftwareService, DmmPxiModuleDAQmxKind>(drivers);
            helper.RegisterService<RequiredSoftwareService, DmmDesktopModuleDAQmxKind>(drivers);
            helper.RegisterService<RequiredSoftwareService, DmmUsbDeviceDAQmxKind>(drivers);
            
            // Reassigning the local variable leaves the three calls above with the DAQmx instance
            // they already received; this new instance carries the 408x packages.
            drivers = new SimpleRequiredSoftwareService(
                DmmPackageData.StandardDriverPackage,
                DmmPackageData.WindowsDriverPackageWith408x,
                DmmPackageData.LinuxRealTimeDriverPackageWith408x);
            helper.RegisterService<RequiredSoftwareService, DmmPxiModule408xKind>(drivers);
            helper.RegisterService<RequiredSoftwareService, DmmDesktopModule408xKind>(drivers);
            helper.RegisterService<RequiredSoftwareService, DmmUsbDevice408xKind>(drivers);

            // The USB kind uses the parameterless constructor, while the desktop and PXI kinds
            // pass the name of DesktopKind and PxiChassisKind respectively.
            helper.RegisterService<SimulatedCreationSupportService, DmmUsbDeviceKind>(new SimulatedCreationSupportService());
            helper.RegisterService<SimulatedCreationSupportService, DmmDesktopModuleKind>(new SimulatedCreationSupportService(DesktopKind.Name));
            helper.RegisterService<SimulatedCreationSupportService, DmmPxiModuleKind>(new SimulatedCreationSupportService(PxiChassisKind.Name));

            // One command content instance is created and reused for all three kinds.
            var dmmCommandContentService = new DmmCommandContentService();
            helper.RegisterService<CommandContentService, DmmDesktopModuleKind>(dmmCommandContentService);
            helper.RegisterService<CommandContentService, DmmPxiModuleKind>(dmmCommandContentService);
            helper.RegisterService<CommandContentService, DmmUsbDeviceKind>(dmmCommandContentService);
        }
    }
}
