/*
 * Supplies the metadata for NISCC68_71C8CatalogItem through attributes on an empty
 * ICatalogMetadataAddendum implementation. It uses NotInPaletteCategory, the accessory icons, the
 * "Accessory" help context and the shared example identifier.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence array lists TS2 first and the base licence second, the reverse of NIBNC2115_7178
    /// and the NICB37 entries; NITB2706_7179 uses the same order. The weight 0.407 is the highest
    /// among the NotInPaletteCategory entries shown, and the parts view uses the 16x16 accessory
    /// image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { DAQmxSDHelper.NITS2LicenseString, DAQmxSDHelper.NIBaseLicenseString })]
    [AddMetadataToCatalog(typeof(NISCC68_71C8DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NISCC68_71C8DisplayInfo),
		"NISCC68_71C8",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		ParentCategory = typeof(NotInPaletteCategory),
		Weight = 0.407)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NISCC68_71C8DisplayInfo : ICatalogMetadataAddendum<NISCC68_71C8CatalogItem>
	{
	}
}
