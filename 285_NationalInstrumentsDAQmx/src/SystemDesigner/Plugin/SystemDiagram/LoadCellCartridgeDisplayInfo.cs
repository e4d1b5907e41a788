/*
 * Gives the NITB4302_7806 and NITB4304_7807 catalog items their display metadata, each as an empty
 * class implementing ICatalogMetadataAddendum<T> for its matching catalog item, with every value
 * carried in attributes. Their weights, 0.506 and 0.507, fill the gap between the
 * TorqueCartridgeDisplayInfo.cs classes (0.503 to 0.505) and the NIRM4302_7809 class (0.508).
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The LicenseIdentifier entry lists two GUIDs, the same two that end the three-GUID lists in
    /// DaqModules.cs. Adding or removing one changes only the license identifiers in this class's
    /// metadata; the other classes are unaffected.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4302_7806DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4302_7806DisplayInfo), "NITB4302_7806",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.506)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4302_7806DisplayInfo : ICatalogMetadataAddendum<NITB4302_7806CatalogItem>
    {
        // No members to initialize.
    }

    /// <summary>
    /// Apart from the class name, catalog item, display string and weight, this block matches the
    /// one above exactly, including the help pair and the shared example identifier. The file name
    /// matches neither class name, so a search by file name will not find these types.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4304_7807DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4304_7807DisplayInfo), "NITB4304_7807",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.507)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4304_7807DisplayInfo : ICatalogMetadataAddendum<NITB4304_7807CatalogItem>
    {
        // No members to initialize.
    }
}
