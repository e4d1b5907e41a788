namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // The weight 0.263 is the last counter entry. The next value, 0.264, opens the CompactDAQ
    // chassis category. The search icon and icon view reuse the 40x40 palette image, while the
    // parts view uses the 24x24 counter image. The help key is "PXIe-6614". The palette name and
    // the catalog item type must match "IxnoDor".
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.IxnoDorDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.IxnoDorDisplayInfo), "IxnoDor", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.PxiCounterIOPaletteCategory), Weight = 0.263)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PXIe-6614", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class IxnoDorDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.IxnoDorCatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // This constructor must stay empty, public and parameterless so composition can
        // instantiate the part. The attributes carry all the data.
        public IxnoDorDisplayInfo()
        {
        }
    }
}
