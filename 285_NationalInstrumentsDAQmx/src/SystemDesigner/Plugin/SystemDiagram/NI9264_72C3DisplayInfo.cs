/*
 * Registers display metadata for NI9264_72C3CatalogItem through attributes alone. This covers
 * palette placement, a small table icon, palette, search, parts view and icon view images, a help
 * key, an example identifier and license identifiers. The class body is empty.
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
    /// The class name has no connector suffix, but the context help call still passes "SpringTerm"
    /// as its fourth argument. That separates it from the DSUB variant of the same 9264 model
    /// number. Weight 0.347 is one step below that DSUB entry's 0.348 in the same voltage category.
    /// The signal generation images match the other 926x entries in these files.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
        {
            "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
            "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
            "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
        })]
    [AddMetadataToCatalog(typeof(NI9264_72C3DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9264_72C3DisplayInfo), "NI9264_72C3", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.347)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("9264", "Model", "", "SpringTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9264_72C3DisplayInfo : ICatalogMetadataAddendum<NI9264_72C3CatalogItem>
    {

    }
}
