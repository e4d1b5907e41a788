namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The weight 0.262 follows the PXI counter entries, so PXIe counters list after them in the
    // same category. The help key uses the "PXIe-6612" spelling. This entry is tied to a single
    // license identifier. The generic interface binds it to IxriTorCatalogItem, whose
    // name must match the palette name string.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.IxriTorDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.IxriTorDisplayInfo), "IxriTor", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiCounterIOPaletteCategory), Weight = 0.262)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-6612", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class IxriTorDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.IxriTorCatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // This constructor is kept public and parameterless because composition creates the part
        // by reflection. The class holds no state of its own.
        public IxriTorDisplayInfo()
        {
        }
    }
}
