/*
 * Declares, for each Scope hardware kind, which driver packages it needs and whether it can be
 * created as simulated hardware. The platform calls Build on one shared builder, and Build
 * registers each service against a kind type through the helper. Each driver package list holds
 * the standard package plus one Windows and one Linux package that match a device family.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.Scope.SystemDesign.SystemManagement;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// With the Shared creation policy, MEF builds a single instance of this builder per container,
    /// and the attribute binds it to the plugin's SystemModel namespace.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel")]
    public class ScopeHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            #region DAQmx RequiredSoftwareServices

            //Used for Scope USB and PXI DAQmx modules
            var requiredDaqmxSoftwareService = new SimpleRequiredSoftwareService(new[]
            {
                ScopePackageData.StandardDriverPackage,
                ScopePackageData.WindowsDriverPackageWithDaq,
                ScopePackageData.LinuxDriverPackageWithDaq
            });

            // The same service object backs all three DAQmx kinds, so editing its package list
            // changes the requirements of the PXI, desktop and USB DAQmx kinds together.
            helper.RegisterService<RequiredSoftwareService, ScopePxiModuleDAQmxKind>(requiredDaqmxSoftwareService);
            helper.RegisterService<RequiredSoftwareService, ScopeDesktopModuleDAQmxKind>(requiredDaqmxSoftwareService);
            helper.RegisterService<RequiredSoftwareService, ScopeUsbDeviceDAQmxKind>(requiredDaqmxSoftwareService);

            // The 5110 list differs from the DAQmx list only in its Windows and Linux packages,
            // which are the 511x variants; the standard package is common to every list.
            var requiredSoftwareService5110 = new SimpleRequiredSoftwareService(new[]
            {
                ScopePackageData.StandardDriverPackage,
                ScopePackageData.WindowsDriverPackageWith511x,
                ScopePackageData.LinuxDriverPackageWith511x
            });

            helper.RegisterService<RequiredSoftwareService, ScopePxiModule5110Kind>(requiredSoftwareService5110);

            var requiredSoftwareService5164 = new SimpleRequiredSoftwareService(new[]
            {
                ScopePackageData.StandardDriverPackage,
                ScopePackageData.WindowsDriverPackageWith516x,
                ScopePackageData.LinuxDriverPackageWith516x
            });

            helper.RegisterService<RequiredSoftwareService, ScopePxiModule5164Kind>(requiredSoftwareService5164);

            var requiredSoftwareService517x = new SimpleRequiredSoftwareService(new[]
            {
                ScopePackageData.StandardDriverPackage,
                ScopePackageData.WindowsDriverPackageWith517x,
                ScopePackageData.LinuxDriverPackageWith517x
            });

            // The 517x service covers the whole 517x family through one kind rather than a kind
            // per model.
            helper.RegisterService<RequiredSoftwareService, ScopePxiModule517xKind>(requiredSoftwareService517x);

            #endregion //DAQmx RequiredSoftwareServices

            #region DAQmx creation support

            // The USB device kind uses the parameterless constructor, while the kinds below pass a
            // kind name (the desktop kind or the PXI chassis kind).
            helper.RegisterService<SimulatedCreationSupportService, ScopeUsbDeviceKind>(new SimulatedCreationSupportService());
            // Simulated creation is registered on the general desktop and USB kinds, not on their
            // DAQmx-specific kinds used for software requirements above.
            helper.RegisterService<SimulatedCreationSupportService, ScopeDesktopModuleKind>(new SimulatedCreationSupportService(DesktopKind.Name));

            //Used for Scope PXI DAQmx modules
            helper.RegisterService<SimulatedCreationSupportService, ScopePxiModuleDAQmxKind>(new SimulatedCreationSupportService(PxiChassisKind.Name));

            helper.RegisterService<SimulatedCreationSupportService, ScopePxiModule5164Kind>(new SimulatedCreationSupportService(PxiChassisKind.Name));

            #endregion //DAQmx creation support
        }
    }
}
