using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using SCT = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    #region NIFD11603_7945DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIFD11603_7945CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11603_7945DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11603_7945DisplayInfo), "NIFD11603_7945",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.113)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_FieldDAQ_160x160.xml")]
    [WithContextHelpMetadata("FD-11603", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIFD11603_7945DisplayInfo : ICatalogMetadataAddendum<SCT.NIFD11603_7945CatalogItem>
    { }
    #endregion

    #region NIFD11605_7A32DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIFD11605_7A32CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11605_7A32DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11605_7A32DisplayInfo), "NIFD11605_7A32",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.114)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_FieldDAQ_160x160.xml")]
    [WithContextHelpMetadata("FD-11605", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIFD11605_7A32DisplayInfo : ICatalogMetadataAddendum<SCT.NIFD11605_7A32CatalogItem>
    { }
    #endregion

    #region NIPCI6704_1290DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCI6704_1290CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6704_1290DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6704_1290DisplayInfo), "NIPCI6704_1290",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.115)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCI-6704", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCI6704_1290DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCI6704_1290CatalogItem>
    { }
    #endregion

    #region NIPCI6703_2C90DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCI6703_2C90CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6703_2C90DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6703_2C90DisplayInfo), "NIPCI6703_2C90",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.116)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCI-6703", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCI6703_2C90DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCI6703_2C90CatalogItem>
    { }
    #endregion

    #region NIPCI6711_1880DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCI6711_1880CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6711_1880DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6711_1880DisplayInfo), "NIPCI6711_1880",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.117)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCI-6711", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCI6711_1880DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCI6711_1880CatalogItem>
    { }
    #endregion

    #region NIPCI6713_1870DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCI6713_1870CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6713_1870DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6713_1870DisplayInfo), "NIPCI6713_1870",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.118)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCI-6713", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCI6713_1870DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCI6713_1870CatalogItem>
    { }
    #endregion

    #region NIPCI6722_70D4DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCI6722_70D4CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6722_70D4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6722_70D4DisplayInfo), "NIPCI6722_70D4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.119)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCI-6722", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCI6722_70D4DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCI6722_70D4CatalogItem>
    { }
    #endregion

    #region NIPCI6723_7073DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCI6723_7073CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6723_7073DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6723_7073DisplayInfo), "NIPCI6723_7073",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.12)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCI-6723", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCI6723_7073DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCI6723_7073CatalogItem>
    { }
    #endregion

    #region NIPCI6731_2430DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCI6731_2430CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6731_2430DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6731_2430DisplayInfo), "NIPCI6731_2430",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.121)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCI-6731", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCI6731_2430DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCI6731_2430CatalogItem>
    { }
    #endregion

    #region NIPCI6733_2410DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCI6733_2410CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCI6733_2410DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6733_2410DisplayInfo), "NIPCI6733_2410",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.122)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCI-6733", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCI6733_2410DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCI6733_2410CatalogItem>
    { }
    #endregion

    #region NIPCIe6738_7988C4C4DisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.NIPCIe6738_7988C4C4CatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCIe6738_7988C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIe6738_7988C4C4DisplayInfo), "NIPCIe6738_7988C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), 
        Weight = 0.123)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SignalGeneration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SignalGeneration_40x40.xml")]
    [WithContextHelpMetadata("PCIe-6738", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class NIPCIe6738_7988C4C4DisplayInfo : ICatalogMetadataAddendum<SCT.NIPCIe6738_7988C4C4CatalogItem>
    { }
    #endregion

    #region GALTAVO6501_718ADisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.GALTAVO6501_718ACatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6501_718ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6501_718ADisplayInfo), "GALTAVO6501_718A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopDigitalIOPaletteCategory), 
        Weight = 0.124)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevices2SidedWhite_160x160.xml")]
    [WithContextHelpMetadata("USB-6501", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class GALTAVO6501_718ADisplayInfo : ICatalogMetadataAddendum<SCT.GALTAVO6501_718ACatalogItem>
    { }
    #endregion

    #region GALTAVO6509_72FFDisplayInfo
    /// <summary>
    /// Metadata provider for adding discovery metadata to <see cref="SCT.GALTAVO6509_72FFCatalogItem" />. 
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO6509_72FFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6509_72FFDisplayInfo), "GALTAVO6509_72FF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopDigitalIOPaletteCategory), 
        Weight = 0.125)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesMassTermWhite_160x160.xml")]
    [WithContextHelpMetadata("USB-6509", "Model")]
#pragma warning disable 0618
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
#pragma warning restore 0618
    public class GALTAVO6509_72FFDisplayInfo : ICatalogMetadataAddendum<SCT.GALTAVO6509_72FFCatalogItem>
    { }
    #endregion
}
