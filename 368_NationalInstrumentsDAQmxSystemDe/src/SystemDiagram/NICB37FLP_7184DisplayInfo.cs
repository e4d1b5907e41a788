/*
 * Declares the palette, icon, help and example metadata for NICB37FLP_7184CatalogItem through
 * attributes on an empty ICatalogMetadataAddendum implementation. A rename of the class carries
 * through to the typeof arguments but not to the "NICB37FLP_7184" display string, which has to be
 * edited by hand.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence array lists the base licence and then TS2. The weight 0.404 is unique among the
    /// entries shown, which run from 0.398 to 0.410. The category, the accessory icons and the
    /// "Accessory" help context match the other accessory entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { DAQmxSDHelper.NIBaseLicenseString, DAQmxSDHelper.NITS2LicenseString })]
    [AddMetadataToCatalog(typeof(NICB37FLP_7184DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NICB37FLP_7184DisplayInfo),
		"NICB37FLP_7184",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		ParentCategory = typeof(NotInPaletteCategory),
		Weight = 0.404)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NICB37FLP_7184DisplayInfo : ICatalogMetadataAddendum<NICB37FLP_7184CatalogItem>
	{
	}
}
