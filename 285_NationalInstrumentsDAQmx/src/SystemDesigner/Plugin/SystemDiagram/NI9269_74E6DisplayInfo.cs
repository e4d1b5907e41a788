/*
 * Declares, as attributes on an empty class, how NI9269_74E6CatalogItem appears in the palette and
 * diagram views, which help topic and example it links to, and which license identifiers it
 * carries. No code executes here.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The three LicenseIdentifier GUID strings are identical in every display info class in these
    /// files. The example identifier GUID is also shared by all of them. Weight 0.349 is the
    /// highest among the signal generation entries under CSeriesVoltagePaletteCategory. Only 0.35,
    /// used by NI9775_78A0, is above it in that category. Context help uses the bare model number
    /// with "Model".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9269_74E6DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9269_74E6DisplayInfo), "NI9269_74E6", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.349)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9269", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9269_74E6DisplayInfo : ICatalogMetadataAddendum<NI9269_74E6CatalogItem>
    {

    }
}
