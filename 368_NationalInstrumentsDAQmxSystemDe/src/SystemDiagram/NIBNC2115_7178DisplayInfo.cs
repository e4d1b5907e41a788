/*
 * Attaches catalog, palette, icon, help and example metadata to NIBNC2115_7178CatalogItem through
 * attributes on an empty class that implements ICatalogMetadataAddendum for that item. The class
 * has no members, so any change is made in the attribute arguments. The entry sits in
 * NotInPaletteCategory at weight 0.402, uses the accessory icon set and takes the "Accessory" help
 * context with the shared example identifier.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence metadata is a two-element array with the base licence first and TS2 second. The
    /// GALTAVO and NIPCI4474 entries instead pass TS2 alone as a plain string.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { DAQmxSDHelper.NIBaseLicenseString, DAQmxSDHelper.NITS2LicenseString })]
    [AddMetadataToCatalog(typeof(NIBNC2115_7178DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIBNC2115_7178DisplayInfo),
		"NIBNC2115_7178",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		ParentCategory = typeof(NotInPaletteCategory),
		Weight = 0.402)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
	[WithContextHelpMetadata("Accessory",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NIBNC2115_7178DisplayInfo : ICatalogMetadataAddendum<NIBNC2115_7178CatalogItem>
	{
	}
}
