using Microsoft.Win32;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Services;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Desktop.SystemDesign;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.NISystems.Plugin.Services.SystemManagement;
using NationalInstruments.SoftwareCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Metadata for the GALTAVO6002OEM
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(GALTAVO6002OEM_76C5DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6002OEM_76C5DisplayInfo),
		"GALTAVO6002OEM_76C5",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		ParentCategory = typeof(DAQmxHiddenPaletteCategory),
		Weight = 0.486
	)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
	)]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

	public class GALTAVO6002OEM_76C5DisplayInfo : ICatalogMetadataAddendum<GALTAVO6002OEM_76C5CatalogItem>
	{
	}
}
