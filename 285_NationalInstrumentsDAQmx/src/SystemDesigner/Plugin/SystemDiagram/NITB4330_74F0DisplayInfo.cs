/*
 * Supplies the catalog display metadata for NITB4330_74F0CatalogItem, held entirely in attributes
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
	/// Uses the same accessory configuration as NITB4300_74B8. Its icon view reuses the 40x40
	/// palette image instead of a 160x160 image. Weight 0.454 sits between NITB4300B_74EF at 0.453
	/// and GALTAVO6343RTSI_74F9 at 0.455, so an entry inserted between those two needs a weight
	/// strictly inside that 0.001 gap.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NITB4330_74F0DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NITB4330_74F0DisplayInfo), "NITB4330_74F0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NotInPaletteCategory), Weight = 0.454)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NITB4330_74F0DisplayInfo : ICatalogMetadataAddendum<NITB4330_74F0CatalogItem>
	{
	}
}
