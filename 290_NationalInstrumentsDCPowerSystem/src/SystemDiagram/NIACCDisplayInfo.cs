/*
 * Registers catalog display metadata for eight DCPower parts, four accessories and four modules.
 * Each class has no members and carries all of its data in attributes. AddMetadataToCatalog names
 * the class itself, and the palette attribute gives a key string, small and palette icons, a
 * parent category and a weight. The diagram-icons attribute gives search, parts-view and icon-view
 * icons, and the context-help attribute gives a topic and "Model". The generic argument of
 * ICatalogMetadataAddendum names the one catalog item type each class supplies metadata for, so
 * adding a part means copying a region and renaming the class in its declaration and both typeof
 * arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.DCPower.SystemDesign.SystemModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DCPower.SystemDesign.SystemDiagram
{
    #region NI 4162 1
    /// <summary>
    /// First of four accessory entries, which share the same accessory icon set, the power supplies
    /// and loads category and the "Accessory" help topic. They differ only in class, catalog item,
    /// key string and weight. The weight here is 1e-3, and the four accessories step by 0.5e-3 up
    /// to 2.5e-3.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIACC41621DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIACC41621DisplayInfo), "NI_ACC_4162_1", SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(PxiPowerSuppliesAndLoadsPaletteCategory), Weight = 1e-3)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    public class NIACC41621DisplayInfo : ICatalogMetadataAddendum<NIACC41621CatalogItem>
    {
    }
    #endregion

    #region NI 4162 3
    /// <summary>
    /// Matches the previous accessory except for its class, catalog item, the key "NI_ACC_4162_3"
    /// and a weight of 1.5e-3. Nothing else in its catalog metadata distinguishes it, and its
    /// context help arguments are identical to the other accessories'.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIACC41623DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIACC41623DisplayInfo), "NI_ACC_4162_3", SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(PxiPowerSuppliesAndLoadsPaletteCategory), Weight = 1.5e-3)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    public class NIACC41623DisplayInfo : ICatalogMetadataAddendum<NIACC41623CatalogItem>
    {
    }
    #endregion

    #region NI 4163 1
    /// <summary>
    /// The key is "NI_ACC_4163_1" and the weight is 2e-3. As in every region, both typeof arguments
    /// name the class declared below and the interface names its matching catalog item.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIACC41631DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIACC41631DisplayInfo), "NI_ACC_4163_1", SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(PxiPowerSuppliesAndLoadsPaletteCategory), Weight = 2e-3)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    public class NIACC41631DisplayInfo : ICatalogMetadataAddendum<NIACC41631CatalogItem>
    {
    }
    #endregion

    #region NI 4163 3
    /// <summary>
    /// Last accessory, with the key "NI_ACC_4163_3". Its weight of 2.5e-3 is the highest among the
    /// accessories but still below the 5e-3 of the PXI 4110 entry in the same category.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIACC41633DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIACC41633DisplayInfo), "NI_ACC_4163_3", SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(PxiPowerSuppliesAndLoadsPaletteCategory), Weight = 2.5e-3)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    public class NIACC41633DisplayInfo : ICatalogMetadataAddendum<NIACC41633CatalogItem>
    {
    }
    #endregion

    #region NI PXIe 4051
    /// <summary>
    /// First module entry. The modules switch to the DCPowerModule icons, and their parts-view icon
    /// is the 24x24 one instead of a 16x16 image. The key is "NI_PXIe_4051" and the help topic is
    /// "PXIe-4051". Its weight of 0.0 is the lowest of all eight entries, below the accessories
    /// that share its parent category.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4051DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4051DisplayInfo), "NI_PXIe_4051", SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiPowerSuppliesAndLoadsPaletteCategory), Weight = 0.0)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-4051", "Model")]
    public class JalmeTec4051DisplayInfo : ICatalogMetadataAddendum<JalmeTec4051CatalogItem>
    {
    }
    #endregion

    #region NI PXI 4110
    /// <summary>
    /// Module entry in the same power supplies and loads category as the 4051 and the accessories.
    /// It uses the key "NI_PXI_4110", the help topic "PXI-4110" and a weight of 5e-3, above every
    /// accessory weight in that category.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4110DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4110DisplayInfo), "NI_PXI_4110", SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiPowerSuppliesAndLoadsPaletteCategory), Weight = 5e-3)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-4110", "Model")]
    public class NIPXI4110DisplayInfo : ICatalogMetadataAddendum<NIPXI4110CatalogItem>
    {
    }
    #endregion

    #region NI PXI 4130
    /// <summary>
    /// Unlike the entries above, this one uses PxiSourceMeasurementUnitsPaletteCategory as its
    /// parent. Only this entry and the 4132 sit in that category here, and its weight is 10e-3. It
    /// keeps the same module icon set as the 4051 and 4110.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4130DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4130DisplayInfo), "NI_PXI_4130", SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory), Weight = 10e-3)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-4130", "Model")]
    public class NIPXI4130DisplayInfo : ICatalogMetadataAddendum<NIPXI4130CatalogItem>
    {
    }
    #endregion

    #region NI PXI 4132
    /// <summary>
    /// Second entry in the source measurement units category, with the key "NI_PXI_4132" and the
    /// help topic "PXI-4132". Its weight of 20e-3 is the largest in the file and twice that of the
    /// 4130.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4132DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4132DisplayInfo), "NI_PXI_4132", SmallIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        ParentCategory = typeof(PxiSourceMeasurementUnitsPaletteCategory), Weight = 20e-3)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DCPower.SystemDesign.Plugin;component/Resources/NineGridImages/DCPowerModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-4132", "Model")]
    public class NIPXI4132DisplayInfo : ICatalogMetadataAddendum<NIPXI4132CatalogItem>
    {
    }
    #endregion
}
