/*
 * Provides NI9266_78B5CatalogItem's license keys, palette placement, diagram icons, help lookup
 * and example reference, all written as attributes on an empty class that exists to carry them.
 * The interface's generic argument links the metadata to the catalog item, and the class's own
 * type is named through typeof in the catalog and palette attributes. The palette identifier
 * string must be kept in step by hand if the type is renamed.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// Like every sibling, this class stores the same three GUID strings under the MEF metadata key
	// LicenseIdentifier. The palette entry sits under CSeriesCurrentPaletteCategory with Weight
	// 0.283, between NI9265 at 0.282 and the DSUB variant at 0.284. The icons are the
	// SignalGeneration set, addressed as WPF pack URIs in the plugin assembly. Help is looked up
	// with "9266", "Model", an empty string and "ScrewTerm".
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9266_78B5DisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9266_78B5DisplayInfo),
	                                         "NI9266_78B5",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
                        ParentCategory = typeof(CSeriesCurrentPaletteCategory),
                        Weight = 0.283
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml"
	)]
	[WithContextHelpMetadata("9266", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9266_78B5DisplayInfo : ICatalogMetadataAddendum<NI9266_78B5CatalogItem>
	{
	}
}
