/*
 * Declares the metadata for NITB2706_7179CatalogItem through attributes on an empty class
 * implementing ICatalogMetadataAddendum for that item. It shares NotInPaletteCategory, the
 * accessory icons and the "Accessory" help context with the other accessory entries here.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence array lists TS2 first and the base licence second, matching NISCC68_71C8 and
    /// reversing NITB2705_4EC. The weight 0.403 lies between NIBNC2115_7178 at 0.402 and
    /// NICB37FLP_7184 at 0.404, and the parts view uses the 16x16 accessory image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { DAQmxSDHelper.NITS2LicenseString, DAQmxSDHelper.NIBaseLicenseString })]
    [AddMetadataToCatalog(typeof(NITB2706_7179DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NITB2706_7179DisplayInfo),
		"NITB2706_7179",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		ParentCategory = typeof(NotInPaletteCategory),
		Weight = 0.403)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NITB2706_7179DisplayInfo : ICatalogMetadataAddendum<NITB2706_7179CatalogItem>
	{
	}
}
