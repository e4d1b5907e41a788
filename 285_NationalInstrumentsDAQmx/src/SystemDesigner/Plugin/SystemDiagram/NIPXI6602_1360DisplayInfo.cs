/*
 * Describes one counter entry for the palette and catalog entirely through attributes on an empty
 * class. The attributes set its palette name, icons for each view, parent category, sort weight,
 * help key and example identifier. The generic interface binds them to NIPXI6602_1360CatalogItem.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // One license identifier is listed, as on the other counter entries. Weight 0.259 is the
    // lowest counter weight here, below 0.26 and 0.261, so a new counter entry needs its own
    // distinct value to keep its place among them.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIPXI6602_1360DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIPXI6602_1360DisplayInfo), "NIPXI6602_1360", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiCounterIOPaletteCategory), Weight = 0.259)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-6602", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI6602_1360DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPXI6602_1360CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // The type holds no fields, so the constructor has nothing to set up.
        public NIPXI6602_1360DisplayInfo()
        {
        }
    }
}
