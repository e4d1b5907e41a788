/*
 * Provides catalog display metadata for NI9987D_77A1CatalogItem through attributes on a class with
 * no members. The ICatalogMetadataAddendum type argument binds the metadata to that item.
 * PartMetadata attaches the license identifier list as MEF part metadata.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.501 is the highest value among the classes shown and sits just above NI9987L_77A0
    /// at 0.500. Only the type argument, the "NI9987D_77A1" key and this weight differ from the
    /// other accessory entries. The icon pack URIs, the help keys, the example identifier and the
    /// three license GUIDs are all shared.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9987D_77A1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9987D_77A1DisplayInfo), "NI9987D_77A1", 
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", 
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", 
    ParentCategory = typeof(NotInPaletteCategory), 
    Weight = 0.501)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9987D_77A1DisplayInfo : ICatalogMetadataAddendum<NI9987D_77A1CatalogItem>
    {
    }
}
