using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Fgen.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Fgen.SystemDesign.SystemDiagram
{
	/// <summary>
	/// Specifies metadata for the PXI-5442 display.
	/// </summary>
	[AddMetadataToCatalog(typeof(NIPXI5442DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NIPXI5442DisplayInfo), "NI_PXI_5442", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory), Weight = 0.07)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
	[WithContextHelpMetadata("PXI-5442", "Model")]
	public class NIPXI5442DisplayInfo : ICatalogMetadataAddendum<NIPXI5442CatalogItem>
	{
	}
}
