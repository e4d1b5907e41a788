/*
 * Attaches palette, icon, help and example metadata to the PCI-5421 catalog item through
 * attributes on an empty addendum class, and tells the host which driver packages each waveform
 * generator kind depends on. Build creates two driver services. The first lists both packages and
 * serves the PXI, desktop and device DAQmx kinds. The second lists only the base package and
 * serves the PXI, desktop and device 5433 kinds. Each service is registered once per kind, so the
 * kinds in a group share one instance and one package list.
 */
using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    /// <summary>
    /// Add an attribute on ICatalogMetadataAddendum to represent its path on Palette.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5421DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5421DisplayInfo), "NI_PCI_5421",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", 
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        ParentCategory = typeof(DesktopWaveformGeneratorsPaletteCategory),
        Weight = .23)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
                                              PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
                                              IconViewIconPath = @"pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [MetaDiagram.SourceModel.WithContextHelpMetadata("PCI-5421", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]  
    public class NIPCI5421DisplayInfo : ICatalogMetadataAddendum<NIPCI5421CatalogItem>
    {
    }

    /// <summary>
    /// Registers the hardware driver services required by the waveform generator kinds.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(OwningCatalog.Namespace)]
    public class FgenHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Build the instance for HardwareDriverService.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Both package entries are built with AsRequired(true), each with its own minimum
            // version, so a DAQmx-based kind depends on the base driver package and the DAQmx
            // runtime package together.
            var fgenSpecificHardwareDriverService = new SimpleHardwareDriverService(new[] { HardwareDriverPackageInfo.CreateBuilder("ni-fgen", "NI-FGEN").AsRequired(true).WithMinimumRequiredVersion("18.5").Build(),
                                                                                                 HardwareDriverPackageInfo.CreateBuilder("ni-fgen-runtime-daqmx-devices", "NI-FGEN Runtime for NI-DAQmx-Based Waveform Generators").AsRequired(true).WithMinimumRequiredVersion("18.1").Build()} );
            // This one service object is registered for the PXI, desktop and device DAQmx kinds.
            // Changing the list above changes what all three report.
            helper.RegisterService<IHardwareDriverService, FgenPxiModuleDAQmxKind>(fgenSpecificHardwareDriverService);
            helper.RegisterService<IHardwareDriverService, FgenDesktopModuleDAQmxKind>(fgenSpecificHardwareDriverService);
            helper.RegisterService<IHardwareDriverService, FgenDeviceModuleDAQmxKind>(fgenSpecificHardwareDriverService);

            // Reassigning the local variable leaves the service already registered for the DAQmx
            // kinds unchanged. The 5433 kinds get a new instance that lists only the base package,
            // without the DAQmx runtime package.
            fgenSpecificHardwareDriverService = new SimpleHardwareDriverService(new[] { HardwareDriverPackageInfo.CreateBuilder("ni-fgen", "NI-FGEN").AsRequired(true).WithMinimumRequiredVersion("18.5").Build() });
            // These three registrations use the second instance, so the PXI, desktop and device
            // 5433 kinds share its single-package list.
            helper.RegisterService<IHardwareDriverService, FgenPxiModule5433Kind>(fgenSpecificHardwareDriverService);
            helper.RegisterService<IHardwareDriverService, FgenDesktopModule5433Kind>(fgenSpecificHardwareDriverService);
            helper.RegisterService<IHardwareDriverService, FgenDeviceModule5433Kind>(fgenSpecificHardwareDriverService);
        }
    }
}
