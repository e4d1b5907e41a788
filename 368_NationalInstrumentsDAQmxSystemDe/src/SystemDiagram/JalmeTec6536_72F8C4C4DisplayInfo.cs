/*
 * Registers display metadata for JalmeTec6536_72F8C4C4CatalogItem by attributes alone: license
 * GUIDs, palette name, category and weight, diagram icons, help key and example identifier.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Weight .255 sits between JalmeTec6535B_76A3 at .254 and JalmeTec6536B_76A4 at .256. The
    /// search and icon views reuse the 40x40 palette image instead of a separate file. On renaming,
    /// both typeof arguments, the catalog item type argument and the palette string must stay in
    /// step with one another.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6536_72F8C4C4DisplayInfo), "JalmeTec6536_72F8C4C4", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalIO_16x16.xml", ParentCategory = typeof(PxiDigitalIOPaletteCategory), Weight = .255)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalIO_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalIO_24x24.xml")]
    [WithContextHelpMetadata(@"OEM","Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [AddMetadataToCatalog(typeof(JalmeTec6536_72F8C4C4DisplayInfo))]
    public class JalmeTec6536_72F8C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6536_72F8C4C4CatalogItem>
    {
    }
}
