/*
 * Registers, for each DAQmx hardware kind, the services that describe its required driver software
 * and its support for simulated creation. Two driver package descriptors are built once as static
 * fields; they differ only in their minimum required version. One SimpleRequiredSoftwareService
 * per descriptor is shared by every kind that uses it. Field DAQ banks and devices get the package
 * with the higher minimum, and the seven other kinds get the standard one.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Shared creation policy gives one builder instance per composition container, and the
    /// namespace argument ties this builder to the DAQmx system model.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")]
    [PartMetadata("LicenseIdentifier", new object[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class DAQmxHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        // Internal so other plugin code can refer to the same descriptor the network kinds are
        // registered with.
        internal static readonly HardwareDriverPackageInfo DriverPackageForNetworkDevices
            = HardwareDriverPackageInfo.CreateBuilder("ni-daqmx", "NI-DAQmx")
            .AsRequired(true).WithMinimumRequiredVersion("19.5.0").Build();

        internal static readonly HardwareDriverPackageInfo StandardDriverPackage
          = HardwareDriverPackageInfo.CreateBuilder("ni-daqmx", "NI-DAQmx")
          .AsRequired(true).WithMinimumRequiredVersion("17.5.0").Build();

        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The same service object is registered for all seven standard kinds, so they all
            // report the identical package requirement.
            var serialDriverService = new SimpleRequiredSoftwareService(StandardDriverPackage);
            helper.RegisterService<RequiredSoftwareService, DAQDeviceKind>(serialDriverService);
            helper.RegisterService<RequiredSoftwareService, DAQAccessoryKind>(serialDriverService);
            helper.RegisterService<RequiredSoftwareService, DAQPXIModuleKind>(serialDriverService);
            helper.RegisterService<RequiredSoftwareService, DAQDesktopModuleKind>(serialDriverService);
            helper.RegisterService<RequiredSoftwareService, CompactDAQModuleKind>(serialDriverService);
            helper.RegisterService<RequiredSoftwareService, DAQChassisKind>(serialDriverService);
            helper.RegisterService<RequiredSoftwareService, CompactDAQKind>(serialDriverService);

            var networkDriverService = new SimpleRequiredSoftwareService(DriverPackageForNetworkDevices);
            helper.RegisterService<RequiredSoftwareService, FieldDAQBankKind>(networkDriverService);
            helper.RegisterService<RequiredSoftwareService, FieldDAQDeviceKind>(networkDriverService);
            // DAQ devices and chassis get the default simulated-creation service. PXI and desktop
            // modules are given the name of the kind they belong under, and CompactDAQ modules use
            // a dedicated subclass. Accessories, CompactDAQ chassis and field DAQ kinds get none
            // here.
            helper.RegisterService<SimulatedCreationSupportService, DAQDeviceKind>(new SimulatedCreationSupportService());
            helper.RegisterService<SimulatedCreationSupportService, DAQChassisKind>(new SimulatedCreationSupportService());
            helper.RegisterService<SimulatedCreationSupportService, DAQPXIModuleKind>(new SimulatedCreationSupportService(PxiChassisKind.Name));
            helper.RegisterService<SimulatedCreationSupportService, DAQDesktopModuleKind>(new SimulatedCreationSupportService(DesktopKind.Name));
            helper.RegisterService<SimulatedCreationSupportService, CompactDAQModuleKind>(new CompactDaqModuleSimulatedCreationSupportService());
        }
    }
}
