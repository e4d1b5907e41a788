/*
 * Carries catalog metadata for JalmeTec6361_7432C4C4CatalogItem entirely in attributes on a
 * memberless class that implements ICatalogMetadataAddendum for that item.
 * AddMetadataToCatalogAttribute points back at this same class, so the palette, icon, help,
 * example and license values below are the only thing the class contributes.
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
/// The LicenseIdentifier part metadata is a one-element string array, read through the standard MEF
/// PartMetadata mechanism. Weight is 0.195 under PxiMultifunctionIOPaletteCategory, a value used by
/// no other class here. The palette name literal duplicates the class name, so it would stay
/// unchanged if the class were renamed. All icon paths are WPF pack URIs into the plugin assembly.
/// </summary>
[NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(JalmeTec6361_7432C4C4DisplayInfo))]
[PartMetadata("LicenseIdentifier", new string[] {
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(JalmeTec6361_7432C4C4DisplayInfo), "JalmeTec6361_7432C4C4", ParentCategory = typeof(PxiMultifunctionIOPaletteCategory), SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml", PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", Weight = 0.195)]
[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml", PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml", IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
[WithContextHelpMetadataAttribute("PXIe-6361", "Model")]
[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
public class JalmeTec6361_7432C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6361_7432C4C4CatalogItem>
{
}
}
