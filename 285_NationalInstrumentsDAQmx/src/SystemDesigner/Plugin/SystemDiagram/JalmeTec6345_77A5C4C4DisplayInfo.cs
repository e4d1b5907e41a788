/*
 * Supplies palette, icon, help, example and license metadata for JalmeTec6345_77A5C4C4CatalogItem
 * through attributes on a class with no members. Implementing ICatalogMetadataAddendum ties the
 * class to that catalog item, and AddMetadataToCatalogAttribute names this class as the metadata
 * source. Nothing executes here; changing behaviour means changing attribute arguments.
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
/// The palette entry sits under PxiMultifunctionIOPaletteCategory with Weight 0.199, and no other
/// class in this group uses that value. The name argument is a string copy of the class name, so a
/// rename would not update it. The search and icon-view icons reuse the 40x40 palette image through
/// WPF pack URIs that point into the plugin assembly's NineGridImages folder.
/// </summary>
[NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(JalmeTec6345_77A5C4C4DisplayInfo))]
[PartMetadata("LicenseIdentifier", new string[] {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(JalmeTec6345_77A5C4C4DisplayInfo), "JalmeTec6345_77A5C4C4", ParentCategory = typeof(PxiMultifunctionIOPaletteCategory), SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml", PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", Weight = 0.199)]
[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml", IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
[WithContextHelpMetadataAttribute("PXIe-6345", "Model")]
[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
public class JalmeTec6345_77A5C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6345_77A5C4C4CatalogItem>
{
}
}
