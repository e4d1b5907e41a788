/*
 * Registers per-kind services for the scope hardware kinds through the process service builder
 * helper. Build creates required-software descriptions that group driver packages, along with
 * simulated-creation support, command content and resource change services, and registers each one
 * against one or more kinds. Where several kinds share a requirement or service, the same instance
 * is registered for all of them. The class is a MEF part selected by the namespace string in its
 * ProcessServiceBuilder attribute.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Scope.SystemDesign.Resources;
using NationalInstruments.Scope.SystemDesign.SystemManagement;
using NationalInstruments.Scope.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using DesktopModel = NationalInstruments.Desktop.SystemModel;
using PxiModel = NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// With CreationPolicy.Shared, MEF creates a single ScopeServiceBuilder per container instead
    /// of one per import.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ScopeServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One requirement object lists the standard package plus the Windows and Linux DAQ
            // packages. It is registered for the PXI, desktop and USB DAQmx kinds, so editing it
            // changes all three.
            var pxiScopeRequirement = new SimpleRequiredSoftwareService(
                ScopePackageData.StandardDriverPackage,
                ScopePackageData.WindowsDriverPackageWithDaq,
                ScopePackageData.LinuxDriverPackageWithDaq);
            helper.RegisterService<RequiredSoftwareService, ScopePxiModuleDAQmxKind>(pxiScopeRequirement);
            helper.RegisterService<RequiredSoftwareService, ScopeDesktopModuleDAQmxKind>(pxiScopeRequirement);
            helper.RegisterService<RequiredSoftwareService, ScopeUsbDeviceDAQmxKind>(pxiScopeRequirement);

            // The 5110, 5164 and 517x requirements each list only the standard package and one
            // Windows package, with no Linux package, unlike the DAQmx requirement above.
            var pic5110Requirement = new SimpleRequiredSoftwareService(
                ScopePackageData.StandardDriverPackage,
                ScopePackageData.WindowsDriverPackageWith511x);
            helper.RegisterService<RequiredSoftwareService, ScopePxiModule5110Kind>(pic5110Requirement);

            var pic5164Requirement = new SimpleRequiredSoftwareService(
                ScopePackageData.StandardDriverPackage,
                ScopePackageData.WindowsDriverPackageWith516x);
            helper.RegisterService<RequiredSoftwareService, ScopePxiModule5164Kind>(pic5164Requirement);

            var pic517xRequirement = new SimpleRequiredSoftwareService(
                ScopePackageData.StandardDriverPackage,
                ScopePackageData.WindowsDriverPackageWith517x);
            helper.RegisterService<RequiredSoftwareService, ScopePxiModule517xKind>(pic517xRequirement);

            // Simulated creation support is registered for four kinds only. The USB kind uses the
            // parameterless constructor, the desktop kind receives DesktopKind.Name, and the PXI
            // DAQmx and 5164 kinds receive PxiChassisKind.Name. The 5110 and 517x kinds get no
            // simulated-creation registration here.
            helper.RegisterService<SimulatedCreationSupportService, ScopeUsbDeviceKind>(new SimulatedCreationSupportService());
            helper.RegisterService<SimulatedCreationSupportService, ScopeDesktopModuleKind>(
                new SimulatedCreationSupportService(DesktopModel.DesktopKind.Name));
            helper.RegisterService<SimulatedCreationSupportService, ScopePxiModuleDAQmxKind>(
                new SimulatedCreationSupportService(PxiModel.PxiChassisKind.Name));
            helper.RegisterService<SimulatedCreationSupportService, ScopePxiModule5164Kind>(
                new SimulatedCreationSupportService(PxiModel.PxiChassisKind.Name));

            // One ScopeCommandContentService instance serves the PXI module, USB and desktop
            // kinds, so any state it holds is shared across them.
            var contentService = new ScopeCommandContentService();
            helper.RegisterService<CommandContentService, ScopePxiModuleKind>(contentService);
            helper.RegisterService<CommandContentService, ScopeUsbDeviceKind>(contentService);
            helper.RegisterService<CommandContentService, ScopeDesktopModuleKind>(contentService);

            // The resource change service is registered through SystemApiKindServiceUtilities
            // rather than directly on the helper, and only for ScopePxiModuleKind.
            var changeService = new ScopeResourceChangeService();
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<ScopePxiModuleKind>(helper, changeService);
        }
    }
}
