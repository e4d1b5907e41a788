/*
 * Attaches palette, icon, help, example and license metadata to JalmeTec6368_7439C4C4CatalogItem
 * through attributes on an empty class. Implementing ICatalogMetadataAddendum binds the class to
 * the item, and AddMetadataToCatalogAttribute registers the class as the metadata provider, so
 * there is no runtime logic to maintain here.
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
/// The entry sits under PxiMultifunctionIOPaletteCategory with Weight 0.192, which no other class
/// in this group shares. The palette name argument repeats the class name as text, so it will not
/// follow a rename. Icon paths are WPF pack URIs naming the plugin assembly and a NineGridImages
/// file, and the 40x40 image serves the palette, search and icon views.
/// </summary>
[NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(JalmeTec6368_7439C4C4DisplayInfo))]
[PartMetadata("LicenseIdentifier", new string[] {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(JalmeTec6368_7439C4C4DisplayInfo), "JalmeTec6368_7439C4C4", ParentCategory = typeof(PxiMultifunctionIOPaletteCategory), SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml", PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", Weight = 0.192)]
[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml", IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
[WithContextHelpMetadataAttribute("PXIe-6368", "Model")]
[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
public class JalmeTec6368_7439C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6368_7439C4C4CatalogItem>
{
}
}
