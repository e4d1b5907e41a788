/*
 * Describes a chassis entry under the CompactDAQ chassis category through attributes on an empty
 * class, bound to NIcDAQ9179_77F4CatalogItem. It is the last entry in the run that uses the CDAQ
 * icon set together with three license identifiers.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Weight 0.267 leaves 0.268 for the next chassis entry, which switches to the Ethernet chassis
    // icons. The example identifier is the same value on every entry here, so changing it on this
    // entry alone would make this entry differ from all the others.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9179_77F4DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9179_77F4DisplayInfo), "NIcDAQ9179_77F4", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CDAQ_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CDAQ_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CompactDAQChassisPaletteCategory), Weight = 0.267)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CDAQ_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CDAQ_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("cDAQ-9179", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIcDAQ9179_77F4DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIcDAQ9179_77F4CatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // There is nothing to initialise, since every value for this entry sits in the attributes.
        public NIcDAQ9179_77F4DisplayInfo()
        {
        }
    }
}
