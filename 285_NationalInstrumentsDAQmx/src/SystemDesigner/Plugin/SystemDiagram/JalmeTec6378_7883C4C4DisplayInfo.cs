/*
 * Adds palette, icon, context help, example and license metadata to
 * JalmeTec6378_7883C4C4CatalogItem purely declaratively. The empty class is bound to the item
 * through its ICatalogMetadataAddendum type argument and registered through
 * AddMetadataToCatalogAttribute, so only attribute arguments carry meaning here.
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
/// Weight 0.194 is unique within this group. The multifunction I/O category, icon paths, example
/// identifier and single license identifier repeat those of the neighbouring classes. The palette
/// name is a literal copy of the class name and needs a hand edit on any rename. All icons are WPF
/// pack URIs into the plugin assembly's NineGridImages folder.
/// </summary>
[NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(JalmeTec6378_7883C4C4DisplayInfo))]
[PartMetadata("LicenseIdentifier", new string[] {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(JalmeTec6378_7883C4C4DisplayInfo), "JalmeTec6378_7883C4C4", ParentCategory = typeof(PxiMultifunctionIOPaletteCategory), SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml", PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", Weight = 0.194)]
[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml", IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
[WithContextHelpMetadataAttribute("PXIe-6378", "Model")]
[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
public class JalmeTec6378_7883C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6378_7883C4C4CatalogItem>
{
}
}
