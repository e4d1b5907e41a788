/*
 * Attaches catalog, palette, icon, help and example metadata to NI9221_715FCatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. All of
 * the data sits in the attribute arguments.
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
    /// Weight 0.326 places this entry before NI9221DSUB_72C7 at 0.327, even though both pass "9221"
    /// to context help. The fourth help argument, "ScrewSpringTerm", separates them. The icon set
    /// is identical to the siblings': a 16x16 TableView resource, a 24x24 PartsView resource, and
    /// one 40x40 Palette_Voltage resource reused for the palette, search and icon views. The
    /// LicenseIdentifier pair is the shared one.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9221_715FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9221_715FDisplayInfo),
        "NI9221_715F",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.326)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9221", "Model", "", "ScrewSpringTerm")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9221_715FDisplayInfo :
        ICatalogMetadataAddendum<NI9221_715FCatalogItem>
    {
    }
}
