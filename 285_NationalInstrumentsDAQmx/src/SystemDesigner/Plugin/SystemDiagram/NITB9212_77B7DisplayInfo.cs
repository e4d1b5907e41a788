/*
 * Registers display metadata for the NITB9212_77B7 catalog item as a single attribute-only class.
 * It is the only class outside DaqModules.cs whose license list has three entries.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// Weight 0.502 is the lowest in these files, one step below NIRM4339A_77C9 at 0.503. The three
    /// LicenseIdentifier GUIDs appear in the same order as in DaqModules.cs, and ParentCategory is
    /// NotInPaletteCategory, as in every class here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB9212_77B7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB9212_77B7DisplayInfo), "NITB9212_77B7",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.502)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB9212_77B7DisplayInfo : ICatalogMetadataAddendum<NITB9212_77B7CatalogItem>
    {
        // No members to initialize.
    }
}
