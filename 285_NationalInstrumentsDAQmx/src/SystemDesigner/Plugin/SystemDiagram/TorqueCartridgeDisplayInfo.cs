/*
 * Declares display metadata for three catalog items, NIRM4339A_77C9, NIRM4339B_77F7 and
 * NIRM4339C_77F8. Each is an empty class implementing ICatalogMetadataAddendum<T> for its own
 * catalog item type. The blocks differ only in name, catalog item, display string and weight,
 * which runs 0.503, 0.504, 0.505. Every other argument, from the two-GUID license list to the
 * example identifier, is identical text. The file name matches none of the three classes.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// NIRM4339A_77C9 takes weight 0.503, right after NITB9212_77B7 at 0.502. The icon paths are
    /// identical in every class of these files, so replacing an image under NineGridImages changes
    /// it for all of them at once.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIRM4339A_77C9DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIRM4339A_77C9DisplayInfo), "NIRM4339A_77C9",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.503)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIRM4339A_77C9DisplayInfo : ICatalogMetadataAddendum<NIRM4339A_77C9CatalogItem>
    {
        // No members to initialize.
    }

    /// <summary>
    /// The B variant keeps the A variant's help pair and example GUID unchanged, so those
    /// attributes cannot tell the two apart. Only the type name, the display string and weight
    /// 0.504 distinguish them in the metadata.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIRM4339B_77F7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIRM4339B_77F7DisplayInfo), "NIRM4339B_77F7",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.504)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIRM4339B_77F7DisplayInfo : ICatalogMetadataAddendum<NIRM4339B_77F7CatalogItem>
    {
        // No members to initialize.
    }

    /// <summary>
    /// Weight 0.505 ends this file's run, and the next value in use is 0.506 on NITB4302_7806 in
    /// LoadCellCartridgeDisplayInfo.cs. Before changing this value, check the weights in the other
    /// files, because the order of classes within a file has no bearing on the numbers.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIRM4339C_77F8DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIRM4339C_77F8DisplayInfo), "NIRM4339C_77F8",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.505)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIRM4339C_77F8DisplayInfo : ICatalogMetadataAddendum<NIRM4339C_77F8CatalogItem>
    {
        // No members to initialize.
    }
}
