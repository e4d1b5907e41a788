using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This metadata-only class serves GALTAVO6009OEM2_71D8CatalogItem. It takes a single TS2 licence
    /// string. It sits in DAQmxHiddenPaletteCategory with weight 0.410, the highest in the 0.398 to
    /// 0.410 run. A new sibling would need the next free weight to keep the order unique. It uses
    /// generic icons and the "Suppressed" help context.
    /// </summary>
    [PartMetadata("LicenseIdentifier", DAQmxSDHelper.NITS2LicenseString)]
    [AddMetadataToCatalog(typeof(GALTAVO6009OEM2_71D8DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6009OEM2_71D8DisplayInfo),
		"GALTAVO6009OEM2_71D8", 
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		ParentCategory = typeof(DAQmxHiddenPaletteCategory),
		Weight = 0.410)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class GALTAVO6009OEM2_71D8DisplayInfo : ICatalogMetadataAddendum<GALTAVO6009OEM2_71D8CatalogItem>
	{
	}
}
