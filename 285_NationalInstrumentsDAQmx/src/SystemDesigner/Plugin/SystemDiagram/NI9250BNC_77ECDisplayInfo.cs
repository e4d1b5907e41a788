/*
 * Attaches the designer-facing metadata for NI9250BNC_77ECCatalogItem: license keys, palette
 * placement, diagram icons, help lookup and an example identifier. The class itself declares
 * nothing, and its type is referenced by typeof in AddMetadataToCatalog and in the palette
 * attribute. Although the identifier carries "BNC", the help attribute here takes only "9250" and
 * "Model", unlike NI9230BNC_7869DisplayInfo, which adds "BNC" as a fourth argument.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// The LicenseIdentifier GUID strings are the shared set found on every display-info class
	// alongside this one. The palette entry "NI9250BNC_77EC" falls under
	// CSeriesSoundAndVibrationPaletteCategory with Weight 0.291, between NI9234 at 0.290 and
	// NI9251 at 0.292. All image references are pack URIs into the plugin assembly, and search and
	// icon view reuse the 40x40 palette image rather than a separate file.
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9250BNC_77ECDisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9250BNC_77ECDisplayInfo),
	                                         "NI9250BNC_77EC",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
                        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory),
                        Weight = 0.291
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("9250", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9250BNC_77ECDisplayInfo : ICatalogMetadataAddendum<NI9250BNC_77ECCatalogItem>
	{
	}
}
