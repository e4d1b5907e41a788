/*
 * Supplies NI9207_7918CatalogItem with its display metadata purely through attributes.
 * ICatalogMetadataAddendum<NI9207_7918CatalogItem> binds this memberless class to that item type,
 * and AddMetadataToCatalog receives the class's own type. Because nothing runs or is stored,
 * presentation changes happen only in the attribute arguments.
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
    /// Weight 0.318 sits between NI9206_7264 at 0.317 and NI9207DSUB_74DF at 0.319. Help names
    /// model "9207" with "SpringTerm". The palette name "NI9207_7918" is the class name minus
    /// DisplayInfo. The license GUID pair, example GUID, voltage category parent and icon URIs are
    /// unchanged from the sibling classes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9207_7918DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9207_7918DisplayInfo), "NI9207_7918",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.318)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9207", "Model", "", "SpringTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9207_7918DisplayInfo : ICatalogMetadataAddendum<NI9207_7918CatalogItem>
    {

    }
}
