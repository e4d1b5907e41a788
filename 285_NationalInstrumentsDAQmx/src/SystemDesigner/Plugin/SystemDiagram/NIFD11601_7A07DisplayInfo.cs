/*
 * Declares how NIFD11601_7A07CatalogItem appears in the designer: its palette name, category,
 * icons, context-help key and example link. All of this is attribute metadata that the catalog
 * reads. The class implements ICatalogMetadataAddendum for that catalog item, which links the two,
 * and it adds no members beyond an empty constructor.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// This part lists two license identifiers: one that it shares with the other FieldDAQ-icon
	/// classes here, followed by the one that every class includes. It is the only entry here under
	/// the voltage category. Its weight of .112 is the largest of all the weights in these files.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIFD11601_7A07DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIFD11601_7A07DisplayInfo),
		"NIFD11601_7A07",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
		ParentCategory = typeof(DesktopVoltagePaletteCategory),
		Weight = .112)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_FieldDAQ_160x160.xml"
	)]
	[WithContextHelpMetadata("FD-11601", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIFD11601_7A07DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11601_7A07CatalogItem>
    {
        // The empty, parameterless constructor lets the part be instantiated without imports. It
        // sets no state.
        public NIFD11601_7A07DisplayInfo()
        {
		}
	}
}
