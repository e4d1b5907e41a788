/*
 * Supplies the catalog display metadata for NITB4353_74B3CatalogItem, held entirely in attributes
 * on an empty ICatalogMetadataAddendum class.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Weight 0.45 is the lowest in this run and is written without a third digit. Since 0.45
	/// equals 0.450, it still falls below NITB4300_74B8 at 0.451. The remaining settings match the
	/// other two-identifier accessory entries, including the 16x16 accessory parts-view image,
	/// where the generic entries use 40x40.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NITB4353_74B3DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NITB4353_74B3DisplayInfo), "NITB4353_74B3", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NotInPaletteCategory), Weight = 0.45)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NITB4353_74B3DisplayInfo : ICatalogMetadataAddendum<NITB4353_74B3CatalogItem>
	{
	}
}
