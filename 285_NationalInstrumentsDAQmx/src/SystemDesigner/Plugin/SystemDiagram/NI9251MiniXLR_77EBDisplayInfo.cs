/*
 * Supplies NI9251MiniXLR_77EBCatalogItem with its license, palette, icon, help and example
 * metadata, all of it written as attributes on a class with an empty body. The interface's type
 * argument binds this addendum to that catalog item. The class name appears through typeof in two
 * attributes and as the plain string "NI9251MiniXLR_77EB" in the palette attribute, and only the
 * typeof uses are checked by the compiler when names change.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// The same three license GUIDs as on the sibling classes are recorded under the MEF key
	// LicenseIdentifier. Weight 0.292 places this entry's value next to NI9250BNC's 0.291 within
	// CSeriesSoundAndVibrationPaletteCategory, and it is the highest sound and vibration weight
	// here. The icons come from the SoundAndVibration image set, with three paths sharing the
	// 40x40 palette file. The help attribute uses the two-argument form, "9251" and "Model".
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9251MiniXLR_77EBDisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9251MiniXLR_77EBDisplayInfo),
	                                         "NI9251MiniXLR_77EB",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
                        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory),
                        Weight = 0.292
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("9251", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9251MiniXLR_77EBDisplayInfo : ICatalogMetadataAddendum<NI9251MiniXLR_77EBCatalogItem>
	{
	}
}
