using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{

    /// <summary>
    /// Display information for NI 2815B
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2815BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2815BDisplayInfo),
        "NI_2815B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.011)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2815B", "Model")]
    public class NISWB2815BDisplayInfo : ICatalogMetadataAddendum<NISWB2815BCatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2816A
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2816ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2816ADisplayInfo),
        "NI_2816A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.012)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2816A", "Model")]
    public class NISWB2816ADisplayInfo : ICatalogMetadataAddendum<NISWB2816ACatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2816B
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2816BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2816BDisplayInfo),
        "NI_2816B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.013)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2816B", "Model")]
    public class NISWB2816BDisplayInfo : ICatalogMetadataAddendum<NISWB2816BCatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2817A
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2817ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2817ADisplayInfo),
        "NI_2817A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.014)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2817A", "Model")]
    public class NISWB2817ADisplayInfo : ICatalogMetadataAddendum<NISWB2817ACatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2817B
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2817BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2817BDisplayInfo),
        "NI_2817B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.015)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2817B", "Model")]
    public class NISWB2817BDisplayInfo : ICatalogMetadataAddendum<NISWB2817BCatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2833A
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2833ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2833ADisplayInfo),
        "NI_2833A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.016)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2833A", "Model")]
    public class NISWB2833ADisplayInfo : ICatalogMetadataAddendum<NISWB2833ACatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2833B
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2833BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2833BDisplayInfo),
        "NI_2833B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.017)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2833B", "Model")]
    public class NISWB2833BDisplayInfo : ICatalogMetadataAddendum<NISWB2833BCatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2834A
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2834ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2834ADisplayInfo),
        "NI_2834A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.018)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2834A", "Model")]
    public class NISWB2834ADisplayInfo : ICatalogMetadataAddendum<NISWB2834ACatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2834B
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2834BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2834BDisplayInfo),
        "NI_2834B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.019)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2834B", "Model")]
    public class NISWB2834BDisplayInfo : ICatalogMetadataAddendum<NISWB2834BCatalogItem>
    {
    }

    /// <summary>
    /// Display information for NI 2865A
    /// </summary>
    [AddMetadataToCatalog(typeof(NISWB2865ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISWB2865ADisplayInfo),
        "NI_2865A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.020)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("NI 2865A", "Model")]
    public class NISWB2865ADisplayInfo : ICatalogMetadataAddendum<NISWB2865ACatalogItem>
    {
    }
}
