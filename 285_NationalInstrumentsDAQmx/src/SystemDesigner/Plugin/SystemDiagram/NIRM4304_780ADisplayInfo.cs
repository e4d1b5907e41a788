/*
 * Declares display metadata for the NIRM4304_780A catalog item, using the same attribute layout as
 * NIRM4302_7809DisplayInfo with only names and weight changed.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// The display string, the generic argument NIRM4304_780ACatalogItem, both typeof arguments and
    /// the class name all carry the same 780A suffix, so a copy for a new item needs each one
    /// changed. Weight 0.509 is the last value before the 0.510 at which DaqModules.cs begins.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIRM4304_780ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIRM4304_780ADisplayInfo), "NIRM4304_780A",
        SmallIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.509)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = @"pack://application:,,,/" + BaseCatalogConstants.PluginName + ";component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIRM4304_780ADisplayInfo : ICatalogMetadataAddendum<NIRM4304_780ACatalogItem>
    {
        // No members to initialize.
    }
}
