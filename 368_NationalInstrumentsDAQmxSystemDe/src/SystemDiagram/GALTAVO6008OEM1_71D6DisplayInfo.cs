using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This metadata-only class serves GALTAVO6008OEM1_71D6CatalogItem. It takes a single TS2 licence
    /// string rather than an array. It sits in DAQmxHiddenPaletteCategory with weight 0.408. Unlike
    /// the PCI and PXI entries, its parts view icon is the 40x40 generic image rather than the
    /// 24x24 one. Its help context is "Suppressed".
    /// </summary>
    [PartMetadata("LicenseIdentifier", DAQmxSDHelper.NITS2LicenseString)]
    [AddMetadataToCatalog(typeof(GALTAVO6008OEM1_71D6DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6008OEM1_71D6DisplayInfo),
		"GALTAVO6008OEM1_71D6",
		SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
		PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		ParentCategory = typeof(DAQmxHiddenPaletteCategory),
		Weight = 0.408)]
	[WithDiagramIconsMetadata(
		SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
		PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
		IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed",ProblemContext.Model)]
	[WithExampleIdentifierMetadata(DAQmxSDHelper.AcceleratorKitExampleIdentifier)]
	public class GALTAVO6008OEM1_71D6DisplayInfo : ICatalogMetadataAddendum<GALTAVO6008OEM1_71D6CatalogItem>
	{
	}
}
