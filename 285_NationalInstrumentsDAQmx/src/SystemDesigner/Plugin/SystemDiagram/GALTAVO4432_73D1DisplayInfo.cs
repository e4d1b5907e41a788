/*
 * Carries palette, icon, help and example metadata for GALTAVO4432_73D1CatalogItem as attributes
 * on an otherwise empty class. The catalog discovers the class through AddMetadataToCatalog. The
 * generic interface argument pairs it with its catalog item. No state or methods take part, so
 * changing what the designer shows means editing attribute values only.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// Like its GALTAVO4431 sibling, this part lists only the license identifier common to every
	/// class here. It uses the same USB-device icons and the same category. Its weight of .105
	/// places it directly after that sibling's .104.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO4432_73D1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO4432_73D1DisplayInfo),
		"GALTAVO4432_73D1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
		ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory),
		Weight = .105)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml"
	)]
	[WithContextHelpMetadata("USB-4432", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO4432_73D1DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO4432_73D1CatalogItem>
    {
        // No initialization happens here. The constructor exists only so the part can be created
        // with no arguments.
        public GALTAVO4432_73D1DisplayInfo()
        {
		}
	}
}
