#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// Every class in the file carries this same two-element LicenseIdentifier array through the
    /// MEF PartMetadata attribute, which attaches the key and its string array value to the
    /// exported part's metadata. The name string given to WithPaletteDisplayInfoMetadata is the
    /// class name without its DisplayInfo suffix, here GALTAVO6210OEM_72EB. This entry's weight of
    /// 0.424 is the lowest in the file.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6210OEM_72EBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6210OEM_72EBDisplayInfo),
        "GALTAVO6210OEM_72EB",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.424)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6210OEM_72EBDisplayInfo : ICatalogMetadataAddendum<GALTAVO6210OEM_72EBCatalogItem> { }

    /// <summary>
    /// This block differs from the one above only in its type names, its name string and its weight
    /// of 0.425, which is one thousandth higher. The weights climb by 0.001 per class, from 0.424
    /// to 0.436 at the end of the file. A class inserted between two others therefore needs a
    /// weight between its neighbours' values to keep that sequence.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
    [AddMetadataToCatalog(typeof(GALTAVO6211OEM_72ECDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6211OEM_72ECDisplayInfo),
        "GALTAVO6211OEM_72EC",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.425)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6211OEM_72ECDisplayInfo : ICatalogMetadataAddendum<GALTAVO6211OEM_72ECCatalogItem> { }

    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6215OEM_72EDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6215OEM_72EDDisplayInfo),
        "GALTAVO6215OEM_72ED",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.426)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6215OEM_72EDDisplayInfo : ICatalogMetadataAddendum<GALTAVO6215OEM_72EDCatalogItem> { }

    /// <summary>
    /// ParentCategory is DAQmxHiddenPaletteCategory here and in every class except
    /// NIBNC2090A_730DDisplayInfo, which uses NotInPaletteCategory. The context help pair is
    /// Suppressed and Model for all twelve classes that use the generic images. Only the accessory
    /// class passes Accessory as the first argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6218OEM_72EEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6218OEM_72EEDisplayInfo),
        "GALTAVO6218OEM_72EE",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.427)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6218OEM_72EEDisplayInfo : ICatalogMetadataAddendum<GALTAVO6218OEM_72EECatalogItem> { }

    /// <summary>
    /// Unlike the GALTAVO classes, this block points PartsViewIconPath at
    /// PartsView_GenericImage_24x24.xml instead of the 40x40 file. NIPCIEKTRON68_7352DisplayInfo
    /// does the same. In both classes the palette and search images stay at the generic 40x40 files
    /// and the icon view stays at the 160x160 file.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(NIPCIEKTRON_7307DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIEKTRON_7307DisplayInfo),
        "NIPCIEKTRON_7307",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.428)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCIEKTRON_7307DisplayInfo : ICatalogMetadataAddendum<NIPCIEKTRON_7307CatalogItem> { }

    /// <summary>
    /// This is the only block that uses the Accessory image set. The table view icon is 16x16, the
    /// parts view icon is PartsView_Accessory_16x16.xml, and IconViewIconPath reuses
    /// Palette_Accessory_40x40.xml, the same file used for the palette and search icons, instead of
    /// a 160x160 image. Its NotInPaletteCategory parent and Accessory help argument are the two
    /// other values that set it apart.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(NIBNC2090A_730DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIBNC2090A_730DDisplayInfo),
        "NIBNC2090A_730D",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.429)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIBNC2090A_730DDisplayInfo : ICatalogMetadataAddendum<NIBNC2090A_730DCatalogItem> { }

    /// <summary>
    /// The weight is written as 0.43 instead of 0.430. As double literals the two are the same
    /// value, so the 0.001 step from 0.429 in the block above to 0.431 in the block below still
    /// holds.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6255RTSI_734EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6255RTSI_734EDisplayInfo),
        "GALTAVO6255RTSI_734E",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.43)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6255RTSI_734EDisplayInfo : ICatalogMetadataAddendum<GALTAVO6255RTSI_734ECatalogItem> { }

    /// <summary>
    /// WithExampleIdentifierMetadata receives the same identifier string in all thirteen classes,
    /// so no item in this file has an example identifier of its own. Changing the identifier for
    /// one item means editing only that item's attribute, not the shared value in the other blocks.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6225RTSI_734FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6225RTSI_734FDisplayInfo),
        "GALTAVO6225RTSI_734F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.431)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6225RTSI_734FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6225RTSI_734FCatalogItem> { }

    /// <summary>
    /// This is the second class with the 24x24 parts view icon. Its name string keeps the 68
    /// inside, NIPCIEKTRON68_7352, which matches both this class name and the
    /// NIPCIEKTRON68_7352CatalogItem type argument. If the string, the typeof references and the
    /// generic argument disagreed, they would describe different items.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(NIPCIEKTRON68_7352DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCIEKTRON68_7352DisplayInfo),
        "NIPCIEKTRON68_7352",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.432)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCIEKTRON68_7352DisplayInfo : ICatalogMetadataAddendum<NIPCIEKTRON68_7352CatalogItem> { }

    /// <summary>
    /// The type passed to AddMetadataToCatalog, and as the first argument to
    /// WithPaletteDisplayInfoMetadata, is this class itself. When a block is copied to add an item,
    /// five places must be renamed together: the class name, both typeof references, the name
    /// string and the ICatalogMetadataAddendum type argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6212RTSI_735CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6212RTSI_735CDisplayInfo),
        "GALTAVO6212RTSI_735C",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.433)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6212RTSI_735CDisplayInfo : ICatalogMetadataAddendum<GALTAVO6212RTSI_735CCatalogItem> { }

    /// <summary>
    /// The class body is empty, so the ICatalogMetadataAddendum&lt;T&gt; interface as used here
    /// needs no member from the class. All of its data sits in the attributes on the type
    /// declaration. That makes the attribute list, not the class body, the place to change this
    /// entry.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6216RTSI_735DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6216RTSI_735DDisplayInfo),
        "GALTAVO6216RTSI_735D",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.434)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6216RTSI_735DDisplayInfo : ICatalogMetadataAddendum<GALTAVO6216RTSI_735DCatalogItem> { }

    /// <summary>
    /// GALTAVO6255 appears twice in the file: as GALTAVO6255RTSI_734E at weight 0.43 and as
    /// GALTAVO6255OEM_735E here at 0.435. The text after the number differs, so these are separate
    /// catalog item types with separate name strings, not duplicates. Each must keep its own
    /// generic argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6255OEM_735EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6255OEM_735EDisplayInfo),
        "GALTAVO6255OEM_735E",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.435)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6255OEM_735EDisplayInfo : ICatalogMetadataAddendum<GALTAVO6255OEM_735ECatalogItem> { }

    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    
	[AddMetadataToCatalog(typeof(GALTAVO6225OEM_735FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6225OEM_735FDisplayInfo),
        "GALTAVO6225OEM_735F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.436)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6225OEM_735FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6225OEM_735FCatalogItem> { }
}

#pragma warning restore 1591
