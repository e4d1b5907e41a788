/*
 * Provides attribute-only metadata for NICB37FV_7186CatalogItem. It places the entry in
 * NotInPaletteCategory with accessory icons and the "Accessory" help context, and it carries the
 * same example identifier as every other entry here.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence array lists base then TS2. The weight 0.406 is one step above NICB37FH_7185 and
    /// one below NISCC68_71C8. The parts view uses the 16x16 accessory image, while the icon view
    /// points at the 40x40 palette resource rather than a dedicated icon-view image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { DAQmxSDHelper.NIBaseLicenseString, DAQmxSDHelper.NITS2LicenseString })]
    [AddMetadataToCatalog(typeof(NICB37FV_7186DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NICB37FV_7186DisplayInfo),
		"NICB37FV_7186",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		ParentCategory = typeof(NotInPaletteCategory),
		Weight = 0.406)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NICB37FV_7186DisplayInfo : ICatalogMetadataAddendum<NICB37FV_7186CatalogItem>
	{
	}
}
