/*
 * Attaches license, palette, icon, help and example metadata for NITB4300B_74EFCatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Follows the accessory pattern shared with NITB4300_74B8, NITB4330_74F0 and NITB4353_74B3. It
	/// has the license pair without 9C23D3B6, uses NotInPaletteCategory rather than the hidden
	/// palette category and has the "Accessory" help topic. Its images are the Accessory set, with
	/// the 40x40 palette image reused for search and icon view. Weight 0.453 places it between
	/// NI9234B_74B9 and NITB4330_74F0.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NITB4300B_74EFDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NITB4300B_74EFDisplayInfo), "NITB4300B_74EF", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NotInPaletteCategory), Weight = 0.453)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NITB4300B_74EFDisplayInfo : ICatalogMetadataAddendum<NITB4300B_74EFCatalogItem>
	{
	}
}
