/*
 * Ties license, palette, diagram icon, help and example metadata to NI9266DSUB_79FDCatalogItem,
 * with all of it placed in attributes on a memberless class. The ICatalogMetadataAddendum type
 * argument picks the catalog item, and typeof of this class appears in two attributes. It is the
 * DSUB counterpart of NI9266_78B5DisplayInfo, with the same icons and category, and it differs in
 * identifier, in Weight 0.284 against 0.283, and in the final help argument.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// The three LicenseIdentifier GUID strings and the closing example GUID match every sibling
	// display-info class. The palette entry "NI9266DSUB_79FD" lives under
	// CSeriesCurrentPaletteCategory, with SignalGeneration images for the table view, palette,
	// parts view and search. The search and icon-view paths repeat the 40x40 palette file. The
	// context help attribute receives "9266", "Model", an empty string and "DSUB", where the
	// screw-terminal variant passes "ScrewTerm".
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9266DSUB_79FDDisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9266DSUB_79FDDisplayInfo),
	                                         "NI9266DSUB_79FD",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
                        ParentCategory = typeof(CSeriesCurrentPaletteCategory),
                        Weight = 0.284
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml"
	)]
	[WithContextHelpMetadata("9266", "Model", "", "DSUB")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9266DSUB_79FDDisplayInfo : ICatalogMetadataAddendum<NI9266DSUB_79FDCatalogItem>
	{
	}
}
