/*
 * Provides attribute-only designer metadata for NIPCIe6374_799AC4C4CatalogItem, which it targets
 * through the ICatalogMetadataAddendum generic argument. The catalog collects the palette name,
 * icons, category, help key and example identifier from these attributes. Aside from these values,
 * the class matches the other two multifunction-I/O classes.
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
	/// This part has the same license pair and multifunction-I/O icons as NIPCIe6363. Its weight of
	/// .101 puts it between the .1 of that class and the .102 of NIPCIe6376 within the
	/// multifunction-I/O category.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPCIe6374_799AC4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIPCIe6374_799AC4C4DisplayInfo),
		"NIPCIe6374_799AC4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
		ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
		Weight = .101)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml"
	)]
	[WithContextHelpMetadata("PCIe-6374", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIPCIe6374_799AC4C4DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6374_799AC4C4CatalogItem>
    {
        // The constructor takes no parameters and does nothing. All of this part's content is in
        // its attributes.
        public NIPCIe6374_799AC4C4DisplayInfo()
        {
		}
	}
}
