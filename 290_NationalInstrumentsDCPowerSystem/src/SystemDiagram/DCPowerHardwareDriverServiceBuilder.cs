using NationalInstruments.DCPower.SystemDesign.SystemManagement;
using NationalInstruments.DCPower.SystemDesign.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.DCPower.SystemDesign.SystemDiagram
{
    /// <summary>
    /// <see cref="IProcessServiceBuilder"/> for the DC Power device driver.
    /// Registers the driver packages required on Windows and Linux, simulation support
    /// and the handling of resource changes for DC Power modules.
    /// </summary>
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel")]
    public class DCPowerHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Simulation and resource-change handling are registered against the base
        /// DCPowerPxiModuleKind rather than the two specific kinds.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The standard package is listed in both sets; only the Windows and Linux packages
            // differ between the DAQmx kind and the Atom kind.
            var mod1 = new SimpleRequiredSoftwareService
            (
                new HardwareDriverPackageInfo[]
                {
                    DCPowerPackageData.StandardDriverPackage,
                    DCPowerPackageData.WindowsDriverPackageWithDaq,
                    DCPowerPackageData.LinuxDriverPackageWithDaq
                }
            );

            // Each registration is keyed by its module kind, so DAQmx-kind modules get only the
            // DAQ package set defined above and never the 416x set.
            helper.RegisterService<RequiredSoftwareService, DCPowerPxiModuleDAQmxKind>(mod1);

            var mod2 = new SimpleRequiredSoftwareService
            (
                new HardwareDriverPackageInfo[]
                {
                    DCPowerPackageData.StandardDriverPackage,
                    DCPowerPackageData.WindowsDriverPackageWith416x,
                    DCPowerPackageData.LinuxDriverPackageWith416x
                }
            );

            // Atom-kind modules need the 416x driver packages on Windows and Linux instead of the
            // DAQ variants.
            helper.RegisterService<RequiredSoftwareService, DCPowerPxiModuleAtomKind>(mod2);

            // For simulation support (i.e.: Use DCPower devices when only NI-DAQmx is installed), create a new
            // SimulatedCreationSupportService which lets us create a simulated resource under the specified parent.

            helper.RegisterService<SimulatedCreationSupportService, DCPowerPxiModuleKind>(new SimulatedCreationSupportService(PxiChassisKind.Name));

            // Handling for changes to system resources
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DCPowerPxiModuleKind>(helper, new DCPowerSystemApiResourceChangeService());
        }
    }
}
