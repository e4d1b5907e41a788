/*
 * Supplies the catalog metadata for NI9230BNC_7869CatalogItem entirely through attributes on a
 * class that declares no members. The interface's generic argument names the catalog item this
 * addendum belongs to, and typeof(NI9230BNC_7869DisplayInfo) appears in both AddMetadataToCatalog
 * and the palette attribute. If the class is renamed, the compiler checks those typeof uses, but
 * the plain string "NI9230BNC_7869" given to the palette attribute has to be edited by hand to
 * stay matched.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// The LicenseIdentifier metadata is the same three-GUID array used by every sibling
	// display-info class, so changing it here alone would set this module apart from the rest. The
	// palette places the module under CSeriesSoundAndVibrationPaletteCategory with
	// SoundAndVibration images and Weight 0.286. The context help attribute passes "9230",
	// "Model", an empty string and "BNC", while the screw-terminal NI9230_77CE variant passes
	// "ScrewTerm" in that last slot.
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9230BNC_7869DisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9230BNC_7869DisplayInfo),
	                                         "NI9230BNC_7869",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
                        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory),
                        Weight = 0.286
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("9230", "Model", "", "BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9230BNC_7869DisplayInfo : ICatalogMetadataAddendum<NI9230BNC_7869CatalogItem>
	{
	}
}
