/*
 * Declares the palette, icon, help and example metadata for NI9205_7265CatalogItem with no
 * executable code. ICatalogMetadataAddendum<NI9205_7265CatalogItem> connects this empty class to
 * that item type, and AddMetadataToCatalog refers to the class's own type. Nothing is stored or
 * computed, so only the attribute arguments can change.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight 0.315 sits one step below NI9205DSUB_71B3 at 0.316. Help names model "9205" with
    /// "SpringTerm". The palette name "NI9205_7265" is the class name without DisplayInfo. The
    /// LicenseIdentifier GUID pair, example GUID, voltage category parent and icon pack URIs match
    /// every other class here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9205_7265DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9205_7265DisplayInfo), "NI9205_7265",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.315)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9205", "Model", "", "SpringTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9205_7265DisplayInfo : ICatalogMetadataAddendum<NI9205_7265CatalogItem>
    {

    }
}
