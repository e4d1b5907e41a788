/*
 * Supplies the catalog metadata for JalmeTec6375_77A8C4C4CatalogItem solely through attributes on
 * a class with no members. The ICatalogMetadataAddendum type argument selects the item, and
 * AddMetadataToCatalogAttribute lists this class as the metadata source for palette, icons, help,
 * example and license.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
/// <summary>
/// Weight 0.198 and the model string in the context help attribute distinguish this entry; the
/// category, icon paths, example identifier and license identifier match those of the other
/// multifunction I/O classes. The palette name literal duplicates the class name, so a rename
/// leaves it unchanged while the typeof arguments move with it.
/// </summary>
[NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(JalmeTec6375_77A8C4C4DisplayInfo))]
[PartMetadata("LicenseIdentifier", new string[] {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(JalmeTec6375_77A8C4C4DisplayInfo), "JalmeTec6375_77A8C4C4", ParentCategory = typeof(PxiMultifunctionIOPaletteCategory), SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml", PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", Weight = 0.198)]
[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml", IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
[WithContextHelpMetadataAttribute("PXIe-6375", "Model")]
[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
public class JalmeTec6375_77A8C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6375_77A8C4C4CatalogItem>
{
}
}
