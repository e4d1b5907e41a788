/*
 * Attaches palette, icon, help and example metadata for NITB2705_4ECCatalogItem by attributes
 * alone, because the class body is empty. The entry sits in NotInPaletteCategory with the
 * accessory icon set and the "Accessory" help context.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence array lists base then TS2. The weight 0.398 is the lowest of all the entries
    /// shown, whose weights run up to 0.410. The icon view reuses the same 40x40 palette resource
    /// as the palette and search icons.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { DAQmxSDHelper.NIBaseLicenseString, DAQmxSDHelper.NITS2LicenseString })]
    [AddMetadataToCatalog(typeof(NITB2705_4ECDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NITB2705_4ECDisplayInfo),
		"NITB2705_4EC",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		ParentCategory = typeof(NotInPaletteCategory),
		Weight = 0.398)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NITB2705_4ECDisplayInfo : ICatalogMetadataAddendum<NITB2705_4ECCatalogItem>
	{
	}
}
