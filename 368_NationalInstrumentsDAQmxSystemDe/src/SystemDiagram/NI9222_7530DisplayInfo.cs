/*
 * Attaches catalog, palette, icon, help and example metadata to NI9222_7530CatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. No
 * members are declared, so the attribute arguments are the whole contribution.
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
    /// The palette name "NI9222_7530" follows the class-name stem, as in every sibling. Weight
    /// 0.328 orders this entry just before NI9222BNC_773C at 0.329. Context help gets "9222" with
    /// "ScrewTerm" last, and that last argument is the only one that differs from the BNC variant.
    /// The license pair, the example identifier and all five icon URIs match the other voltage
    /// display-info classes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9222_7530DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9222_7530DisplayInfo),
        "NI9222_7530",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.328)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9222", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9222_7530DisplayInfo :
        ICatalogMetadataAddendum<NI9222_7530CatalogItem>
    {
    }
}
