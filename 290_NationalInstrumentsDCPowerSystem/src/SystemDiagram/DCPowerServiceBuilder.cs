/*
 * Registers the DC power module kinds' services through the process service builder helper. These
 * cover required driver packages per module kind, simulated creation support, two System API
 * resource change services and command content.
 */
using NationalInstruments.DCPower.SystemDesign.SystemModel;
using NationalInstruments.DCPower.SystemDesign.SystemManagement;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.DCPower.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The shared creation policy makes the MEF container supply a single instance of this builder.
    /// ProcessServiceBuilder binds the builder to the given system model namespace string.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/DCPower.SystemDesign.plugin/SystemModel")]
    public class DCPowerServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The standard driver package, paired with the Windows and Linux DAQ packages, is
            // registered for the DAQmx module kind only.
            var requiredSoftwareServicePlatform = new SimpleRequiredSoftwareService(DCPowerPackageData.StandardDriverPackage,
                DCPowerPackageData.WindowsDriverPackageWithDaq, DCPowerPackageData.LinuxDriverPackageWithDaq);
            helper.RegisterService<RequiredSoftwareService, DCPowerPxiModuleDAQmxKind>(requiredSoftwareServicePlatform);

            // The same variable is reused for a second package set, which is registered for the
            // Atom kind instead.
            requiredSoftwareServicePlatform = new SimpleRequiredSoftwareService(DCPowerPackageData.DriverPackageForAtomicDevices,
                DCPowerPackageData.WindowsDriverPackageWith416x, DCPowerPackageData.LinuxRealTimeDriverPackageWith416x);
            helper.RegisterService<RequiredSoftwareService, DCPowerPxiModuleAtomKind>(requiredSoftwareServicePlatform);

            // Simulated creation support is given the PXI chassis kind name and registered against
            // DCPowerPxiModuleKind itself.
            helper.RegisterService<SimulatedCreationSupportService, DCPowerPxiModuleKind>(new SimulatedCreationSupportService(PxiChassisKind.Name));
            // Both resource change services are registered against the same module kind, in this
            // order.
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DCPowerPxiModuleKind>(helper, new DCPowerSystemApiResourceChangeService());
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DCPowerPxiModuleKind>(helper, new SharedDriverSpecificSystemApiResourceChangeService());

            helper.RegisterService<CommandContentService, DCPowerPxiModuleKind>(new DCPowerCommandContentService());
        }
    }
}
