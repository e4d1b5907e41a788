/*
 * Describes the designer entry for NIUSBTC01_74B7CatalogItem entirely through attribute values:
 * palette name, category, icons, help key and example link. The class implements
 * ICatalogMetadataAddendum for that item, which is how the metadata reaches the right catalog
 * entry. It has no fields and no methods.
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
	/// This part lists the PCI-style license pair even though it uses USB-device icons. It sits in
	/// the temperature category with weight .111, after the two FieldDAQ temperature entries at
	/// .109 and .11. Its icon view points to a 160x160 image of its own rather than the shared
	/// USB-device image.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIUSBTC01_74B7DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIUSBTC01_74B7DisplayInfo),
		"NIUSBTC01_74B7",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
		ParentCategory = typeof(DesktopTemperaturePaletteCategory),
		Weight = .111)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_TC01_160x160.xml"
	)]
	[WithContextHelpMetadata("USB-TC01", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIUSBTC01_74B7DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIUSBTC01_74B7CatalogItem>
    {
        // The constructor has an empty body and no parameters. The attributes alone define what
        // this part supplies.
        public NIUSBTC01_74B7DisplayInfo()
        {
		}
	}
}
