namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;

    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6225OEM_735FCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6225OEM_735FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6225OEM_735FDisplayInfo),
        nameof(GALTAVO6225OEM_735F),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.437 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6225OEM_735FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6225OEM_735FCatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6225OEM_735FCatalogItem"/>.
        /// </summary>
        public GALTAVO6225OEM_735FDisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6216OEM_7360CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6216OEM_7360DisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6216OEM_7360DisplayInfo),
        nameof(GALTAVO6216OEM_7360),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.438 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6216OEM_7360DisplayInfo : ICatalogMetadataAddendum<GALTAVO6216OEM_7360CatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6216OEM_7360CatalogItem"/>.
        /// </summary>
        public GALTAVO6216OEM_7360DisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6212OEM_7361CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6212OEM_7361DisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6212OEM_7361DisplayInfo),
        nameof(GALTAVO6212OEM_7361),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.439 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6212OEM_7361DisplayInfo : ICatalogMetadataAddendum<GALTAVO6212OEM_7361CatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6212OEM_7361CatalogItem"/>.
        /// </summary>
        public GALTAVO6212OEM_7361DisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6281OEM_7363CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6281OEM_7363DisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6281OEM_7363DisplayInfo),
        nameof(GALTAVO6281OEM_7363),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.44 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6281OEM_7363DisplayInfo : ICatalogMetadataAddendum<GALTAVO6281OEM_7363CatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6281OEM_7363CatalogItem"/>.
        /// </summary>
        public GALTAVO6281OEM_7363DisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6289OEM_7364CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6289OEM_7364DisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6289OEM_7364DisplayInfo),
        nameof(GALTAVO6289OEM_7364),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.441 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6289OEM_7364DisplayInfo : ICatalogMetadataAddendum<GALTAVO6289OEM_7364CatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6289OEM_7364CatalogItem"/>.
        /// </summary>
        public GALTAVO6289OEM_7364DisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="NIPXI4461_7370CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPXI4461_7370DisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(NIPXI4461_7370DisplayInfo),
        nameof(NIPXI4461_7370),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.442 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPXI4461_7370DisplayInfo : ICatalogMetadataAddendum<NIPXI4461_7370CatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="NIPXI4461_7370CatalogItem"/>.
        /// </summary>
        public NIPXI4461_7370DisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6281RTSI_7371CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6281RTSI_7371DisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6281RTSI_7371DisplayInfo),
        nameof(GALTAVO6281RTSI_7371),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.443 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6281RTSI_7371DisplayInfo : ICatalogMetadataAddendum<GALTAVO6281RTSI_7371CatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6281RTSI_7371CatalogItem"/>.
        /// </summary>
        public GALTAVO6281RTSI_7371DisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6289RTSI_7372CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6289RTSI_7372DisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6289RTSI_7372DisplayInfo),
        nameof(GALTAVO6289RTSI_7372),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.444 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6289RTSI_7372DisplayInfo : ICatalogMetadataAddendum<GALTAVO6289RTSI_7372CatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6289RTSI_7372CatalogItem"/>.
        /// </summary>
        public GALTAVO6289RTSI_7372DisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="NI9263BNC_737CCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(NI9263BNC_737CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(NI9263BNC_737CDisplayInfo),
        nameof(NI9263BNC_737C),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.445 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9263BNC_737CDisplayInfo : ICatalogMetadataAddendum<NI9263BNC_737CCatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="NI9263BNC_737CCatalogItem"/>.
        /// </summary>
        public NI9263BNC_737CDisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="NI9219withLEMO_739ECatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(NI9219withLEMO_739EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(NI9219withLEMO_739EDisplayInfo),
        nameof(NI9219withLEMO_739E),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.446 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9219withLEMO_739EDisplayInfo : ICatalogMetadataAddendum<NI9219withLEMO_739ECatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="NI9219withLEMO_739ECatalogItem"/>.
        /// </summary>
        public NI9219withLEMO_739EDisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6212MassTerminationRTSI_739FCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6212MassTerminationRTSI_739FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6212MassTerminationRTSI_739FDisplayInfo),
        nameof(GALTAVO6212MassTerminationRTSI_739F),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.447 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6212MassTerminationRTSI_739FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6212MassTerminationRTSI_739FCatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6212MassTerminationRTSI_739FCatalogItem"/>.
        /// </summary>
        public GALTAVO6212MassTerminationRTSI_739FDisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="GALTAVO6216MassTerminationRTSI_73A0CatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6216MassTerminationRTSI_73A0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(GALTAVO6216MassTerminationRTSI_73A0DisplayInfo),
        nameof(GALTAVO6216MassTerminationRTSI_73A0),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.448 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6216MassTerminationRTSI_73A0DisplayInfo : ICatalogMetadataAddendum<GALTAVO6216MassTerminationRTSI_73A0CatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="GALTAVO6216MassTerminationRTSI_73A0CatalogItem"/>.
        /// </summary>
        public GALTAVO6216MassTerminationRTSI_73A0DisplayInfo()
        {
        }
    }
    /// <summary>
    /// DisplayInfo for <see cref="NICSC3059_743CCatalogItem"/>.
    /// </summary>
    [AddMetadataToCatalog(typeof(NICSC3059_743CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata
    (
        typeof(NICSC3059_743CDisplayInfo),
        nameof(NICSC3059_743C),
        SmallIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory= typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.449 
    )]
    [WithDiagramIconsMetadata
    (
        SearchIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath= "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml"
    )]
    [WithContextHelpMetadata("Suppressed" ,"Model")]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICSC3059_743CDisplayInfo : ICatalogMetadataAddendum<NICSC3059_743CCatalogItem>
    {
        /// <summary>
        /// Generic DisplayInfo for <see cref="NICSC3059_743CCatalogItem"/>.
        /// </summary>
        public NICSC3059_743CDisplayInfo()
        {
        }
    }
}
