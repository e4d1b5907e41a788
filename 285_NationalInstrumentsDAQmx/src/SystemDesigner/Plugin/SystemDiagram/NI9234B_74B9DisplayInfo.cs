/*
 * Attaches license, palette, icon, help and example metadata for NI9234B_74B9CatalogItem to an
 * empty class that implements ICatalogMetadataAddendum for that item, so every setting is carried
 * by the attributes alone.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Lists all three license identifiers, which makes it the only generic-icon entry here to
	/// include D040593E, the identifier the NITB accessory entries share. It sits in
	/// DAQmxHiddenPaletteCategory at weight 0.452, between NITB4300_74B8 at 0.451 and
	/// NITB4300B_74EF at 0.453. Its parts-view icon is the 24x24 generic image, where the GALTAVO
	/// entries use 40x40.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9234B_74B9DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9234B_74B9DisplayInfo), "NI9234B_74B9", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.452)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9234B_74B9DisplayInfo : ICatalogMetadataAddendum<NI9234B_74B9CatalogItem>
	{
	}
}
