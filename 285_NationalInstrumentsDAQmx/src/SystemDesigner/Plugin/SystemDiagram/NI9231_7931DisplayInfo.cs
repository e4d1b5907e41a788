/*
 * Describes how NI9231_7931CatalogItem appears in the system designer, with palette placement,
 * diagram icons, help lookup, license keys and an example reference, all declared as attributes on
 * an empty class. ICatalogMetadataAddendum's type argument selects the catalog item, and typeof of
 * this class is fed back into AddMetadataToCatalog and the palette attribute. Unlike the BNC and
 * screw-terminal variants nearby, this module's help attribute takes only two arguments.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// The LicenseIdentifier array matches the other display-info classes exactly. The palette
	// attribute names the entry "NI9231_7931", files it under
	// CSeriesSoundAndVibrationPaletteCategory, and gives it Weight 0.287. All six icon references
	// are pack URIs resolving inside the NationalInstruments.DAQmx.SystemDesigner.Plugin assembly,
	// so any image renamed in NineGridImages breaks every class that cites it. The help attribute
	// here gets only "9231" and "Model".
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9231_7931DisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9231_7931DisplayInfo),
	                                         "NI9231_7931",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
                        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory),
                        Weight = 0.287
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("9231", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9231_7931DisplayInfo : ICatalogMetadataAddendum<NI9231_7931CatalogItem>
	{
	}
}
