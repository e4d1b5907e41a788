/*
 * Attaches palette, diagram icon, help and example metadata to NI9207DSUB_74DFCatalogItem through
 * attributes alone. The empty class implements
 * ICatalogMetadataAddendum<NI9207DSUB_74DFCatalogItem> to identify its item type, and
 * AddMetadataToCatalog names the class itself. No state is held, so only the attribute arguments
 * need editing.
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
    /// Weight 0.319 places this DSUB entry one step above NI9207_7918 at 0.318. Help names model
    /// "9207" with "DSUB", and the palette name is the class name without DisplayInfo. The two
    /// license GUIDs, the example GUID and the Voltage icon pack URIs are the same as in every
    /// sibling. Search and icon view reuse the 40x40 palette image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9207DSUB_74DFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9207DSUB_74DFDisplayInfo), "NI9207DSUB_74DF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.319)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9207", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9207DSUB_74DFDisplayInfo : ICatalogMetadataAddendum<NI9207DSUB_74DFCatalogItem>
    {

    }
}
