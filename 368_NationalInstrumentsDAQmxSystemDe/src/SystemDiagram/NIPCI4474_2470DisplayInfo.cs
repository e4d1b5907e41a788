/*
 * Attaches metadata for NIPCI4474_2470CatalogItem through attributes on an empty class. The entry
 * is placed in DAQmxHiddenPaletteCategory at weight 0.399 with the generic image set, a 160x160
 * icon view and the "Suppressed" help context, unlike the accessory entries that use
 * NotInPaletteCategory.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The licence is a single TS2 string rather than an array, so the base licence is not listed.
    /// The parts view uses the 24x24 generic image, as NIPXI4461_28A0 does, while the GALTAVO
    /// entries use the 40x40 version.
    /// </summary>
    [PartMetadata("LicenseIdentifier", DAQmxSDHelper.NITS2LicenseString)]
    [AddMetadataToCatalog(typeof(NIPCI4474_2470DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPCI4474_2470DisplayInfo),
		"NIPCI4474_2470",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		ParentCategory = typeof(DAQmxHiddenPaletteCategory),
		Weight = 0.399)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class NIPCI4474_2470DisplayInfo : ICatalogMetadataAddendum<NIPCI4474_2470CatalogItem>
	{
	}
}
