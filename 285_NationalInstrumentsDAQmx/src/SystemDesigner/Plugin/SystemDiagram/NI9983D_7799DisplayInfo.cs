/*
 * Binds display attributes to NI9983D_7799CatalogItem through an empty class that implements
 * ICatalogMetadataAddendum for that item. The attributes supply four things: license identifiers
 * as MEF part metadata, a palette key with icon paths and a weight, diagram icon paths, and
 * context-help and example identifiers. Nothing here executes at run time.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This entry differs from its siblings only in the generic argument, the "NI9983D_7799" key
    /// and Weight 0.493. That weight sits just above the NI9983L_7798 entry (0.492). The pack URIs
    /// use the "application:,,," authority, so they resolve against the plugin assembly named in
    /// each path. If that assembly or its NineGridImages folder is renamed, every URI here has to
    /// change with it.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9983D_7799DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9983D_7799DisplayInfo), "NI9983D_7799", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.493)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9983D_7799DisplayInfo : ICatalogMetadataAddendum<NI9983D_7799CatalogItem>
    {
    }
}
