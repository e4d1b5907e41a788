/*
 * Declares the catalog metadata for NI9265_72C4CatalogItem through attributes only, and the empty
 * class serves as their carrier and as the ICatalogMetadataAddendum implementation for that item.
 * It shares the SignalGeneration icon set and CSeriesCurrentPaletteCategory with the two NI9266
 * classes, and differs from them only in identifier, weight and help arguments. Its own type is
 * fed to AddMetadataToCatalog and to the palette attribute through typeof.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// PartMetadata adds the shared three-GUID LicenseIdentifier array. The palette entry
	// "NI9265_72C4" goes under CSeriesCurrentPaletteCategory with Weight 0.282, the lowest weight
	// among the modules here, below NI9266 at 0.283 and NI9266DSUB at 0.284. Every icon is a pack
	// URI into the plugin's NineGridImages folder using the SignalGeneration images. Help is
	// looked up with "9265" and "Model" alone.
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9265_72C4DisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9265_72C4DisplayInfo),
	                                         "NI9265_72C4",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
                        ParentCategory = typeof(CSeriesCurrentPaletteCategory),
                        Weight = 0.282
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml"
	)]
	[WithContextHelpMetadata("9265", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9265_72C4DisplayInfo : ICatalogMetadataAddendum<NI9265_72C4CatalogItem>
	{
	}
}
