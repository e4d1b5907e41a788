/*
 * Supplies palette, icon, help and example metadata for NI9202_788DCatalogItem through attributes
 * on an empty class. ICatalogMetadataAddendum<NI9202_788DCatalogItem> links the class to that item
 * type, and AddMetadataToCatalog names the class itself. No fields or methods exist, so editing an
 * attribute argument is the only way to change the item's presentation.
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
    /// Weight 0.313 sits one step below NI9202DSUB_788B at 0.314, matching the pattern in the other
    /// model pairs. Help names model "9202" with "SpringTerm". The palette name "NI9202_788D" is
    /// the class name without DisplayInfo. The license GUID pair, example GUID,
    /// CSeriesVoltagePaletteCategory parent and voltage icon URIs are identical to those of the
    /// sibling classes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9202_788DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9202_788DDisplayInfo), "NI9202_788D",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.313)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9202", "Model", "", "SpringTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9202_788DDisplayInfo : ICatalogMetadataAddendum<NI9202_788DCatalogItem>
    {

    }
}
