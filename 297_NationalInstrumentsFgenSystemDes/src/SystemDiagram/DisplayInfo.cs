using NationalInstruments.Fgen.SystemDesign.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Fgen.SystemDesign.SystemDiagram
{
    #region FGEN PXI 5421
    /// <summary>
    /// NI-FGEN drivers support the PXI-5421, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5421DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5421DisplayInfo), "NI_PXI_5421",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.04)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5421", "Model")]
    public class NIPXI5421DisplayInfo : ICatalogMetadataAddendum<NIPXI5421CatalogItem>
    {
    }
    #endregion

    #region FGEN PXI 5422
    /// <summary>
    /// NI-FGEN drivers support the PXI-5422, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5422DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5422DisplayInfo), "NI_PXI_5422",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.05)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5422", "Model")]
    public class NIPXI5422DisplayInfo : ICatalogMetadataAddendum<NIPXI5422CatalogItem>
    {
    }
    #endregion

    #region FGEN PXI 5441
    /// <summary>
    /// NI-FGEN drivers support the PXI-5441, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI5441DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5441DisplayInfo), "NI_PXI_5441",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.06)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5441", "Model")]
    public class NIPXI5441DisplayInfo : ICatalogMetadataAddendum<NIPXI5441CatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5413-1CH
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5413-1CH, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54131CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54131CHDisplayInfo), "NI_PXIe_5413__1CH_",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.08)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5413", "Model")]
    public class JalmeTec54131CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54131CHCatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5413-2CH
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5413-2CH, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54132CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54132CHDisplayInfo), "NI_PXIe_5413__2CH_",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.09)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5413", "Model")]
    public class JalmeTec54132CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54132CHCatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5423-1CH
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5423-1CH, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54231CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54231CHDisplayInfo), "NI_PXIe_5423__1CH_",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.10)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5423", "Model")]
    public class JalmeTec54231CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54231CHCatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5423-2CH
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5423-2CH, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54232CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54232CHDisplayInfo), "NI_PXIe_5423__2CH_",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.11)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5423", "Model")]
    public class JalmeTec54232CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54232CHCatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5433-1CH
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5433-1CH, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54331CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54331CHDisplayInfo), "NI_PXIe_5433__1CH_",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.12)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5433", "Model")]
    public class JalmeTec54331CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54331CHCatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5433-2CH
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5433-2CH, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec54332CHDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec54332CHDisplayInfo), "NI_PXIe_5433__2CH_",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.13)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5433", "Model")]
    public class JalmeTec54332CHDisplayInfo : ICatalogMetadataAddendum<JalmeTec54332CHCatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5442
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5442, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5442DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5442DisplayInfo), "NI_PXIe_5442",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.14)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5442", "Model")]
    public class JalmeTec5442DisplayInfo : ICatalogMetadataAddendum<JalmeTec5442CatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5450
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5450, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5450DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5450DisplayInfo), "NI_PXIe_5450",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.15)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5450", "Model")]
    public class JalmeTec5450DisplayInfo : ICatalogMetadataAddendum<JalmeTec5450CatalogItem>
    {
    }
    #endregion

    #region FGEN PXIe 5451
    /// <summary>
    /// NI-FGEN drivers support the PXIe-5451, a functional unit, which is a part of its corresponding PXI instrument in the tool palette and PXI chassis diagram based system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec5451DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec5451DisplayInfo), "NI_PXIe_5451",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(PxiWaveformGeneratorsPaletteCategory),
                                    Weight = 0.16)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PXIe-5451", "Model")]
    public class JalmeTec5451DisplayInfo : ICatalogMetadataAddendum<JalmeTec5451CatalogItem>
    {
    }
    #endregion

    #region FGEN PCI 5402
    /// <summary>
    /// NI-FGEN drivers support the PCI-5402, a functional unit, which is a part of its corresponding desktop instrument in the tool palette of the system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5402DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5402DisplayInfo), "NI_PCI_5402",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(DesktopWaveformGeneratorsPaletteCategory),
                                    Weight = 0.17)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5402", "Model")]
    public class NIPCI5402DisplayInfo : ICatalogMetadataAddendum<NIPCI5402CatalogItem>
    {
    }
    #endregion

    #region FGEN PCI 5406
    /// <summary>
    /// NI-FGEN drivers support the PCI-5406, a functional unit, which is a part of its corresponding desktop instrument in the tool palette of the system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5406DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5406DisplayInfo), "NI_PCI_5406",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(DesktopWaveformGeneratorsPaletteCategory),
                                    Weight = 0.18)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5406", "Model")]
    public class NIPCI5406DisplayInfo : ICatalogMetadataAddendum<NIPCI5406CatalogItem>
    {
    }
    #endregion

    #region FGEN PCI 5412
    /// <summary>
    /// NI-FGEN drivers support the PCI-5412, a functional unit, which is a part of its corresponding desktop instrument in the tool palette of the system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5412DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5412DisplayInfo), "NI_PCI_5412",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(DesktopWaveformGeneratorsPaletteCategory),
                                    Weight = 0.19)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5412", "Model")]
    public class NIPCI5412DisplayInfo : ICatalogMetadataAddendum<NIPCI5412CatalogItem>
    {
    }
    #endregion

    #region FGEN PCI 5421
    /// <summary>
    /// NI-FGEN drivers support the PCI-5421, a functional unit, which is a part of its corresponding desktop instrument in the tool palette of the system designer application.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI5421DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI5421DisplayInfo), "NI_PCI_5421",
                                    SmallIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                                    ParentCategory = typeof(DesktopWaveformGeneratorsPaletteCategory),
                                    Weight = 0.20)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_24x24.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/NineGridImages/FgenModule_40x40.xml")]
    [WithContextHelpMetadata("PCI-5421", "Model")]
    public class NIPCI5421DisplayInfo : ICatalogMetadataAddendum<NIPCI5421CatalogItem>
    {
    }
    #endregion
}
