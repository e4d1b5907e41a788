using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Display details for GALTAVO635664MSRTSI_7564, carried only by attributes. It shares license
	/// identifiers, hidden palette category, generic icons and the "Suppressed" help topic with the
	/// other RTSI device entries. Weight 0.460 is written with a trailing zero but equals 0.46, and
	/// it still sorts after 0.459 and before 0.461. The example identifier matches every other
	/// entry.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[]
	{
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(GALTAVO635664MSRTSI_7564DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO635664MSRTSI_7564DisplayInfo), "GALTAVO635664MSRTSI_7564", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.460)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO635664MSRTSI_7564DisplayInfo : ICatalogMetadataAddendum<GALTAVO635664MSRTSI_7564CatalogItem>
	{
	}
}
