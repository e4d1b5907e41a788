/*
 * Attaches catalog, palette, icon, help and example metadata to NI9229_72FACatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. All
 * values come from the attributes.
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
    /// Weight 0.335 is the highest among the CSeriesVoltagePaletteCategory entries shown, one step
    /// above NI9228_7810 at 0.334. Context help returns to the four-argument form: "9229", "Model",
    /// an empty string and "ScrewTerm". The LicenseIdentifier GUID pair and example identifier are
    /// the shared values. The pack URIs resolve inside the plugin assembly's NineGridImages folder,
    /// so moving those resources breaks every icon slot here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9229_72FADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9229_72FADisplayInfo),
        "NI9229_72FA",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.335)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9229", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9229_72FADisplayInfo :
        ICatalogMetadataAddendum<NI9229_72FACatalogItem>
    {
    }
}
