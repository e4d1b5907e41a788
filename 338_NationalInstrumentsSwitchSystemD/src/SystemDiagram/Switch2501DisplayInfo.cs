/*
 * Registers palette and diagram display metadata for eleven PXI switch module catalog items, with
 * no runtime logic in the file. Each class is an empty marker that implements
 * ICatalogMetadataAddendum for one catalog item type. Its attributes supply everything else: a
 * palette identifier, icon resource URIs, the PxiSwitchesPaletteCategory parent, a weight, and a
 * context help key. All eleven modules share the same SwitchModule icon set, so they differ only
 * by item type, identifier, weight and help key. Adding a module means copying one block and
 * changing those four values consistently.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Display metadata for the 2501 catalog item. AddMetadataToCatalog names the class itself, so
    /// the catalog reads the attributes stacked here and binds them to NIPXI2501CatalogItem through
    /// the generic argument of ICatalogMetadataAddendum. The class needs no members because every
    /// value it contributes lives in these attributes. Its weight of 0.000 starts the sequence that
    /// the following classes continue in steps of 0.001.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2501DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2501DisplayInfo), "NI_PXI_2501",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.000)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2501", "Model")]
    public class NIPXI2501DisplayInfo : ICatalogMetadataAddendum<NIPXI2501CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2503 catalog item, with weight 0.001. The icon paths are WPF pack
    /// URIs that resolve to XML resources compiled into the
    /// NationalInstruments.Switch.SystemDesign.Plugin assembly. If those resources are renamed or
    /// moved, every block in this file must be updated, because each repeats the full paths rather
    /// than sharing a constant.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2503DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2503DisplayInfo), "NI_PXI_2503",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.001)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2503", "Model")]
    public class NIPXI2503DisplayInfo : ICatalogMetadataAddendum<NIPXI2503CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2510 catalog item, with weight 0.002. Four sizes of the same
    /// SwitchModule image are used. The 16x16 image is the small palette icon and the 24x24 image
    /// is the parts view icon. The 40x40 image serves the palette, search and icon views.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2510DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2510DisplayInfo), "NI_PXI_2510",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.002)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2510", "Model")]
    public class NIPXI2510DisplayInfo : ICatalogMetadataAddendum<NIPXI2510CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2512 catalog item, with weight 0.003. The weights rise by 0.001 per
    /// class in model-number order. A module inserted between two existing ones needs a weight
    /// strictly between its neighbours, or its position relative to them will no longer follow
    /// model number.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2512DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2512DisplayInfo), "NI_PXI_2512",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.003)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2512", "Model")]
    public class NIPXI2512DisplayInfo : ICatalogMetadataAddendum<NIPXI2512CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2514 catalog item, with weight 0.004. The context help attribute
    /// pairs the model string "PXI-2514" with the "Model" key. This differs from the palette
    /// identifier "NI_PXI_2514", which uses underscores and a vendor prefix, so the two strings
    /// have to be edited separately when copying a block.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2514DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2514DisplayInfo), "NI_PXI_2514",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.004)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2514", "Model")]
    public class NIPXI2514DisplayInfo : ICatalogMetadataAddendum<NIPXI2514CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2515 catalog item, with weight 0.005. The generic argument
    /// NIPXI2515CatalogItem must match the model named in the palette identifier and help key. A
    /// mismatch would attach this module's display data to a different catalog item without any
    /// compile error, because all item types satisfy the same interface.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2515DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2515DisplayInfo), "NI_PXI_2515",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.005)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2515", "Model")]
    public class NIPXI2515DisplayInfo : ICatalogMetadataAddendum<NIPXI2515CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2520 catalog item, with weight 0.006, placed under the same
    /// PxiSwitchesPaletteCategory parent as its siblings. Changing ParentCategory on one class
    /// alone would move only that module out of the shared category.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2520DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2520DisplayInfo), "NI_PXI_2520",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.006)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2520", "Model")]
    public class NIPXI2520DisplayInfo : ICatalogMetadataAddendum<NIPXI2520CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2521 catalog item, with weight 0.007, following the 2520 entry at
    /// 0.006 and preceding the 2522 entry at 0.008.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2521DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2521DisplayInfo), "NI_PXI_2521",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.007)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2521", "Model")]
    public class NIPXI2521DisplayInfo : ICatalogMetadataAddendum<NIPXI2521CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2522 catalog item, with weight 0.008, identifier "NI_PXI_2522" and
    /// help key "PXI-2522". It carries the same icon set as the other modules.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2522DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2522DisplayInfo), "NI_PXI_2522",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.008)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2522", "Model")]
    public class NIPXI2522DisplayInfo : ICatalogMetadataAddendum<NIPXI2522CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2523 catalog item, with weight 0.009. This is the last entry
    /// written with three decimal places before the sequence reaches 0.01.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2523DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2523DisplayInfo), "NI_PXI_2523",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.009)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2523", "Model")]
    public class NIPXI2523DisplayInfo : ICatalogMetadataAddendum<NIPXI2523CatalogItem>
    {
    }


    /// <summary>
    /// Display metadata for the 2527 catalog item. Its weight of 0.01 equals 0.010, so it continues
    /// the 0.001 steps as the last and highest-weighted module in this file.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI2527DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI2527DisplayInfo), "NI_PXI_2527",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        ParentCategory = typeof(PxiSwitchesPaletteCategory),
        Weight = 0.01)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Switch.SystemDesign.Plugin;component/Resources/NineGridImages/SwitchModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-2527", "Model")]
    public class NIPXI2527DisplayInfo : ICatalogMetadataAddendum<NIPXI2527CatalogItem>
    {
    }
}
