/*
 * Provides attribute-only metadata for NITB2715_7140CatalogItem. It places the entry in
 * NotInPaletteCategory at weight 0.401, between NIPXI4461_28A0 at 0.400 and NIBNC2115_7178 at
 * 0.402, and uses the accessory icons and the "Accessory" help context.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence is a one-element array holding only TS2, so the base licence is not listed.
    /// NIPCI4474_2470 and the GALTAVO entries pass the same TS2 value as a plain string instead of
    /// an array.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { DAQmxSDHelper.NITS2LicenseString })]
    [AddMetadataToCatalog(typeof(NITB2715_7140DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NITB2715_7140DisplayInfo),
		"NITB2715_7140",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		ParentCategory = typeof(NotInPaletteCategory),
		Weight = 0.401)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NITB2715_7140DisplayInfo : ICatalogMetadataAddendum<NITB2715_7140CatalogItem>
	{
	}
}
