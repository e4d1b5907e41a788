/*
 * Describes the last chassis entry under the CompactDAQ chassis category through attributes on an
 * empty class, bound to NIcDAQ9181_755FCatalogItem. It mixes icon sets. The small, palette, search
 * and parts view images come from the CompactDAQEthernetChassis set, while the icon view reuses
 * the plain CDAQ 160x160 image.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Only two license identifiers are listed here, the same pair as on the digital I/O entries,
    // while the other chassis entries list three. Weight 0.268 is the highest weight shown, one
    // step above the entry at 0.267.
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9181_755FDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.NIcDAQ9181_755FDisplayInfo), "NIcDAQ9181_755F", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CompactDAQEthernetChassis_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.CompactDAQChassisPaletteCategory), Weight = 0.268)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CompactDAQEthernetChassis_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CompactDAQEthernetChassis_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_CDAQ_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("cDAQ-9181", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIcDAQ9181_755FDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIcDAQ9181_755FCatalogItem>, NationalInstruments.SourceModel.ICatalogMetadataAddendum
    {
        // The type carries no state, so the empty constructor is all it needs.
        public NIcDAQ9181_755FDisplayInfo()
        {
        }
    }
}
