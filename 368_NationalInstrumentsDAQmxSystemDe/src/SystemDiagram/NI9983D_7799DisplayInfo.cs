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
	/// Metadata for the NI9983D
	/// </summary>
	[PartMetadata("LicenseIdentifier", new [] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[AddMetadataToCatalog(typeof(NI9983D_7799DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NI9983D_7799DisplayInfo),
		"NI9983D_7799",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		ParentCategory = typeof(NotInPaletteCategory),
		Weight = 0.494
	)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml"
	)]
	[WithContextHelpMetadata("Accessory", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

	public class NI9983D_7799DisplayInfo : ICatalogMetadataAddendum<NI9983D_7799CatalogItem>
	{
	}
}
