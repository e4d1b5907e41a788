namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// Defines the palette and parts view display information for an NI myDAQ device.
    /// </summary>
    #region Attributes
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NImyDAQ_755BDisplayInfo))]
    [WithContextHelpMetadata("myDAQ", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                         IconViewIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/IconView_USBDevices1SidedWhite_160x160.xml",
                         SearchIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/Palette_USBDevices_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NImyDAQ_755BDisplayInfo),
                             "NImyDAQ_755B",
                             ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), 
                             Weight = 0.0d,
                             SmallIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
                             PaletteIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/Palette_USBDevices_40x40.xml")]
    #endregion
    public class NImyDAQ_755BDisplayInfo :
        ICatalogMetadataAddendum<NImyDAQ_755BCatalogItem>
    {
    }

    /// <summary>
    /// Defines the palette and parts view display information for an NI PCI-6110 device.
    /// </summary>
    #region Attributes
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6110_14E0DisplayInfo))]
    [WithContextHelpMetadata("PCI-6110", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
                             IconViewIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
                             SearchIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6110_14E0DisplayInfo),
                                    "NIPCI6110_14E0",
                                    ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
                                    Weight = 0.001d,
                                    SmallIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
                                    PaletteIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    #endregion
    public class NIPCI6110_14E0DisplayInfo :
        ICatalogMetadataAddendum<NIPCI6110_14E0CatalogItem>
    {
    }

    /// <summary>
    /// Defines the palette and parts view display information for an NI PCI-6111 device.
    /// </summary>
    #region Attributes
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6111_14F0DisplayInfo))]
    [WithContextHelpMetadata("PCI-6111", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
                             IconViewIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
                             SearchIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6111_14F0DisplayInfo),
                                                   "NIPCI6111_14F0",
                                                   ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
                                                   Weight = 0.002d,
                                                   SmallIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
                                                        PaletteIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    #endregion
    public class NIPCI6111_14F0DisplayInfo :
        ICatalogMetadataAddendum<NIPCI6111_14F0CatalogItem>
    {
    }

    /// <summary>
    /// Defines the palette and parts view display information for an NI PCI-6115 device.
    /// </summary>
    #region Attributes
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6115_2ED0DisplayInfo))]
    [WithContextHelpMetadata("PCI-6115", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
                             IconViewIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
                             SearchIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6115_2ED0DisplayInfo),
                                                   "NIPCI6115_2ED0",
                                                   ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
                                                   Weight = 0.003d,
                                                   SmallIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
                                                        PaletteIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    #endregion
    public class NIPCI6115_2ED0DisplayInfo :
        ICatalogMetadataAddendum<NIPCI6115_2ED0CatalogItem>
    {
    }

    /// <summary>
    /// Defines the palette and parts view display information for an NI PCI-6120 device.
    /// </summary>
    #region Attributes
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6120_2EF0DisplayInfo))]
    [WithContextHelpMetadata("PCI-6120", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [WithDiagramIconsMetadata(
        PartsViewIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
                             IconViewIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
                             SearchIconPath = "pack://application:,,,/" +
                                                   "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                                   ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6120_2EF0DisplayInfo),
                                                   "NIPCI6120_2EF0",
                                                   ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
                                                   Weight = 0.004d,
                                                   SmallIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
                PaletteIconPath = "pack://application:,,,/" +
                                               "NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin" +
                                               ";component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    #endregion
    public class NIPCI6120_2EF0DisplayInfo :
        ICatalogMetadataAddendum<NIPCI6120_2EF0CatalogItem>
    {
    }
}
