/*
 * Twelve empty classes attach display metadata to twelve catalog item types through attributes,
 * one class per item. Each class names itself in AddMetadataToCatalog and in the palette
 * attribute, and names its item as the generic argument of ICatalogMetadataAddendum, so those
 * three must agree. Only the type names, the palette name, the help key and the Weight differ from
 * class to class. The license identifiers, icon pack URIs, parent palette category and example
 * identifier are identical on all twelve. Weight rises by 0.001 per class in declaration order,
 * from 0.191 to 0.202.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The class body is empty on purpose, because everything it contributes is in these
    /// attributes, which MEF reads as part metadata. The generic argument of
    /// ICatalogMetadataAddendum ties this metadata to JalmeTec6356_7436C4C4CatalogItem. If the type
    /// argument and the palette name string disagree, the icons and help attach to a different
    /// catalog item than the one this name suggests. Both license identifiers are listed on every
    /// class in this file, so a change to licensing has to be repeated on each one.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6356_7436C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6356_7436C4C4DisplayInfo), "JalmeTec6356_7436C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.191)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6356", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6356_7436C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6356_7436C4C4CatalogItem>
    {
    }

    /// <summary>
    /// The palette name string "JalmeTec6358_7437C4C4" is this class name without the DisplayInfo
    /// suffix, and the same holds for every class here. To add an item by copying a block, change
    /// the type in three places: AddMetadataToCatalog, the palette attribute and the generic
    /// argument. Also change the name string, the help key and the Weight. A type left over from
    /// the copied block would put this metadata on the other item, so two classes would describe
    /// one item and leave the new one bare.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6358_7437C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6358_7437C4C4DisplayInfo), "JalmeTec6358_7437C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.192)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6358", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6358_7437C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6358_7437C4C4CatalogItem>
    {
    }

    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6361_7432C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6361_7432C4C4DisplayInfo), "JalmeTec6361_7432C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.193)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6361", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6361_7432C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6361_7432C4C4CatalogItem>
    {
    }

    /// <summary>
    /// Three image files fill five icon slots. SmallIconPath takes the 16x16 table view image, and
    /// PartsViewIconPath takes the 24x24 parts view image. PaletteIconPath, SearchIconPath and
    /// IconViewIconPath all take the same 40x40 palette image. The attributes are per class, so
    /// giving only this item its own icon means editing its paths here, and the other eleven
    /// classes keep theirs. Weight is 0.194.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6363_7434C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6363_7434C4C4DisplayInfo), "JalmeTec6363_7434C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.194)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6363", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6363_7434C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6363_7434C4C4CatalogItem>
    {
    }

    /// <summary>
    /// The context help attribute takes a key and the string "Model". The number in the key is the
    /// same number that follows JalmeTec in the class name, here 6365, so each class gets its own
    /// help entry. The example identifier on the next line, by contrast, is the same string on all
    /// twelve classes. Keep the key and the class name in step when copying a block. Weight is
    /// 0.195.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6365_77A7C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6365_77A7C4C4DisplayInfo), "JalmeTec6365_77A7C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.195)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6365", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6365_77A7C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6365_77A7C4C4CatalogItem>
    {
    }

    /// <summary>
    /// ParentCategory is PxiMultifunctionIOPaletteCategory on all twelve classes, so they share one
    /// palette category. Moving a single item to another category means changing only its own
    /// ParentCategory type. The weights are plain literals at a step of 0.001, so there is no free
    /// value between this class's 0.196 and its neighbours. Placing a new item between them needs a
    /// finer value such as 0.1965, or renumbering the classes that follow.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6366_7438C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6366_7438C4C4DisplayInfo), "JalmeTec6366_7438C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.196)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6366", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6366_7438C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6366_7438C4C4CatalogItem>
    {
    }

    /// <summary>
    /// WithExampleIdentifierMetadata carries one identifier string that is identical on every class
    /// in this file. Changing it here affects only this item, while the other eleven keep the
    /// shared value. The license array in PartMetadata is likewise a separate literal on each
    /// class, not a shared constant. Weight 0.197 continues the sequence from 0.196 above.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6368_7439C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6368_7439C4C4DisplayInfo), "JalmeTec6368_7439C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.197)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6368", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6368_7439C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6368_7439C4C4CatalogItem>
    {
    }

    /// <summary>
    /// The numbers in the class names jump from 6368 to 6375, but the weights step from 0.197 to
    /// 0.198 with no gap. Weight therefore follows declaration order in this file, not the numeric
    /// spacing of the names. An item inserted by its number, for example between 6368 and 6375,
    /// still needs a value between 0.197 and 0.198. Otherwise the weights of every later class must
    /// be shifted.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6375_77A8C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6375_77A8C4C4DisplayInfo), "JalmeTec6375_77A8C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.198)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6375", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6375_77A8C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6375_77A8C4C4CatalogItem>
    {
    }

    /// <summary>
    /// The empty body compiles only because ICatalogMetadataAddendum asks for no member that this
    /// class must implement. A member added to that interface without a default implementation
    /// would stop all twelve classes from compiling until each one supplied it. The generic
    /// argument JalmeTec6376_7882C4C4CatalogItem must be a type that the interface's constraints,
    /// if any, accept. Weight is 0.199.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6376_7882C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6376_7882C4C4DisplayInfo), "JalmeTec6376_7882C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.199)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6376", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6376_7882C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6376_7882C4C4CatalogItem>
    {
    }

    /// <summary>
    /// Weight is written as 0.2 rather than 0.200, but it is the same double, so the sequence
    /// 0.199, 0.2, 0.201 is unbroken. None of these decimal fractions is exact in binary. Still,
    /// distinct literals this far apart round to distinct doubles in the same order, so comparing
    /// weights keeps the written order. The help key number 6378 matches the class name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6378_7883C4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6378_7883C4C4DisplayInfo), "JalmeTec6378_7883C4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.2)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6378", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6378_7883C4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6378_7883C4C4CatalogItem>
    {
    }

    /// <summary>
    /// Like the others, this class passes two positional arguments to the palette attribute: its
    /// own type first, then its name string. SmallIconPath, PaletteIconPath, ParentCategory and
    /// Weight follow as named property arguments, whose order does not matter in C#. Only the
    /// positional pair must stay first and in this order. Weight is 0.201, and the help key number
    /// is 6386.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6386_799EC4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6386_799EC4C4DisplayInfo), "JalmeTec6386_799EC4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.201)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6386", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6386_799EC4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6386_799EC4C4CatalogItem>
    {
    }

    /// <summary>
    /// This is the last class and has the highest weight, 0.202. A new item appended after it can
    /// take 0.203 without touching any other class. Its copied block must still be edited in all
    /// the places this file repeats per class: the three type references, the palette name, the
    /// help key and the Weight. The license array, icon paths, category and example identifier can
    /// stay as copied if the new item shares them.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(JalmeTec6396_799FC4C4DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec6396_799FC4C4DisplayInfo), "JalmeTec6396_799FC4C4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_MultifunctionIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        ParentCategory = typeof(PxiMultifunctionIOPaletteCategory),
        Weight = 0.202)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_MultifunctionIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PXIe-6396", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class JalmeTec6396_799FC4C4DisplayInfo : ICatalogMetadataAddendum<JalmeTec6396_799FC4C4CatalogItem>
    {
    }
}
