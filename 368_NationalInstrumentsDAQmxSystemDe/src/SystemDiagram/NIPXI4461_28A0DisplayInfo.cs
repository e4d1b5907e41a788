/*
 * Declares attribute-only metadata for NIPXI4461_28A0CatalogItem. It shares
 * DAQmxHiddenPaletteCategory, the generic icons, the 24x24 parts view and the "Suppressed" help
 * context with NIPCI4474_2470, and its weight of 0.400 sits one step above that entry's 0.399.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Unlike NIPCI4474_2470, which passes only the TS2 string, this entry lists both licences in
    /// an array with the base licence first. That difference in the licence value is the only one
    /// in the metadata apart from the weight and the names.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { DAQmxSDHelper.NIBaseLicenseString, DAQmxSDHelper.NITS2LicenseString })]
    [AddMetadataToCatalog(typeof(NIPXI4461_28A0DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI4461_28A0DisplayInfo),
		"NIPXI4461_28A0",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		ParentCategory = typeof(DAQmxHiddenPaletteCategory),
		Weight = 0.400)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NIPXI4461_28A0DisplayInfo : ICatalogMetadataAddendum<NIPXI4461_28A0CatalogItem>
	{
	}
}
