/*
 * Attaches catalog, palette, icon, help and example metadata to NI9220_7606CatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. The
 * class declares no members, so only the attribute arguments matter.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The attributes use the same LicenseIdentifier GUID pair and the same example identifier as
    /// the other display-info classes. Weight 0.324 sits just below the 0.325 given to
    /// NI9220DSUB_7616, although this class is listed after it. Context help receives "9220",
    /// "Model", an empty string and "SpringTerm". The last argument is the only one that differs
    /// from the DSUB variant. Every icon path is a pack URI into the plugin assembly's
    /// NineGridImages resources.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9220_7606DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9220_7606DisplayInfo),
        "NI9220_7606",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.324)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9220", "Model", "", "SpringTerm")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9220_7606DisplayInfo :
        ICatalogMetadataAddendum<NI9220_7606CatalogItem>
    {
    }
}
