/*
 * Describes a chassis entry in the CompactDAQ chassis category entirely through attributes, with
 * NIcDAQ9174_74A5CatalogItem as the catalog item type. The palette name string, the class name and
 * the catalog item type share the stem NIcDAQ9174_74A5 and must stay matched.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.265 follows 0.264 and comes before 0.266 among the chassis entries. It lists the
    // same three license identifiers as its neighbours. Unlike the entry at 0.264, it takes the
    // plain CDAQ 160x160 image for the icon view.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9174_74A5DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9174_74A5DisplayInfo), "NIcDAQ9174_74A5", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CDAQ_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CDAQ_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CompactDAQChassisPaletteCategory), Weight = 0.265)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CDAQ_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CDAQ_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("cDAQ-9174", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIcDAQ9174_74A5DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIcDAQ9174_74A5CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // The constructor is empty because no fields exist, and the attribute values make up the
        // whole of this entry.
        public NIcDAQ9174_74A5DisplayInfo()
        {
        }
    }
}
