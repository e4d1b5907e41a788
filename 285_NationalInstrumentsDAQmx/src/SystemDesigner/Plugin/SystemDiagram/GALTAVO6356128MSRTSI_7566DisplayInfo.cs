using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Display details for GALTAVO6356128MSRTSI_7566, the last entry in this weight run at 0.462. It
	/// has two license identifiers without the accessory one, is placed in a hidden palette
	/// category, uses generic 16x16, 40x40 and 160x160 images, and has the "Suppressed" help topic.
	/// The name string passed to the palette metadata must match the type and catalog item it
	/// describes.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(GALTAVO6356128MSRTSI_7566DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6356128MSRTSI_7566DisplayInfo), "GALTAVO6356128MSRTSI_7566", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.462)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6356128MSRTSI_7566DisplayInfo : ICatalogMetadataAddendum<GALTAVO6356128MSRTSI_7566CatalogItem>
	{
	}
}
