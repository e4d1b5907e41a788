/*
 * Supplies the catalog display metadata for NITB9214_753ECatalogItem, held entirely in attributes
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
	/// Mixes the two patterns. It lists all three license identifiers like NI9234B_74B9, yet uses
	/// the Accessory images, NotInPaletteCategory and the "Accessory" help topic like the other
	/// NITB entries. Weight 0.458 places it between GALTAVO6363RTSI_74FF at 0.457 and
	/// GALTAVO635632MSRTSI_7562 at 0.459, inside the run of hidden-category GALTAVO entries, and
	/// its example identifier matches every other entry.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NITB9214_753EDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NITB9214_753EDisplayInfo), "NITB9214_753E", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NotInPaletteCategory), Weight = 0.458)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NITB9214_753EDisplayInfo : ICatalogMetadataAddendum<NITB9214_753ECatalogItem>
	{
	}
}
