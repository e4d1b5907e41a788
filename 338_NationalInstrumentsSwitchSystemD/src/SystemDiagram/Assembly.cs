/*
 * Attaches display metadata to switch catalog item types using attributes only. Each class is
 * empty and ties itself to one catalog item type through the generic argument of
 * ICatalogMetadataAddendum. Its attributes supply a palette name string, pack URIs for the icon
 * images in the plugin assembly, a parent palette category, a numeric weight and a context help
 * key paired with "Model". Entries are independent of each other and share no state. Adding one
 * means copying a block and changing the type references, name string, weight and help key
 * together. The typeof argument in AddMetadataToCatalog and WithPaletteDisplayInfoMetadata names
 * the class itself in every entry, and a new entry must keep that.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    // Products.
    [AddMetadataToCatalog(typeof(JalmeTec2544DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2544DisplayInfo),
        "NI_PXIe_2544",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory),
        Weight = 7.8e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2544","Model")]
    public class JalmeTec2544DisplayInfo : ICatalogMetadataAddendum<JalmeTec2544CatalogItem>
    {
    }

    /// <summary>
    /// This entry sits one weight step (1e-3) after the entry before it, at 7.9e-2. It also moves
    /// from PxiRFAndMicrowaveSwitchesPaletteCategory to PxiSwitchesPaletteCategory, so the two
    /// adjacent classes land under different parent categories even though their weights are
    /// consecutive. Its icon URIs are identical to the previous block. Only the catalog item type,
    /// the name string, the category, the weight and the help key vary between module entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec2569DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2569DisplayInfo),
        "NI_PXIe_2569",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 7.9e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2569", "Model")]
    public class JalmeTec2569DisplayInfo : ICatalogMetadataAddendum<JalmeTec2569CatalogItem>
    {
    }

    /// <summary>
    /// The module icon set uses three images in the same way in every module block. The 16x16 image
    /// fills only SmallIconPath. The 24x24 image fills only PartsViewIconPath. The 40x40 image is
    /// reused for PaletteIconPath, SearchIconPath and IconViewIconPath. Changing one size here
    /// changes it only for this class, so a shared image change has to be repeated in each block.
    /// The weight 8.0e-2 continues the 1e-3 step from 7.8e-2.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec2575DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2575DisplayInfo),
        "NI_PXIe_2575",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.0e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2575", "Model")]
    public class JalmeTec2575DisplayInfo : ICatalogMetadataAddendum<JalmeTec2575CatalogItem>
    {
    }

    /// <summary>
    /// This block and the first one in the file are the only entries that use
    /// PxiRFAndMicrowaveSwitchesPaletteCategory. Every other module entry uses
    /// PxiSwitchesPaletteCategory. A new entry copied from this block would inherit the RF category
    /// unless ParentCategory is changed. The name string "NI_PXIe_2593" uses underscores while the
    /// help key uses the hyphenated form. The two are independent strings, and nothing here checks
    /// that they agree with each other or with the class number.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec2593DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2593DisplayInfo),
        "NI_PXIe_2593",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiRFAndMicrowaveSwitchesPaletteCategory),
        Weight = 8.1e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2593", "Model")]
    public class JalmeTec2593DisplayInfo : ICatalogMetadataAddendum<JalmeTec2593CatalogItem>
    {
    }

    /// <summary>
    /// The weights run without gaps from 7.8e-2 up through 9.0e-2 for the modules, in 1e-3 steps
    /// that follow declaration order. For example, this entry is the fifth, and 7.8e-2 + 4 × 1e-3
    /// gives 8.2e-2. An entry placed between two existing ones cannot take a whole new step value
    /// without shifting every weight after it. Any value between two neighbours would have to be
    /// fractional, such as 8.25e-2.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec2725DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2725DisplayInfo),
        "NI_PXIe_2725",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.2e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2725", "Model")]
    public class JalmeTec2725DisplayInfo : ICatalogMetadataAddendum<JalmeTec2725CatalogItem>
    {
    }

    /// <summary>
    /// The class body stays empty on purpose: every display detail is carried by the attributes,
    /// and the generic argument of ICatalogMetadataAddendum ties them to JalmeTec2727CatalogItem. The
    /// terminal block accessories after the last module differ in two ways. They are given
    /// NotInPaletteCategory, which keeps them out of the palette. They also use SwitchAccessory.xml
    /// for every icon slot instead of size-specific images. They still carry a weight continuing
    /// the same sequence (9.1e-2 to 9.4e-2) and a help key in the "TB-xxxx" form.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec2727DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2727DisplayInfo),
        "NI_PXIe_2727",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.3e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2727", "Model")]
    public class JalmeTec2727DisplayInfo : ICatalogMetadataAddendum<JalmeTec2727CatalogItem>
    {
    }


    // PXIe-2737
    [AddMetadataToCatalog(typeof(JalmeTec2737DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2737DisplayInfo),
        "NI_PXIe_2737",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.4e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2737", "Model")]
    public class JalmeTec2737DisplayInfo : ICatalogMetadataAddendum<JalmeTec2737CatalogItem>
    {
    }

    // PXIe-2738
    [AddMetadataToCatalog(typeof(JalmeTec2738DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2738DisplayInfo),
        "NI_PXIe_2738",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.5e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2738", "Model")]
    public class JalmeTec2738DisplayInfo : ICatalogMetadataAddendum<JalmeTec2738CatalogItem>
    {
    }

    // PXIe-2739
    [AddMetadataToCatalog(typeof(JalmeTec2739DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2739DisplayInfo),
        "NI_PXIe_2739",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.6e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2739", "Model")]
    public class JalmeTec2739DisplayInfo : ICatalogMetadataAddendum<JalmeTec2739CatalogItem>
    {
    }

    // PXIe-2746
    [AddMetadataToCatalog(typeof(JalmeTec2746DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2746DisplayInfo),
        "NI_PXIe_2746",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.7e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2746", "Model")]
    public class JalmeTec2746DisplayInfo : ICatalogMetadataAddendum<JalmeTec2746CatalogItem>
    {
    }

    // PXIe-2747
    [AddMetadataToCatalog(typeof(JalmeTec2747DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2747DisplayInfo),
        "NI_PXIe_2747",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.8e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2747", "Model")]
    public class JalmeTec2747DisplayInfo : ICatalogMetadataAddendum<JalmeTec2747CatalogItem>
    {
    }

    // PXIe-2748
    [AddMetadataToCatalog(typeof(JalmeTec2748DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2748DisplayInfo),
        "NI_PXIe_2748",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 8.9e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2748", "Model")]
    public class JalmeTec2748DisplayInfo : ICatalogMetadataAddendum<JalmeTec2748CatalogItem>
    {
    }

    // PXIe-2790
    [AddMetadataToCatalog(typeof(JalmeTec2790DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(JalmeTec2790DisplayInfo),
        "NI_PXIe_2790",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 9.0e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-2790", "Model")]
    public class JalmeTec2790DisplayInfo : ICatalogMetadataAddendum<JalmeTec2790CatalogItem>
    {
    }

    // TB-2565
    [AddMetadataToCatalog(typeof(NITB2565DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NITB2565DisplayInfo),
        "NI_TB_2565",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 9.1e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [WithContextHelpMetadata("TB-2565", "Model")]
    public class NITB2565DisplayInfo : ICatalogMetadataAddendum<NITB2565CatalogItem>
    {
    }

    // TB-2605
    [AddMetadataToCatalog(typeof(NITB2605DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NITB2605DisplayInfo),
        "NI_TB_2605",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 9.2e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [WithContextHelpMetadata("TB-2605", "Model")]
    public class NITB2605DisplayInfo : ICatalogMetadataAddendum<NITB2605CatalogItem>
    {
    }

    // TB-2606
    [AddMetadataToCatalog(typeof(NITB2606DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NITB2606DisplayInfo),
        "NI_TB_2606",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 9.3e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [WithContextHelpMetadata("TB-2606", "Model")]
    public class NITB2606DisplayInfo : ICatalogMetadataAddendum<NITB2606CatalogItem>
    {
    }

    // TB-2627
    [AddMetadataToCatalog(typeof(NITB2627DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NITB2627DisplayInfo),
        "NI_TB_2627",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 9.4e-2)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchAccessory.xml")]
    [WithContextHelpMetadata("TB-2627", "Model")]
    public class NITB2627DisplayInfo : ICatalogMetadataAddendum<NITB2627CatalogItem>
    {
    }
}
