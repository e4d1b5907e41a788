/*
 * Binds palette, diagram icon, help, license and example metadata to NI9230_77CECatalogItem. The
 * body is empty, and the attributes are the whole of what the class provides. The type exists so
 * that it can be named by typeof in AddMetadataToCatalog and the palette attribute, and so that it
 * can implement ICatalogMetadataAddendum for exactly one catalog item type. It shares every icon
 * path and the parent category with NI9230BNC_7869DisplayInfo and differs from it in identifier,
 * weight and help arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// Three license GUID strings go under the MEF part metadata key LicenseIdentifier, and the
	// example identifier GUID at the end matches the one on every sibling. Weight 0.285 sits one
	// thousandth below the BNC variant's 0.286, and no two modules here share a weight. The small
	// icon is the 16x16 table-view image and the parts view uses the 24x24 file, while search and
	// icon view point at the same 40x40 palette image. The help attribute ends with "ScrewTerm".
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9230_77CEDisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9230_77CEDisplayInfo),
	                                         "NI9230_77CE",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
                        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory),
                        Weight = 0.285
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("9230", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9230_77CEDisplayInfo : ICatalogMetadataAddendum<NI9230_77CECatalogItem>
	{
	}
}
