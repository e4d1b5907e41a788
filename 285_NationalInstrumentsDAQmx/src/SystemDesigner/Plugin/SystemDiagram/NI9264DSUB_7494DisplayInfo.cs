/*
 * Supplies the palette entry, icons, help key, example identifier and license list for
 * NI9264DSUB_7494CatalogItem. All of it comes from the attributes below, and the empty class body
 * contributes no behaviour of its own.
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
    /// This entry shares model number 9264 with NI9264_72C3. The fourth context help argument keeps
    /// the two help lookups apart: "DSUB" here, "SpringTerm" there. Weight 0.348 places it between
    /// that sibling (0.347) and NI9269_74E6 (0.349) within CSeriesVoltagePaletteCategory. The pack
    /// URIs all point into the plugin assembly's NineGridImages folder. The search and icon view
    /// slots reuse the 40x40 palette image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9264DSUB_7494DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9264DSUB_7494DisplayInfo), "NI9264DSUB_7494", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.348)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9264", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9264DSUB_7494DisplayInfo : ICatalogMetadataAddendum<NI9264DSUB_7494CatalogItem>
    {

    }
}
