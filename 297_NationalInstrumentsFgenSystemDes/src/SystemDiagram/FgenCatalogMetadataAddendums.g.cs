namespace NationalInstruments.Fgen.SystemDesign.SystemDiagram
{

[global::NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPXI5402DisplayInfo))]
[global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPXI5402DisplayInfo), "NI_PXI_5402", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.PxiWaveformGeneratorsPaletteCategory), Weight = 0.000000)]
[global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
[global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5402", "Model")]

public class NIPXI5402DisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<SystemModel.NIPXI5402CatalogItem>
{
}


[global::NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPXI5404DisplayInfo))]
[global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPXI5404DisplayInfo), "NI_PXI_5404", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.PxiWaveformGeneratorsPaletteCategory), Weight = 0.010000)]
[global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
[global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5404", "Model")]

public class NIPXI5404DisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<SystemModel.NIPXI5404CatalogItem>
{
}


[global::NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPXI5406DisplayInfo))]
[global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPXI5406DisplayInfo), "NI_PXI_5406", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.PxiWaveformGeneratorsPaletteCategory), Weight = 0.020000)]
[global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
[global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5406", "Model")]

public class NIPXI5406DisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<SystemModel.NIPXI5406CatalogItem>
{
}


[global::NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPXI5412DisplayInfo))]
[global::NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPXI5412DisplayInfo), "NI_PXI_5412", SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", ParentCategory = typeof(global::NationalInstruments.SystemDiagram.Design.PxiWaveformGeneratorsPaletteCategory), Weight = 0.030000)]
[global::NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
[global::NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("PXI-5412", "Model")]

public class NIPXI5412DisplayInfo : global::NationalInstruments.SourceModel.ICatalogMetadataAddendum<SystemModel.NIPXI5412CatalogItem>
{
}
}
