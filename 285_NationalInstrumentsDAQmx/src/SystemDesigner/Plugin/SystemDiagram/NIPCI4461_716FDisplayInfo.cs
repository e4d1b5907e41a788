/*
 * Carries the designer-facing metadata for NIPCI4461_716FCatalogItem, all expressed as attributes
 * on a class with no logic. ICatalogMetadataAddendum with that item as its generic argument is
 * what attaches this metadata to the right catalog entry. The catalog, not this class, consumes
 * the values.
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
	/// This part lists two license identifiers: one that it shares with the PCI, PCIe and NIUSBTC01
	/// classes, followed by the common one. Its icons come from the sound-and-vibration image set.
	/// Unlike the USB-device and FieldDAQ classes, its parts view uses a 24x24 image, and its icon
	/// view reuses the 40x40 palette image instead of a 160x160 one. Its weight of .106 sits in the
	/// sound-and-vibration category.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPCI4461_716FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCI4461_716FDisplayInfo),
		"NIPCI4461_716F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
		ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory),
		Weight = .106)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("PCI-4461", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIPCI4461_716FDisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCI4461_716FCatalogItem>
    {
        // The constructor has no parameters and no body. The part carries only attribute metadata.
        public NIPCI4461_716FDisplayInfo()
        {
		}
	}
}
