/*
 * Describes, in attributes alone, how NI9202DSUB_788BCatalogItem appears in the palette, diagram
 * views, context help and examples. The generic ICatalogMetadataAddendum interface names that item
 * type, and AddMetadataToCatalog receives this class's own type. The body is empty, so there is no
 * state or call order to respect.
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
    /// Weight 0.314 places this DSUB entry one step above NI9202_788D at 0.313. Help names model
    /// "9202" with "DSUB", and the palette name matches the class name without DisplayInfo. The two
    /// license GUIDs, the example GUID and the Voltage icon pack URIs are shared unchanged with the
    /// other classes. The search and icon-view paths reuse the 40x40 palette image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9202DSUB_788BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9202DSUB_788BDisplayInfo), "NI9202DSUB_788B",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.314)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9202", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9202DSUB_788BDisplayInfo : ICatalogMetadataAddendum<NI9202DSUB_788BCatalogItem>
    {

    }
}
