using NationalInstruments.DMM.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DMM.SystemDesign.SystemDiagram
{
    #region PXI DMMs

    /// <summary>
    /// A Display Info class that represents the display properties of an PXI-4022 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4022DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4022DisplayInfo), "NI_PXI_4022",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(PxiAmplifiersPaletteCategory),
    Weight = 0)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-4022", "Model")]
    public class NIPXI4022DisplayInfo : ICatalogMetadataAddendum<NIPXI4022CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PXI-4065 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4065DisplayInfo), "NI_PXI_4065",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
    Weight = 0.01)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-4065", "Model")]
    public class NIPXI4065DisplayInfo : ICatalogMetadataAddendum<NIPXI4065CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PXI-4070 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4070DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4070DisplayInfo), "NI_PXI_4070",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
    Weight = 0.02)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-4070", "Model")]
    public class NIPXI4070DisplayInfo : ICatalogMetadataAddendum<NIPXI4070CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PXI-4071 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4071DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4071DisplayInfo), "NI_PXI_4071",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
    Weight = 0.03)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-4071", "Model")]
    public class NIPXI4071DisplayInfo : ICatalogMetadataAddendum<NIPXI4071CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PXI-4072 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4072DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI4072DisplayInfo), "NI_PXI_4072",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
    Weight = 0.04)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXI-4072", "Model")]
    public class NIPXI4072DisplayInfo : ICatalogMetadataAddendum<NIPXI4072CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PXIe-4080 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4080DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4080DisplayInfo), "NI_PXIe_4080",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
    Weight = 0.05)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-4080", "Model")]
    public class JalmeTec4080DisplayInfo : ICatalogMetadataAddendum<JalmeTec4080CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PXIe-4081 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4081DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4081DisplayInfo), "NI_PXIe_4081",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
    Weight = 0.06)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-4081", "Model")]
    public class JalmeTec4081DisplayInfo : ICatalogMetadataAddendum<JalmeTec4081CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PXIe-4082 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4082DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4082DisplayInfo), "NI_PXIe_4082",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(PxiDigitalMultimetersPaletteCategory),
    Weight = 0.07)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PXIe-4082", "Model")]
    public class JalmeTec4082DisplayInfo : ICatalogMetadataAddendum<JalmeTec4082CatalogItem>
    {
    }
    #endregion


    #region PCI/e DMMs

    /// <summary>
    /// A Display Info class that represents the display properties of an PCI-4065 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4065DisplayInfo), "NI_PCI_4065",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
    Weight = 0.08)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PCI-4065", "Model")]
    public class NIPCI4065DisplayInfo : ICatalogMetadataAddendum<NIPCI4065CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PCI-4070 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI4070DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI4070DisplayInfo), "NI_PCI_4070",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
    Weight = 0.09)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PCI-4070", "Model")]
    public class NIPCI4070DisplayInfo : ICatalogMetadataAddendum<NIPCI4070CatalogItem>
    {
    }

    /// <summary>
    /// A Display Info class that represents the display properties of an PCIe-4065 device.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCIe4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe4065DisplayInfo), "NI_PCIe_4065",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
    Weight = 0.1)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml"
    )]
    [WithContextHelpMetadata("PCIe-4065", "Model")]
    public class NIPCIe4065DisplayInfo : ICatalogMetadataAddendum<NIPCIe4065CatalogItem>
    {
    }
    #endregion


    #region USB DMMs
    /// <summary>
    /// A Display Info class that represents the display properties of an USB-4065 device.
    /// </summary>

    [AddMetadataToCatalog(typeof(GALTAVO4065DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO4065DisplayInfo), "NI_USB_4065",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    ParentCategory = typeof(DesktopDigitalMultimetersPaletteCategory),
    Weight = 0.11)]
    [WithDiagramIconsMetadata(
    SearchIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_40x40.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMModule_24x24.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.DMM.SystemDesign.Plugin;component/Resources/NineGridImages/DMMUSB_40x40.xml"
    )]
    [WithContextHelpMetadata("USB-4065", "Model")]
    public class GALTAVO4065DisplayInfo : ICatalogMetadataAddendum<GALTAVO4065CatalogItem>
    {
    }
    #endregion

}
