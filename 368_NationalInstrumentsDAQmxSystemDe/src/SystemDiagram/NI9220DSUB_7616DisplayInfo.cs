/*
 * Attaches catalog, palette, icon, help and example metadata to NI9220DSUB_7616CatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item type. The
 * class declares nothing, so the attribute arguments carry its whole contribution.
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
    /// The LicenseIdentifier GUID pair matches the one on every sibling display-info class. Weight
    /// 0.325 places this entry between NI9220_7606 at 0.324 and NI9221_715F at 0.326 in
    /// CSeriesVoltagePaletteCategory. The 40x40 Palette_Voltage resource serves as the palette,
    /// search and icon-view image, and the 16x16 and 24x24 resources serve the table and parts
    /// views. Context help gets "9220", the same number NI9220_7606 passes; only the last argument,
    /// "DSUB" here and "SpringTerm" there, tells the two apart.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9220DSUB_7616DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9220DSUB_7616DisplayInfo),
        "NI9220DSUB_7616",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        ParentCategory = typeof(CSeriesVoltagePaletteCategory),
        Weight = 0.325)]
    [WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9220", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata(@"{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9220DSUB_7616DisplayInfo :
        ICatalogMetadataAddendum<NI9220DSUB_7616CatalogItem>
    {
    }
}
