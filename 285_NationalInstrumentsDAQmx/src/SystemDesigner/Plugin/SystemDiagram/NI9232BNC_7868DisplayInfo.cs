/*
 * Provides the designer metadata for NI9232BNC_7868CatalogItem through attributes alone, since the
 * class body is empty. The interface argument links this addendum to its catalog item, and the
 * class's own type reaches the catalog and the palette through typeof. It mirrors
 * NI9232_7559DisplayInfo in icons and category and differs in its palette identifier, a weight one
 * thousandth higher, and the last help argument, "BNC" rather than "ScrewTerm".
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// The MEF PartMetadata key LicenseIdentifier carries the same three GUID strings as each
	// sibling. The palette entry is "NI9232BNC_7868" under CSeriesSoundAndVibrationPaletteCategory
	// with Weight 0.289. The SearchIconPath and IconViewIconPath both reuse PaletteIconPath's
	// 40x40 image. The help attribute is given "9232", "Model", an empty string and "BNC", and the
	// example identifier is the GUID shared by every display-info class here.
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9232BNC_7868DisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9232BNC_7868DisplayInfo),
	                                         "NI9232BNC_7868",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
                        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory),
                        Weight = 0.289
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("9232", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9232BNC_7868DisplayInfo : ICatalogMetadataAddendum<NI9232BNC_7868CatalogItem>
	{
	}
}
