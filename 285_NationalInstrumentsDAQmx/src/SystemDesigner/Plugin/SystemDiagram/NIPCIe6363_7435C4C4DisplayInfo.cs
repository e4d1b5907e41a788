/*
 * Defines how NIPCIe6363_7435C4C4CatalogItem is presented in the designer: its name,
 * multifunction-I/O category and icons, help key and example link. These are all attribute values
 * that the catalog reads. ICatalogMetadataAddendum with that item as its generic argument connects
 * the two types, and the class itself holds no state.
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
    /// This part uses the PCI license pair and the multifunction-I/O image set. It has the 24x24
    /// parts-view image, and its icon view reuses the 40x40 palette image. Its weight of .1 is the
    /// smallest in these files and comes before the .101 and .102 of the other two multifunction
    /// entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPCIe6363_7435C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCIe6363_7435C4C4DisplayInfo),
		"NIPCIe6363_7435C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
		ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
		Weight = .1)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml"
	)]
	[WithContextHelpMetadata("PCIe-6363", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIPCIe6363_7435C4C4DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6363_7435C4C4CatalogItem>
    {
        // The empty constructor exists only so the part can be created without arguments. No state
        // is set.
        public NIPCIe6363_7435C4C4DisplayInfo()
        {
		}
	}
}
