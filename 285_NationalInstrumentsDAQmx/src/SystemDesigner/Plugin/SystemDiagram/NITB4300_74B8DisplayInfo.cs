/*
 * Supplies the catalog display metadata for NITB4300_74B8CatalogItem, held entirely in attributes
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
	/// Matches NITB4300B_74EF in every setting except names and weight, so a change meant for all
	/// accessory entries has to be repeated in each of them. Weight 0.451 sits after NITB4353_74B3
	/// at 0.45 and before NI9234B_74B9 at 0.452. The name string passed to the palette metadata
	/// repeats the type's base name.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NITB4300_74B8DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NITB4300_74B8DisplayInfo), "NITB4300_74B8", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", ParentCategory = typeof(NotInPaletteCategory), Weight = 0.451)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NITB4300_74B8DisplayInfo : ICatalogMetadataAddendum<NITB4300_74B8CatalogItem>
	{
	}
}
