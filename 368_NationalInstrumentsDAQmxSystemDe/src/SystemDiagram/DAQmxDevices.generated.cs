/*
 * Thirteen empty classes exist only to carry attribute metadata, and each one is tied to a catalog
 * item type through the generic argument it passes to ICatalogMetadataAddendum. No class has a
 * body, so every value lives in its attributes. Each class uses PartMetadata from
 * System.ComponentModel.Composition to add a license identifier. Each also names itself in
 * AddMetadataToCatalog and in its palette entry, and points at its icons with pack URIs. The
 * classes share no state and need no call order; they differ in names, weights and a few icon,
 * category and help choices.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Both typeof arguments name this same class, and the string passed to
    // WithPaletteDisplayInfoMetadata repeats the class name without its DisplayInfo suffix. The
    // generic argument names the CatalogItem with the same prefix. When copying this block for
    // another entry, change all four together, or the attributes will point at a different type
    // than the one they sit on. Weight is 0.424 here, and each later class adds 0.001, ending at
    // 0.436 on the last one.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6229RTSI_72E7DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6229RTSI_72E7DisplayInfo), "GALTAVO6229RTSI_72E7", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.424)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6229RTSI_72E7DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6229RTSI_72E7CatalogItem>
    {
    }

    // PartMetadata attaches a key and value to the class as a composition part. Here the key is
    // LicenseIdentifier and the value is a single GUID string. Twelve classes use this same GUID.
    // The accessory class further down passes a string array of two GUIDs instead, so any code
    // reading this key sees a plain string here but an array there.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6210OEM_72EBDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6210OEM_72EBDisplayInfo), "GALTAVO6210OEM_72EB", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.425)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6210OEM_72EBDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6210OEM_72EBCatalogItem>
    {
    }

    // Every icon path uses the WPF pack URI form. The text before ;component names the assembly
    // that holds the resource, and the rest is the resource's path inside that assembly. Renaming
    // or moving a file under Resources/NineGridImages, or renaming that assembly, leaves the URI
    // pointing at nothing. SearchIconPath reuses the same 40x40 palette image that PaletteIconPath
    // names, and IconViewIconPath uses the 160x160 generic image.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6211OEM_72ECDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6211OEM_72ECDisplayInfo), "GALTAVO6211OEM_72EC", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.426)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6211OEM_72ECDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6211OEM_72ECCatalogItem>
    {
    }

    // ParentCategory puts this entry under DAQmxHiddenPaletteCategory. Every class in this group
    // does the same except the accessory class, which names NotInPaletteCategory from the
    // SystemDiagram source model. The SmallIconPath always takes the 16x16 table view image, while
    // the palette, search, parts view and icon view paths take larger sizes. Weight 0.427 keeps
    // this entry's place in the rising sequence.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6215OEM_72EDDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6215OEM_72EDDisplayInfo), "GALTAVO6215OEM_72ED", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.427)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6215OEM_72EDDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6215OEM_72EDCatalogItem>
    {
    }

    // WithContextHelpMetadata takes two positional strings. The second is "Model" in all thirteen
    // classes. The first is "Suppressed" in twelve and "Accessory" only on the accessory class.
    // WithExampleIdentifierMetadata carries one GUID that is identical across every class here, so
    // a change meant for one entry must not touch the shared value in the others.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6218OEM_72EEDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6218OEM_72EEDisplayInfo), "GALTAVO6218OEM_72EE", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.428)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6218OEM_72EEDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6218OEM_72EECatalogItem>
    {
    }

    // This class differs from the generic pattern in one spot: PartsViewIconPath names the 24x24
    // parts view image rather than the 40x40 one. Only this class and NIPCIEKTRON68_7352 do this.
    // All the other generic icon paths, the hidden parent category and the suppressed help string
    // match the surrounding classes, and Weight continues at 0.429.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPCIEKTRON_7307DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPCIEKTRON_7307DisplayInfo), "NIPCIEKTRON_7307", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.429)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCIEKTRON_7307DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NIPCIEKTRON_7307CatalogItem>
    {
    }

    // This class departs from the pattern most. PartMetadata passes a string array holding two
    // license GUIDs. The icons come from the Accessory image set rather than the generic one, and
    // the parts view image is 16x16. IconViewIconPath reuses the 40x40 palette image instead of a
    // 160x160 one. ParentCategory is NotInPaletteCategory, and the first help string is
    // "Accessory". Its Weight of 0.430 still sits in the same 0.001 sequence as its neighbours.
    [PartMetadata("LicenseIdentifier", new string[]{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}"})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIBNC2090A_730DDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIBNC2090A_730DDisplayInfo), "NIBNC2090A_730D", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Accessory_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",ParentCategory = typeof(NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory), Weight = 0.430)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Accessory_16x16.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Accessory_40x40.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Accessory", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIBNC2090A_730DDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NIBNC2090A_730DCatalogItem>
    {
    }

    // This class and GALTAVO6255OEM_735EDisplayInfo at the end share the 6255 part of their names.
    // They differ only in the RTSI or OEM part and in the characters after the underscore. They
    // are separate types with separate catalog items and palette name strings, so an edit meant
    // for one must be made in the right block. Weight is 0.431.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6255RTSI_734EDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6255RTSI_734EDisplayInfo), "GALTAVO6255RTSI_734E", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.431)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6255RTSI_734EDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6255RTSI_734ECatalogItem>
    {
    }

    // The empty body compiles, so ICatalogMetadataAddendum asks nothing of the class beyond its
    // generic argument, which names the CatalogItem type this metadata is added to. Icons, hidden
    // category and help strings follow the generic pattern unchanged. Weight resumes at 0.432
    // after the accessory entry at 0.430 and the 0.431 entry before this one.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6225RTSI_734FDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6225RTSI_734FDisplayInfo), "GALTAVO6225RTSI_734F", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.432)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6225RTSI_734FDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6225RTSI_734FCatalogItem>
    {
    }

    // Like NIPCIEKTRON_7307, this class uses the 24x24 parts view image instead of the 40x40 one.
    // Its other three icon paths match the generic set. The palette name string,
    // "NIPCIEKTRON68_7352", again repeats the class name without its suffix, and its Weight is
    // 0.433.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIPCIEKTRON68_7352DisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(NIPCIEKTRON68_7352DisplayInfo), "NIPCIEKTRON68_7352", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.433)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_24x24.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCIEKTRON68_7352DisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<NIPCIEKTRON68_7352CatalogItem>
    {
    }

    // Every attribute here follows the generic pattern. There is one license GUID, the generic
    // 16x16, 40x40 and 160x160 images, DAQmxHiddenPaletteCategory as parent, and "Suppressed"
    // help. Only the class name, the matching CatalogItem, the palette name string and Weight
    // 0.434 set it apart from the other generic entries.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6212RTSI_735CDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6212RTSI_735CDisplayInfo), "GALTAVO6212RTSI_735C", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.434)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6212RTSI_735CDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6212RTSI_735CCatalogItem>
    {
    }

    // In each attribute, the positional arguments come first and their order matters. For the
    // palette attribute, that means the typeof and then the name string. The named ones, such as
    // SmallIconPath, PaletteIconPath, ParentCategory and Weight, may appear in any order after
    // them. Keep that split when adding or editing entries so the compiler accepts them. This
    // class uses the generic pattern with Weight 0.435.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6216RTSI_735DDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6216RTSI_735DDisplayInfo), "GALTAVO6216RTSI_735D", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.435)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6216RTSI_735DDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6216RTSI_735DCatalogItem>
    {
    }

    // This is the OEM counterpart to GALTAVO6255RTSI_734EDisplayInfo and the last class in the
    // group. It follows the generic pattern with the hidden parent category and the suppressed
    // help string. Its Weight, 0.436, is the highest here, so an entry added after it would
    // continue the sequence at 0.437 to keep the same 0.001 step.
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(GALTAVO6255OEM_735EDisplayInfo))]
    [NationalInstruments.SystemDiagram.SourceModel.WithPaletteDisplayInfoMetadata(typeof(GALTAVO6255OEM_735EDisplayInfo), "GALTAVO6255OEM_735E", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml",PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.436)]
    [NationalInstruments.SystemDiagram.SourceModel.WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml",PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml",IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
    [NationalInstruments.MetaDiagram.SourceModel.WithContextHelpMetadata("Suppressed", "Model")]
    [NationalInstruments.SystemDiagram.SourceModel.WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO6255OEM_735EDisplayInfo : NationalInstruments.SourceModel.ICatalogMetadataAddendum<GALTAVO6255OEM_735ECatalogItem>
    {
    }
}
