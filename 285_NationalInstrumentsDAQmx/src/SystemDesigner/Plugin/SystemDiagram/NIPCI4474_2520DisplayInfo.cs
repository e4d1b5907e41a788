/*
 * Attaches palette, icon, help and example metadata to NIPCI4474_2520CatalogItem through
 * attributes alone. The generic argument of ICatalogMetadataAddendum ties the metadata to that
 * item. The structure matches NIPCI4461_716FDisplayInfo, and only the attribute values differ.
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
	/// This part uses the same license pair and the same sound-and-vibration icons as NIPCI4461,
	/// including the 24x24 parts-view image and the 40x40 image for the icon view. Its weight of
	/// .107 is the highest in that category here. The context-help attribute gives a different key
	/// string from the model strings used by the other classes.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPCI4474_2520DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCI4474_2520DisplayInfo),
		"NIPCI4474_2520",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
		ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory),
		Weight = .107)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("OEM", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIPCI4474_2520DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCI4474_2520CatalogItem>
    {
        // The constructor is an empty parameterless one, so the container can build the part
        // without supplying dependencies.
        public NIPCI4474_2520DisplayInfo()
        {
		}
	}
}
