/*
 * Registers palette, icon, help and example metadata for NIPCIe6376_7999C4C4CatalogItem through
 * attributes on an empty class. The ICatalogMetadataAddendum generic argument selects that item as
 * the one being described. The catalog discovers the class through AddMetadataToCatalog, and no
 * code here runs after construction.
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
	/// This part uses the PCI license pair and the multifunction-I/O image set, with the 24x24
	/// parts view and the 40x40 image reused for the icon view. Its weight of .102 is the largest
	/// of the three multifunction entries here, after .1 and .101.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPCIe6376_7999C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCIe6376_7999C4C4DisplayInfo),
		"NIPCIe6376_7999C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
		ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
		Weight = .102)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml"
	)]
	[WithContextHelpMetadata("PCIe-6376", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIPCIe6376_7999C4C4DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6376_7999C4C4CatalogItem>
    {
        // The constructor is parameterless and empty, which lets the container create the part
        // directly.
        public NIPCIe6376_7999C4C4DisplayInfo()
        {
		}
	}
}
