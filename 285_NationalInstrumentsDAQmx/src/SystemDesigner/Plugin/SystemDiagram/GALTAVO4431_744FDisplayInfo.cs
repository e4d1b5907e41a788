/*
 * Supplies designer metadata for GALTAVO4431_744FCatalogItem entirely through attributes. The
 * class has no fields or logic. The composition catalog reads these attributes to get the palette
 * entry, icons, parent category, help key and example link. The generic argument of
 * ICatalogMetadataAddendum decides which catalog item receives this metadata, so it must keep
 * naming the matching item type.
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
	/// This part lists one license identifier, the one that every class here includes. It sits in
	/// the sound-and-vibration category with weight .104. The other entries of that category here
	/// use .103, .105, .106 and .107. Its small and palette icons come from the USB-device image
	/// set.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO4431_744FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(GALTAVO4431_744FDisplayInfo),
		"GALTAVO4431_744F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
		ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory),
		Weight = .104)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml"
	)]
	[WithContextHelpMetadata("USB-4431", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO4431_744FDisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.GALTAVO4431_744FCatalogItem>
    {
        // The constructor is empty and takes no arguments, so the container can create the part
        // without supplying anything. Everything the designer uses comes from the attributes.
        public GALTAVO4431_744FDisplayInfo()
        {
		}
	}
}
