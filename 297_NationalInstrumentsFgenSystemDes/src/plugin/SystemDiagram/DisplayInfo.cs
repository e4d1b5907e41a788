using System.ComponentModel.Composition;
using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    // 5442
    /// <summary>
    /// Metadata for <see cref="NIPXI5442CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5442DisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5442DisplayInfo), "NI_PXI_5442", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.07)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5442", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPXI5442DisplayInfo : ICatalogMetadataAddendum<NIPXI5442CatalogItem> { }

    // 5413
    /// <summary>
    /// Metadata for 1CH version of <see cref="JalmeTec54131CHCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54131CHDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54131CHDisplayInfo), "NI_PXIe_5413__1CH_", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.08)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5413 (1CH)", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec54131CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54131CHCatalogItem> { }

    /// <summary>
    /// Metadata for 2CH version of <see cref="JalmeTec54132CHCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54132CHDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54132CHDisplayInfo), "NI_PXIe_5413__2CH_", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.09)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5413 (2CH)", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec54132CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54132CHCatalogItem> { }

    // 5423
    /// <summary>
    /// Metadata for 1CH version of <see cref="JalmeTec54231CHCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54231CHDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54231CHDisplayInfo), "NI_PXIe_5423__1CH_", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.1)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5423 (1CH)", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec54231CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54231CHCatalogItem> { }

    /// <summary>
    /// Metadata for 2CH version of <see cref="JalmeTec54232CHCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54232CHDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54232CHDisplayInfo), "NI_PXIe_5423__2CH_", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.11)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5423 (2CH)", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec54232CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54232CHCatalogItem> { }

    // 5433
    /// <summary>
    /// Metadata for 1CH version of <see cref="JalmeTec54331CHCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54331CHDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54331CHDisplayInfo), "NI_PXIe_5433__1CH_", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.12)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5433 (1CH)", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec54331CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54331CHCatalogItem> { }

    /// <summary>
    /// Metadata for 2CH version of <see cref="JalmeTec54332CHCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54332CHDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54332CHDisplayInfo), "NI_PXIe_5433__2CH_", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.13)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5433 (2CH)", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec54332CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54332CHCatalogItem> { }

    // 5442
    /// <summary>
    /// Metadata for <see cref="JalmeTec5442CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5442DisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5442DisplayInfo), "NI_PXIe_5442", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.14)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5442", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec5442DisplayInfo : ICatalogMetadataAddendum<JalmeTec5442CatalogItem> { }

    /// <summary>
    /// Metadata for <see cref="JalmeTec5442NoDriverCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5442NoDriverDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5442NoDriverDisplayInfo), "NI_PXIe_5442_No_Driver", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.15)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5442 No Driver", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec5442NoDriverDisplayInfo : ICatalogMetadataAddendum<JalmeTec5442NoDriverCatalogItem> { }

    // 5450
    /// <summary>
    /// Metadata for <see cref="JalmeTec5450CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5450DisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5450DisplayInfo), "NI_PXIe_5450", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.16)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5450", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec5450DisplayInfo : ICatalogMetadataAddendum<JalmeTec5450CatalogItem> { }

    /// <summary>
    /// Metadata for <see cref="JalmeTec5450NoDriverCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5450NoDriverDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5450NoDriverDisplayInfo), "NI_PXIe_5450_No_Driver", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.17)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5450 No Driver", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec5450NoDriverDisplayInfo : ICatalogMetadataAddendum<JalmeTec5450NoDriverCatalogItem> { }

    // 5451
    /// <summary>
    /// Metadata for <see cref="JalmeTec5451CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5451DisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5451DisplayInfo), "NI_PXIe_5451", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.18)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5451", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec5451DisplayInfo : ICatalogMetadataAddendum<JalmeTec5451CatalogItem> { }
    /// <summary>
    /// Metadata for <see cref="JalmeTec5451NoDriverCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5451NoDriverDisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5451NoDriverDisplayInfo), "NI_PXIe_5451_No_Driver", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.19)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5451 No Driver", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class JalmeTec5451NoDriverDisplayInfo : ICatalogMetadataAddendum<JalmeTec5451NoDriverCatalogItem> { }

    // 5402
    /// <summary>
    /// Metadata for <see cref="NIPCI5402CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5402DisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5402DisplayInfo), "NI_PCI_5402", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(DesktopWaveformGeneratorsPaletteCategory), Weight = 0.20)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5402", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPCI5402DisplayInfo : ICatalogMetadataAddendum<NIPCI5402CatalogItem> { }

    // 5406
    /// <summary>
    /// Metadata for <see cref="NIPCI5406CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5406DisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5406DisplayInfo), "NI_PCI_5406", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(DesktopWaveformGeneratorsPaletteCategory), Weight = 0.21)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5406", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPCI5406DisplayInfo : ICatalogMetadataAddendum<NIPCI5406CatalogItem> { }

    // 5412
    /// <summary>
    /// Metadata for <see cref="NIPCI5412CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5412DisplayInfo))]
    // Add a display name and icons to show within the palette when viewing the catalog item in a system diagram
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5412DisplayInfo), "NI_PCI_5412", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml", ParentCategory = typeof(DesktopWaveformGeneratorsPaletteCategory), Weight = 0.22)]
    // Add an icon to be shown on the catalog item on a system diagram, in the project tree and search results.
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5412", "Model")]
    [WithExampleIdentifierMetadata("{91CCADAC-2F70-4D68-A696-99F14A59C0AC}")]
    public class NIPCI5412DisplayInfo : ICatalogMetadataAddendum<NIPCI5412CatalogItem> { }
}
