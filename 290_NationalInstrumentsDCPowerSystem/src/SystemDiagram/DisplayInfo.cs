/*
 * Attaches design-surface display metadata to five DC power catalog item types, with one empty
 * addendum class per item. Each class keeps all its data in attributes. AddMetadataToCatalog names
 * the class itself, and the generic ICatalogMetadataAddendum argument names the catalog item it
 * describes. The palette, diagram-icon and context-help attributes supply the palette key, icons,
 * category, weight and help topic. The using aliases give those three attributes the short names
 * used below. No class holds state or code, so changing an entry means editing only its
 * attributes.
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
    /// Palette entry for the 4112 item, filed under the power supplies and loads category with
    /// weight 0.03. The 4113 entry below shares its category and every icon path, and differs only
    /// in item type, palette key, help topic and weight. All five entries use the same icon set: a
    /// 16x16 small icon, a 24x24 parts-view icon, and one 40x40 image for palette, search and icon
    /// view.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4112DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4112DisplayInfo),
        "NI_PXIe_4112",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiPowerSuppliesAndLoadsPaletteCategory),
        Weight = 0.03)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4112", "Model")]
    public class JalmeTec4112DisplayInfo : ICatalogMetadataAddendum<JalmeTec4112CatalogItem>
    {
    }

    /// <summary>
    /// Each attribute names its class again by typeof. To add a model by copying a block, change
    /// the type in AddMetadataToCatalog, SystemDiagramPalette and the generic argument together,
    /// along with the palette key and help topic. Otherwise the copied metadata stays attached to
    /// the old class or item. This entry uses weight 0.04, just after the 4112 entry.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4113DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4113DisplayInfo),
        "NI_PXIe_4113",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiPowerSuppliesAndLoadsPaletteCategory),
        Weight = 0.04)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4113", "Model")]
    public class JalmeTec4113DisplayInfo : ICatalogMetadataAddendum<JalmeTec4113CatalogItem>
    {
    }

    /// <summary>
    /// First of three entries filed under the source measurement units category, with weight 0.05.
    /// Its help topic PXIe-4135 is also used by the 40W entry below, so both items open the same
    /// help topic.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4135DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4135DisplayInfo),
        "NI_PXIe_4135",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.05)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4135", "Model")]
    public class JalmeTec4135DisplayInfo : ICatalogMetadataAddendum<JalmeTec4135CatalogItem>
    {
    }

    /// <summary>
    /// Variant entry tied to its own catalog item type and its own palette key. It repeats the 4135
    /// entry's category, icons, weight 0.05 and help topic, so only the key and the item type tell
    /// these two palette entries apart.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec413540WDisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec413540WDisplayInfo),
        "NI_PXIe_4135__40W",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.05)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4135", "Model")]
    public class JalmeTec413540WDisplayInfo : ICatalogMetadataAddendum<JalmeTec413540WCatalogItem>
    {
    }

    /// <summary>
    /// Last source measurement units entry, with weight 0.06, the highest in the file. Weights
    /// across the five entries run 0.03, 0.04, 0.05, 0.05 and 0.06, with the two 4135 entries
    /// sharing a value.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4136DisplayInfo))]
    [SystemDiagramPalette(typeof(JalmeTec4136DisplayInfo),
        "NI_PXIe_4136",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiSourceMeasurementUnitsPaletteCategory),
        Weight = 0.06)]
    [SystemDiagramDiagramIcons(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [MetaDiagramContextHelp("PXIe-4136", "Model")]
    public class JalmeTec4136DisplayInfo : ICatalogMetadataAddendum<JalmeTec4136CatalogItem>
    {
    }
}
