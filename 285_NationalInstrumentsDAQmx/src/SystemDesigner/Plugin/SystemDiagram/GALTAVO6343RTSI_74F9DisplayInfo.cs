using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Display details for GALTAVO6343RTSI_74F9. Its two license identifiers differ from the
	/// accessory pair: the first is shared with NI9234B_74B9, and the accessory-only identifier is
	/// left out. DAQmxHiddenPaletteCategory places it in a hidden palette category, and
	/// "Suppressed" is its help topic. Unlike NI9234B_74B9, its parts-view icon is the 40x40
	/// generic image. Weight is 0.455.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(GALTAVO6343RTSI_74F9DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343RTSI_74F9DisplayInfo), "GALTAVO6343RTSI_74F9", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.455)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6343RTSI_74F9DisplayInfo : ICatalogMetadataAddendum<GALTAVO6343RTSI_74F9CatalogItem>
	{
	}
}
