using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Display details for GALTAVO635632MSRTSI_7562, with the same two license identifiers as the
	/// RTSI device entries. It is placed in DAQmxHiddenPaletteCategory, uses the generic icons
	/// including the 160x160 icon-view image, and has the "Suppressed" help topic. Weight 0.459
	/// continues the 0.001 sequence. The catalog name string must match the class and catalog item
	/// names it pairs with.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(GALTAVO635632MSRTSI_7562DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MSRTSI_7562DisplayInfo), "GALTAVO635632MSRTSI_7562", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.459)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO635632MSRTSI_7562DisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MSRTSI_7562CatalogItem>
	{
	}
}
