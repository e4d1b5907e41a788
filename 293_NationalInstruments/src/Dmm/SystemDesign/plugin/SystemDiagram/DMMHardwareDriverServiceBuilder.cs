/*
 * Registers hardware driver requirements for the DMM module kinds. Build creates two driver
 * services, each a fixed list of three required packages. It registers the first for the PXI,
 * desktop and device DAQmx kinds, and the second for the same three variants of the 408x kinds.
 * Both lists share the base package and the support package at minimum version 20.0 and differ
 * only in their runtime package, which needs 19.1.0.
 */
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DMM.SystemDesign.plugin.SystemModel;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemDiagram
{
    /// <summary>
    /// Shared creation policy makes composition hand out a single builder instance to every
    /// importer.
    /// </summary>
    [PartCreationPolicyAttribute(CreationPolicy.Shared)]
    [ProcessServiceBuilderAttribute("http://www.ni.com/DMM.SystemDesign.plugin/SystemModel")]
    public class DMMHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // This one instance is registered three times below, so all DAQmx kinds report
            // identical driver requirements.
            var serviceSELBEDOR = new SimpleHardwareDriverService(
                new HardwareDriverPackageInfo[]
                        {
                        HardwareDriverPackageInfo.CreateBuilder("selbedor", "SELBEDOR")
                        .AsRequired(true).WithMinimumRequiredVersion("20.0").Build(),
                        HardwareDriverPackageInfo.CreateBuilder("selbedor-labview-nxg-5.0.0-support", "SELBEDOR Support for LabVIEW NXG 5.0")
                        .AsRequired(true).WithMinimumRequiredVersion("20.0").Build(),
                        HardwareDriverPackageInfo.CreateBuilder("selbedor-runtime-daqmx-devices", "SELBEDOR Runtime for NI 407x, 406x, and 4050 DMMs")
                        .AsRequired(true).WithMinimumRequiredVersion("19.1.0").Build(),
                        }
            );
            helper.RegisterService<IHardwareDriverService, DMMPxiModuleDAQmxKind>(serviceSELBEDOR);
            helper.RegisterService<IHardwareDriverService, DMMDesktopModuleDAQmxKind>(serviceSELBEDOR);
            helper.RegisterService<IHardwareDriverService, DMMDeviceModuleDAQmxKind>(serviceSELBEDOR);

            // The first two packages match the list above; only the third entry changes to the
            // 408x runtime.
            var serviceSELBEDOR_408x = new SimpleHardwareDriverService(
                new HardwareDriverPackageInfo[]
                        {
                        HardwareDriverPackageInfo.CreateBuilder("selbedor", "SELBEDOR")
                        .AsRequired(true).WithMinimumRequiredVersion("20.0").Build(),
                        HardwareDriverPackageInfo.CreateBuilder("selbedor-labview-nxg-5.0.0-support", "SELBEDOR Support for LabVIEW NXG 5.0")
                        .AsRequired(true).WithMinimumRequiredVersion("20.0").Build(),
                        HardwareDriverPackageInfo.CreateBuilder("selbedor-runtime-408x-devices", "SELBEDOR Runtime for NI 408x DMMs")
                        .AsRequired(true).WithMinimumRequiredVersion("19.1.0").Build()
                        }
            );
            // A kind that is left out of these three registrations gets no driver service from
            // this builder.
            helper.RegisterService<IHardwareDriverService, DMMPxiModule408xKind>(serviceSELBEDOR_408x);
            helper.RegisterService<IHardwareDriverService, DMMDesktopModule408xKind>(serviceSELBEDOR_408x);
            helper.RegisterService<IHardwareDriverService, DMMDeviceModule408xKind>(serviceSELBEDOR_408x);
        }
    }
}
