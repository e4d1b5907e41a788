/*
 * Attaches catalog, palette, icon, help and example metadata to NI9221DSUB_72C7CatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. The
 * class adds no behaviour of its own.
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
    /// The palette name "NI9221DSUB_72C7" matches the class and catalog-item name stems, and the
    /// typeof argument refers back to this class. Weight 0.327 comes after NI9221_715F at 0.326 and
    /// before NI9222_7530 at 0.328 under CSeriesVoltagePaletteCategory. Context help gets "9221"
    /// with "DSUB" as its last argument; the 715F variant passes "ScrewSpringTerm" instead. The
    /// LicenseIdentifier GUID pair and the example identifier match the other classes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9221DSUB_72C7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9221DSUB_72C7DisplayInfo),
        "NI9221DSUB_72C7",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.327)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9221", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9221DSUB_72C7DisplayInfo :
        ICatalogMetadataAddendum<NI9221DSUB_72C7CatalogItem>
    {
    }
}
