/*
 * Declares the license, palette, icon, help and example metadata for NI9260BNC_77CFCatalogItem,
 * through attributes on an empty class that implements ICatalogMetadataAddendum of that type. It
 * is the first entry here to use the SignalGeneration icon images while keeping
 * CSeriesVoltagePaletteCategory as its palette parent. So the category and the icon set are chosen
 * independently.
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
    /// Weight 0.344 follows NI9252DSUB at 0.343. The context help passes four arguments, ending
    /// with "BNC", which separates it from the MiniXLR variant of the same "9260" model string. All
    /// three icon attributes point at SignalGeneration resources through WPF pack URIs. The 40x40
    /// palette image is reused for search and icon view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9260BNC_77CFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9260BNC_77CFDisplayInfo),"NI9260BNC_77CF", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.344, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SignalGeneration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SignalGeneration_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9260","Model","","BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9260BNC_77CFDisplayInfo : ICatalogMetadataAddendum<NI9260BNC_77CFCatalogItem>
    {
    }
}
