/*
 * Declares how NI9209DSUB_77F1CatalogItem is shown in the palette, diagram views, context help and
 * examples, using attributes and no code. The generic ICatalogMetadataAddendum interface names
 * that item type, and AddMetadataToCatalog points at this class. The empty body means no state or
 * call order to keep.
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
    /// Weight 0.321 is one step above NI9209_791A at 0.32 and just below NI9215_71B1 at 0.322. Help
    /// uses model "9209" with "DSUB", and the palette name matches the class name without
    /// DisplayInfo. The license GUIDs, example GUID and voltage icon pack URIs are shared with
    /// every sibling, and search and icon view reuse the 40x40 palette icon.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9209DSUB_77F1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9209DSUB_77F1DisplayInfo), "NI9209DSUB_77F1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.321)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9209", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9209DSUB_77F1DisplayInfo : ICatalogMetadataAddendum<NI9209DSUB_77F1CatalogItem>
    {

    }
}
