/*
 * Declares one memberless class per instrument model and 40 W or high sense resistance variant,
 * from 4137 to 4144; all their catalog metadata lives in the attributes. Each class implements
 * ICatalogMetadataAddendum for its own catalog item type, and its AddMetadataToCatalog and palette
 * attributes both name the class itself. Every entry uses the same small, palette, search, parts
 * view and icon view resources and the same parent category, so entries differ only in the palette
 * name string, the weight and the help model string. The aliases below give short names to the
 * MetaDiagram help attribute and to the SystemDiagram palette and diagram icon attributes.
 */
using MetaDiagramContextHelp = NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadataAttribute;
using NationalInstruments.DCPower.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using SystemDiagramDiagramIcons = NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute;
using SystemDiagramPalette = NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute;

namespace NationalInstruments.DCPower.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.07 is the lowest in the file and is shared with the 40 W entry that follows. As in
    /// every entry, the class named in AddMetadataToCatalog and as the palette attribute's first
    /// argument is the decorated class, so a copied entry needs both typeof arguments changed to
    /// the new class and the generic argument of ICatalogMetadataAddendum changed to the new
    /// catalog item type.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4137DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4137DisplayInfo),
        "NI_PXIe_4137",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.07)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4137", "Model")]
    public class JalmeTec4137DisplayInfo : ICatalogMetadataAddendum<JalmeTec4137CatalogItem>
    {
    }

    /// <summary>
    /// This follows the 4135 40 W entry: weight 0.07 equals the plain 4137, so Weight does not
    /// order the pair, and help resolves through the base "PXIe-4137" key.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec413740WDisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec413740WDisplayInfo),
        "NI_PXIe_4137__40W",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.07)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4137", "Model")]
    public class JalmeTec413740WDisplayInfo : ICatalogMetadataAddendum<JalmeTec413740WCatalogItem>
    {
    }

    /// <summary>
    /// The pack URIs point at resources compiled into the
    /// NationalInstruments.DCPower.SystemDesign.Plugin assembly under Resources/NineGridImages.
    /// Renaming the assembly or moving that folder changes every icon path in this file.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4138DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4138DisplayInfo),
        "NI_PXIe_4138",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.08)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4138", "Model")]
    public class JalmeTec4138DisplayInfo : ICatalogMetadataAddendum<JalmeTec4138CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.09; the 40 W variant that follows takes 0.1 instead of repeating this value.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4139DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4139DisplayInfo),
        "NI_PXIe_4139",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.09)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4139", "Model")]
    public class JalmeTec4139DisplayInfo : ICatalogMetadataAddendum<JalmeTec4139CatalogItem>
    {
    }

    /// <summary>
    /// Unlike the 4135 and 4137 40 W entries, this variant does not share its base model's weight.
    /// Its weight of 0.1 falls between the 4139 (0.09) and the 4140 (0.11). The help key is still
    /// the base "PXIe-4139", so help opens the same topic as for the plain 4139.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec413940WDisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec413940WDisplayInfo),
        "NI_PXIe_4139__40W_",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.1)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4139", "Model")]
    public class JalmeTec413940WDisplayInfo : ICatalogMetadataAddendum<JalmeTec413940WCatalogItem>
    {
    }

    /// <summary>
    /// From here on, weights step by 0.01 per model. A model placed between two existing ones needs
    /// a value in between, as the 4141 high sense resistance entry does with 0.125.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4140DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4140DisplayInfo),
        "NI_PXIe_4140",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.11)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4140", "Model")]
    public class JalmeTec4140DisplayInfo : ICatalogMetadataAddendum<JalmeTec4140CatalogItem>
    {
    }

    /// <summary>
    /// The second palette argument is the per-entry name string. Variants add a suffix to the base
    /// name, as "NI_PXIe_4141_High_Sense_Resistance" does for this model.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4141DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4141DisplayInfo),
        "NI_PXIe_4141",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.12)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4141", "Model")]
    public class JalmeTec4141DisplayInfo : ICatalogMetadataAddendum<JalmeTec4141CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.125 falls between the 4141 (0.12) and the 4142 (0.13), which keeps this variant
    /// beside its base model; 0.13 would tie it with the 4142. Help uses the base "PXIe-4141" key.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4141HighSenseResistanceDisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4141HighSenseResistanceDisplayInfo),
        "NI_PXIe_4141_High_Sense_Resistance",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.125)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4141", "Model")]
    public class JalmeTec4141HighSenseResistanceDisplayInfo : ICatalogMetadataAddendum<JalmeTec4141HighSenseResistanceCatalogItem>
    {
    }

    /// <summary>
    /// The help attribute's second argument is "Model" for every entry, so help lookup differs only
    /// by the model string, and variants that repeat a base model string get the same help.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4142DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4142DisplayInfo),
        "NI_PXIe_4142",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.13)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4142", "Model")]
    public class JalmeTec4142DisplayInfo : ICatalogMetadataAddendum<JalmeTec4142CatalogItem>
    {
    }

    /// <summary>
    /// Weight 0.14 sits between the 4142 (0.13) and the 4144 (0.15), and this entry has its own
    /// help key rather than borrowing a base model's. The small icon is the 16x16 resource, the
    /// parts view the 24x24 one, and the palette, search and icon views the 40x40 one, the same set
    /// that every entry in the file uses.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4143DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4143DisplayInfo),
        "NI_PXIe_4143",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.14)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4143", "Model")]
    public class JalmeTec4143DisplayInfo : ICatalogMetadataAddendum<JalmeTec4143CatalogItem>
    {
    }

    /// <summary>
    /// This is the highest weight in the file (0.15); a model added to the source measurement units
    /// category after it would take a larger value.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4144DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4144DisplayInfo),
        "NI_PXIe_4144",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.15)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4144", "Model")]
    public class JalmeTec4144DisplayInfo : ICatalogMetadataAddendum<JalmeTec4144CatalogItem>
    {
    }
}
