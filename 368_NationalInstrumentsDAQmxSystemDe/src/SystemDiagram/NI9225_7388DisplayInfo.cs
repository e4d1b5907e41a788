/*
 * Attaches catalog, palette, icon, help and example metadata to NI9225_7388CatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. All of
 * its values are attribute arguments.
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
    /// Weight 0.333 sits between NI9224_780F at 0.332 and NI9228_7810 at 0.334 in
    /// CSeriesVoltagePaletteCategory. Context help receives just "9225" and "Model", with no third
    /// or fourth argument, as on the 9224 and 9228 classes. The palette name "NI9225_7388" matches
    /// the class stem. The shared LicenseIdentifier GUID pair and example identifier are repeated
    /// unchanged.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9225_7388DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9225_7388DisplayInfo),
        "NI9225_7388",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.333)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9225", "Model")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9225_7388DisplayInfo :
        ICatalogMetadataAddendum<NI9225_7388CatalogItem>
    {
    }
}
