/*
 * Attaches palette, icon, help, example and license metadata to thirteen hardware catalog item
 * types, with one empty class for each item. None of the classes has members; everything it
 * contributes sits in its attributes. The generic interface each class implements names the
 * catalog item type the metadata belongs to. Ten classes use the accessory images and
 * NotInPaletteCategory as parent; the other three use the generic images and
 * DAQmxHiddenPaletteCategory. No class holds state or defines methods, so no call order applies.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// PartMetadata is the MEF attribute that attaches a named value to a part; here the key
    /// "LicenseIdentifier" maps to an array of three identifier strings, a list shared only with
    /// the next class. The typeof in AddMetadataToCatalog and in WithPaletteDisplayInfoMetadata
    /// names this class itself. The string "NI9987F_781A" matches this class and its catalog item
    /// type once their suffixes are removed, so keep all three in step when copying a block. Weight
    /// works out to .015 + .5 = 0.515.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9987F_781ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9987F_781ADisplayInfo), "NI9987F_781A",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .015d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9987F_781ADisplayInfo :
        ICatalogMetadataAddendum<NI9987F_781ACatalogItem>
    {
    }

    /// <summary>
    /// Same template as the previous class apart from the names and the weight. The weight here is
    /// .016 + .5 = 0.516, one thousandth above the previous block. Weights keep rising by 0.001 per
    /// class through the file, so no two classes share one. The license list holds the same three
    /// identifiers as the previous class. Its help key pair is "Accessory" and "Model", and its
    /// example identifier is the one string that every class here repeats.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB9212MiniTC_781BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB9212MiniTC_781BDisplayInfo), "NITB9212MiniTC_781B",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .016d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB9212MiniTC_781BDisplayInfo :
        ICatalogMetadataAddendum<NITB9212MiniTC_781BCatalogItem>
    {
    }

    /// <summary>
    /// From this class on, the accessory license list drops the first identifier of the three-entry
    /// list and keeps the other two in the same order. Weight is .017 + .5 = 0.517. The icons
    /// follow the accessory set. The 16x16 images serve as the small icon (table view) and the
    /// parts view icon. The 40x40 palette image is reused for the palette, search and icon view.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4340_782ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4340_782ADisplayInfo), "NITB4340_782A",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .017d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4340_782ADisplayInfo :
        ICatalogMetadataAddendum<NITB4340_782ACatalogItem>
    {
    }

    /// <summary>
    /// The pack URIs use the WPF pack scheme, which resolves to resources built into the
    /// NationalInstruments.DAQmx.SystemDesigner.Plugin assembly under its NineGridImages folder.
    /// The compiler does not check these strings, so a renamed image or assembly only shows up when
    /// the path is resolved. Weight is .018 + .5 = 0.518, and the class binds to
    /// NITB4300C_782DCatalogItem through the interface's type argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4300C_782DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4300C_782DDisplayInfo), "NITB4300C_782D",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .018d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4300C_782DDisplayInfo :
        ICatalogMetadataAddendum<NITB4300C_782DCatalogItem>
    {
    }

    /// <summary>
    /// ParentCategory takes a type, not an instance. Here, as in every accessory class, it is
    /// NotInPaletteCategory, while the three generic-image classes use DAQmxHiddenPaletteCategory.
    /// Weight is .019 + .5 = 0.519. The class body stays empty because the interface needs nothing
    /// implemented here. Its type argument alone ties the metadata to NITB4302C_782ECatalogItem.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4302C_782EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4302C_782EDisplayInfo), "NITB4302C_782E",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .019d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4302C_782EDisplayInfo :
        ICatalogMetadataAddendum<NITB4302C_782ECatalogItem>
    {
    }

    /// <summary>
    /// Differs from the accessory template in several places. Its license pair takes the first and
    /// last identifiers of the three-entry list rather than the last two. Its images come from the
    /// GenericImage set, with a 40x40 parts view icon and a 160x160 icon view image. Its parent
    /// category is DAQmxHiddenPaletteCategory, and its context help key is "Suppressed" instead of
    /// "Accessory". Weight is .020 + .5 = 0.520, which places it between the accessory blocks in
    /// the sequence.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NISimulatedDAQDevice_7870DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NISimulatedDAQDevice_7870DisplayInfo), "NISimulatedDAQDevice_7870",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = .020d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_40x40.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("Suppressed", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISimulatedDAQDevice_7870DisplayInfo :
            ICatalogMetadataAddendum<NISimulatedDAQDevice_7870CatalogItem>
    {
    }

    /// <summary>
    /// Returns to the accessory template, with the two-entry license list shared by the blocks from
    /// NITB4340_782A through NITB4302C_782E. Weight is .021 + .5 = 0.521. The first argument of
    /// WithContextHelpMetadata is "Accessory" and the second is "Model", the same pair every
    /// accessory class uses. Only the three generic-image classes change the first argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4309ST_78ADDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4309ST_78ADDisplayInfo), "NITB4309ST_78AD",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .021d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4309ST_78ADDisplayInfo :
            ICatalogMetadataAddendum<NITB4309ST_78ADCatalogItem>
    {
    }

    /// <summary>
    /// Identical to the previous block apart from the names and the weight, .022 + .5 = 0.522. To
    /// add a class, copy a whole block and change all of these: the class name in the declaration,
    /// both typeof arguments, the interface's type argument, the display name string and the
    /// weight. Any one left from the source block pairs this metadata with another class's type or
    /// name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4309MT_78AEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4309MT_78AEDisplayInfo), "NITB4309MT_78AE",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .022d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4309MT_78AEDisplayInfo :
            ICatalogMetadataAddendum<NITB4309MT_78AECatalogItem>
    {
    }

    /// <summary>
    /// Weight is .023 + .5 = 0.523. The example identifier string here is the same in all thirteen
    /// classes. A block that needs a different example only has to change this one attribute.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NICAL4309_78AFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NICAL4309_78AFDisplayInfo), "NICAL4309_78AF",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .023d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICAL4309_78AFDisplayInfo :
            ICatalogMetadataAddendum<NICAL4309_78AFCatalogItem>
    {
    }

    /// <summary>
    /// Weight is .024 + .5 = 0.524. The search icon and the icon view icon both reuse the 40x40
    /// palette image rather than separate files. Replacing that one image therefore changes the
    /// palette, search and icon view pictures for every accessory class at once.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB431010V_78E0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB431010V_78E0DisplayInfo), "NITB431010V_78E0",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .024d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB431010V_78E0DisplayInfo :
            ICatalogMetadataAddendum<NITB431010V_78E0CatalogItem>
    {
    }

    /// <summary>
    /// Weight is .025 + .5 = 0.525, the highest among the accessory blocks. The display name
    /// "NITB4310600V_78E1" differs from the previous class only in the digits before the suffix,
    /// which makes the two easy to confuse. When editing, check that the interface's type argument
    /// matches the name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NITB4310600V_78E1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NITB4310600V_78E1DisplayInfo), "NITB4310600V_78E1",
        SmallIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = .025d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath =
                "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml")]
    [WithContextHelpMetadata("Accessory", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NITB4310600V_78E1DisplayInfo :
            ICatalogMetadataAddendum<NITB4310600V_78E1CatalogItem>
    {
    }

    /// <summary>
    /// First of the two generic-image classes at the end. It uses the two-entry accessory license
    /// list and DAQmxHiddenPaletteCategory as parent. Unlike the simulated device block, its parts
    /// view icon uses the 24x24 generic image. Its context help key is "FD-11613" rather than a
    /// shared key. Weight is written 0.026d + .5, giving 0.526, the same value the shorter form
    /// would give.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11613_7940DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11613_7940DisplayInfo), "NIFD11613_7940",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.026d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("FD-11613", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11613_7940DisplayInfo :
      ICatalogMetadataAddendum<NIFD11613_7940CatalogItem>
    {
    }

    /// <summary>
    /// Mirrors the previous class, with help key "FD-11637", written with a hyphen unlike the class
    /// name. Its weight, 0.027 + .5 = 0.527, is the largest in the file. The license list, icons,
    /// parent category and example identifier match the previous class exactly.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIFD11637_7942DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIFD11637_7942DisplayInfo), "NIFD11637_7942",
        SmallIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_GenericImage_16x16.xml",
        PaletteIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        ParentCategory = typeof(DAQmxHiddenPaletteCategory),
        Weight = 0.027d + .5)]
    [WithDiagramIconsMetadata(
        SearchIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        PartsViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_GenericImage_24x24.xml",
        IconViewIconPath =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_GenericImage_160x160.xml")]
    [WithContextHelpMetadata("FD-11637", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIFD11637_7942DisplayInfo :
      ICatalogMetadataAddendum<NIFD11637_7942CatalogItem>
    {
    }
}
