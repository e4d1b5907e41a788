/*
 * Binds display metadata to NI9205DSUB_71B3CatalogItem using attributes only. The empty class
 * implements ICatalogMetadataAddendum<NI9205DSUB_71B3CatalogItem> to name its item type, and
 * AddMetadataToCatalog is passed typeof this class. Having no members, it keeps no state, so
 * presentation changes belong in the attribute arguments.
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
    /// Weight 0.316 follows NI9205_7265 at 0.315 and precedes NI9206_7264 at 0.317. Help uses model
    /// "9205" with "DSUB", and the palette name repeats the class name minus DisplayInfo. The
    /// license GUIDs, example GUID and icon set are shared with every sibling, and search and icon
    /// view reuse the 40x40 palette icon.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9205DSUB_71B3DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9205DSUB_71B3DisplayInfo), "NI9205DSUB_71B3",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.316)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9205", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9205DSUB_71B3DisplayInfo : ICatalogMetadataAddendum<NI9205DSUB_71B3CatalogItem>
    {

    }
}
