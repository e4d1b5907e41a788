/*
 * Attaches license, palette, icon, help and example metadata to NI9218_777ACatalogItem. The class
 * adds no members of its own, so everything it contributes lives in the attributes stacked on it.
 * Its own type is passed through typeof to two of them. The generic argument of
 * ICatalogMetadataAddendum ties this metadata to that catalog item, so renaming either type means
 * updating the interface argument and both typeof references together.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// PartMetadata, from the MEF composition library, stores the three GUID strings under the key
	// LicenseIdentifier; sibling classes such as NI9230_77CEDisplayInfo carry the identical set.
	// The palette entry uses the StrainAndBridge images under
	// CSeriesStrainPressureAndForcePaletteCategory with Weight 0.293, a value no sibling module
	// here repeats. Every icon path is a WPF pack URI into the plugin assembly's NineGridImages
	// folder. Search and icon view reuse the palette image, and the help attribute receives
	// "9218", "Model", an empty string and "LEMO".
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9218_777ADisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9218_777ADisplayInfo),
	                                         "NI9218_777A",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_StrainAndBridge_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml",
                        ParentCategory = typeof(CSeriesStrainPressureAndForcePaletteCategory),
                        Weight = 0.293
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_StrainAndBridge_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_StrainAndBridge_40x40.xml"
	)]
	[WithContextHelpMetadata("9218", "Model", "", "LEMO")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9218_777ADisplayInfo : ICatalogMetadataAddendum<NI9218_777ACatalogItem>
	{
	}
}
