/*
 * Declares the license, palette, icon, help and example metadata for
 * NI9260MiniXLR_77D0CatalogItem, using attributes on a member-less class that implements
 * ICatalogMetadataAddendum of that type. It shares the "9260" model string with the BNC entry. It
 * differs in display name, weight and the final context-help argument. Like that entry, it pairs
 * the SignalGeneration icons with the voltage palette parent.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.345 puts this entry one step after NI9260BNC at 0.344. The four-argument context
    /// help ends with "MiniXLR" instead of "BNC". The icons are WPF pack URIs to the
    /// SignalGeneration images: a 16x16 table view icon, a 24x24 parts view icon, and a 40x40
    /// palette image that is also used for search and icon view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9260MiniXLR_77D0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9260MiniXLR_77D0DisplayInfo),"NI9260MiniXLR_77D0", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.345, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SignalGeneration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SignalGeneration_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9260","Model","","MiniXLR")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9260MiniXLR_77D0DisplayInfo : ICatalogMetadataAddendum<NI9260MiniXLR_77D0CatalogItem>
    {
    }
}
