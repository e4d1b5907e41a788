/*
 * Attaches catalog, palette, icon, help and example metadata to NI9228_7810CatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. The
 * class body is empty.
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
    /// Weight 0.334 ranks this entry after NI9225_7388 at 0.333 and before NI9229_72FA at 0.335.
    /// Context help uses the two-argument form, "9228" and "Model". The three 40x40 slots (palette,
    /// search and icon view) all name the same Palette_Voltage XML resource, while table view and
    /// parts view use the 16x16 and 24x24 resources. The license and example GUIDs match the
    /// siblings'.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9228_7810DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9228_7810DisplayInfo),
        "NI9228_7810",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.334)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9228", "Model")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9228_7810DisplayInfo :
        ICatalogMetadataAddendum<NI9228_7810CatalogItem>
    {
    }
}
