/*
 * Gives NI9232_7559CatalogItem its palette entry, diagram icons, help keys, license identifiers
 * and example reference, with every piece expressed as an attribute on a class that has no
 * members. The generic argument of ICatalogMetadataAddendum must name the matching catalog item
 * type. The class name appears twice more through typeof, and once as the identifier string
 * "NI9232_7559", which the compiler does not keep in step with a rename.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// The license GUID array and the example GUID are identical to those on the other display-info
	// classes. The palette entry sits under CSeriesSoundAndVibrationPaletteCategory with Weight
	// 0.288, just below the BNC variant's 0.289. All icons come from the SoundAndVibration image
	// set in NineGridImages, addressed by WPF pack URIs. The help attribute receives "9232",
	// "Model", an empty string and "ScrewTerm", matching the pattern of the other screw-terminal
	// modules.
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9232_7559DisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9232_7559DisplayInfo),
	                                         "NI9232_7559",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
                        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory),
                        Weight = 0.288
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("9232", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9232_7559DisplayInfo : ICatalogMetadataAddendum<NI9232_7559CatalogItem>
	{
	}
}
