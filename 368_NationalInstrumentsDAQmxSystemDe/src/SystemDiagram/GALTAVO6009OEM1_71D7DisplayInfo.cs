using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This metadata-only class serves GALTAVO6009OEM1_71D7CatalogItem. It takes a single TS2 licence
    /// string, and the base licence is not listed. It sits in DAQmxHiddenPaletteCategory with
    /// weight 0.409. It uses generic icons with a 40x40 parts view and a 160x160 icon view, the
    /// "Suppressed" help context and the shared example identifier.
    /// </summary>
    [PartMetadata("LicenseIdentifier", DAQmxSDHelper.NITS2LicenseString)]
    [AddMetadataToCatalog(typeof(GALTAVO6009OEM1_71D7DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6009OEM1_71D7DisplayInfo),
		"GALTAVO6009OEM1_71D7",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		ParentCategory = typeof(DAQmxHiddenPaletteCategory),
		Weight = 0.409)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class GALTAVO6009OEM1_71D7DisplayInfo : ICatalogMetadataAddendum<GALTAVO6009OEM1_71D7CatalogItem>
	{
	}
}
