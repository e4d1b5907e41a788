/*
 * Attaches palette, icon, help, example and license metadata to JalmeTec4340_7829C4C4CatalogItem
 * by putting it all in attributes on an empty class. The class implements ICatalogMetadataAddendum
 * for that item and names itself in AddMetadataToCatalogAttribute. No code runs here: every value
 * is read from the attributes by whatever builds the catalog.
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
/// Unlike the other classes in this group, this entry sits under
/// PxiPositionDisplacementPaletteCategory, and LicenseIdentifier lists two identifiers here. The
/// second of these is the one each of the other classes lists alone. The palette name argument
/// repeats the class name as a string literal, so renaming the class would not update it, though
/// the typeof arguments would follow the rename.
/// </summary>
[NationalInstruments.SourceModel.AddMetadataToCatalogAttribute(typeof(JalmeTec4340_7829C4C4DisplayInfo))]
[PartMetadata("LicenseIdentifier", new string[] {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
[NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadataAttribute(typeof(JalmeTec4340_7829C4C4DisplayInfo), "JalmeTec4340_7829C4C4", ParentCategory = typeof(PxiPositionDisplacementPaletteCategory), SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_PositionDisplacement_16x16.xml", PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_PositionDisplacement_40x40.xml", Weight = 0.203)]
[NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadataAttribute(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_PositionDisplacement_40x40.xml", PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_PositionDisplacement_24x24.xml", IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_PositionDisplacement_40x40.xml")]
[WithContextHelpMetadataAttribute("PXIe-4340", "Model")]
[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
public class JalmeTec4340_7829C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec4340_7829C4C4CatalogItem>
{
}
}
