/*
 * Registers display metadata for a set of chassis and controller models by putting one
 * ExportDisplayInfo attribute on each of a series of empty classes. Each attribute pairs its own
 * DisplayInfoExport subclass with a catalog item type. It also supplies a display-name resource
 * key, five WPF pack URIs for icons at different sizes and views, and a numeric Weight. The
 * generic argument of DisplayInfoExport picks the category for each entry: the chassis entries use
 * NotInPaletteCategory, and the controllers split between PxiWindowsPaletteCategory and a single
 * PxiRealTimePaletteCategory entry. The classes declare no members, so a consumer gets everything
 * from the attribute and the base class.
 */
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// The first typeof names the class this attribute decorates, and the second names the catalog
    /// item it describes. Every entry in this file follows that pattern, so a copied block needs
    /// both types changed together with the resource key and Weight. All seven chassis entries
    /// share one icon set: the 40x40 chassis image fills the palette, large and parts-view slots,
    /// and separate images fill the 16x16 table slot and the icon-view slot. At 0.54001, this
    /// Weight sits apart below the other chassis values.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi1050DisplayInfo), typeof(Pxi1050ChassisCatalogItem),
       DisplayNameResourceKey = "NIPxi1050",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml", Weight = 0.54001)]
    public class Pxi1050DisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// Weight 0.54011 starts a run that rises by 0.00001 per entry, through 0.54012, 0.54013,
    /// 0.54014 and 0.54015, to 0.54016 on the 1000B entry. The icon paths match those of the other
    /// chassis entries exactly. Only the two types, the resource key and the Weight set this block
    /// apart from its neighbours.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi1025DisplayInfo), typeof(Pxi1025ChassisCatalogItem),
       DisplayNameResourceKey = "NIPxi1025",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml", Weight = 0.54011)]
    public class Pxi1025DisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight 0.54012 is one step of 0.00001 above the 1025 entry and one below the 1011 entry.
    /// Any value strictly between 0.54012 and 0.54013 needs a sixth decimal place, for example
    /// 0.540125. The 8130 controller entry's Weight of 0.200125 takes that same form in its own
    /// range.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi1020DisplayInfo), typeof(Pxi1020ChassisCatalogItem),
       DisplayNameResourceKey = "NIPxi1020",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml", Weight = 0.54012)]
    public class Pxi1020DisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.54013. The class declares no members, so any behaviour beyond the
    /// attribute values comes from DisplayInfoExport&lt;NotInPaletteCategory&gt;. A change to how
    /// this model is shown is made in the attribute arguments, not in the class body.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi1011DisplayInfo), typeof(Pxi1011ChassisCatalogItem),
       DisplayNameResourceKey = "NIPxi1011",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml", Weight = 0.54013)]
    public class Pxi1011DisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.54014. The resource key is a literal string in the attribute, not
    /// derived from the type, so renaming the class or its catalog item leaves the key unchanged. A
    /// new entry must spell its own key out in the same NIPxi-plus-model form that the chassis
    /// entries use.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi1010DisplayInfo), typeof(Pxi1010ChassisCatalogItem),
       DisplayNameResourceKey = "NIPxi1010",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml", Weight = 0.54014)]
    public class Pxi1010DisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.54015. For chassis, IconViewIconPath points to a dedicated icon-view
    /// image rather than reusing one of the other paths. The controller entries further down
    /// instead reuse their 24x24 parts-view image for the icon-view slot.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi1002DisplayInfo), typeof(Pxi1002ChassisCatalogItem),
       DisplayNameResourceKey = "NIPxi1002",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml", Weight = 0.54015)]
    public class Pxi1002DisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// This is the last chassis entry, and its Weight of 0.54016 is the highest in the file. The B
    /// suffix of the model appears in both type names and in the resource key, so all three must
    /// stay consistent when this block is edited or copied.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi1000BDisplayInfo), typeof(Pxi1000BChassisCatalogItem),
       DisplayNameResourceKey = "NIPxi1000B",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml", Weight = 0.54016)]
    public class Pxi1000BDisplayInfo : DisplayInfoExport<NotInPaletteCategory>
    {
    }

    /// <summary>
    /// This is the only entry in the real-time palette category, and it uses its own RTController
    /// icon set. The resource key is spelled "JalmeTec8881Rt" while the type names use "RT". Keep the
    /// key exactly as written, since it is a lookup key into the string resources and must match
    /// that entry rather than the class name.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8881RTDisplayInfo), typeof(Pxie8881RTControllerCatalogItem),
       DisplayNameResourceKey = "JalmeTec8881Rt",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml", Weight = 0.19559)]
    public class Pxie8881RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
    {
    }

    /// <summary>
    /// The Weight 0.200125 is written with six decimals and compares as 0.200125 &lt; 0.200140, so
    /// it sits below the next entry's 0.20014. That makes it the lowest Weight in
    /// PxiWindowsPaletteCategory, though still above the real-time entry's 0.19559. Controllers use
    /// their own icon set: a 40x40 palette image, a 24x24 parts-view image reused for the large,
    /// parts-view and icon-view slots, and a 16x16 table image. Its resource key uses a different
    /// prefix from the NIPxi keys on the Pxi-prefixed controllers below.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8130DisplayInfo), typeof(Pxie8130ControllerCatalogItem),
       DisplayNameResourceKey = "JalmeTec8130",
       PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
       LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
       SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.200125)]
    public class Pxie8130DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }
    
    /// <summary>
    /// This Pxie8108 entry shares its model number with the Pxi8108 entry further down, but they
    /// are distinct classes with distinct catalog items, resource keys and Weights (0.20014 here,
    /// 0.24011 there). An edit meant for one model has to be made in the right block. The shallower
    /// indentation of the arguments has no effect on how the attribute is read.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8108DisplayInfo), typeof(Pxie8108ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8108",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
    LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.20014)]
    public class Pxie8108DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight 0.20015 continues the Pxie run in steps of 0.00001. A separate Pxi8106 entry with
    /// Weight 0.24012 exists below it. The icon paths are the same controller set used by every
    /// entry in PxiWindowsPaletteCategory here.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8106DisplayInfo), typeof(Pxie8106ControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8106",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.20015)]
    public class Pxie8106DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.20016. The matching Pxi8102 entry below has Weight 0.24013, so the two
    /// share a model number but not a type, catalog item, key or Weight.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8102DisplayInfo), typeof(Pxie8102ControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8102",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.20016)]
    public class Pxie8102DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.20017. The Pxi8101 entry at the end of the file is its counterpart by
    /// model number, with Weight 0.24014.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8101DisplayInfo), typeof(Pxie8101ControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8101",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.20017)]
    public class Pxie8101DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// At 0.20018, this is the highest Weight among the Pxie controllers, and no Pxi8100 entry
    /// appears in this file. The Pxie group spans 0.200125 to 0.20018, entirely below the 0.24008
    /// of the first Pxi controller. As a result, the two groups do not interleave by Weight even
    /// though they share PxiWindowsPaletteCategory.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8100DisplayInfo), typeof(Pxie8100ControllerCatalogItem),
        DisplayNameResourceKey = "JalmeTec8100",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.20018)]
    public class Pxie8100DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight 0.24008 opens the Pxi controller run, which climbs by 0.00001 per entry to
    /// 0.24014. These entries use NIPxi resource keys like the chassis entries, but they use the
    /// controller icon set and the Windows category.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8115DisplayInfo), typeof(Pxi8115ControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8115",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.24008)]
    public class Pxi8115DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.24009, one step above the 8115 entry. The attribute arguments match the
    /// other Pxi controllers except for the types, the resource key and the Weight.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8110DisplayInfo), typeof(Pxi8110ControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8110",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.24009)]
    public class Pxi8110DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The literal 0.2401 equals 0.24010; the trailing zero is simply not written. It therefore
    /// still falls between 0.24009 on the 8110 entry and 0.24011 on the 8108 entry, keeping the run
    /// evenly spaced.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8109DisplayInfo), typeof(Pxi8109ControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8109",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.2401)]
    public class Pxi8109DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.24011. This Pxi8108 block and the Pxie8108 block above have the same
    /// model number but different resource key prefixes, catalog item types and Weights, so
    /// searches by number alone find both.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8108DisplayInfo), typeof(Pxi8108ControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8108",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.24011)]
    public class Pxi8108DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.24012. It pairs by model number with the Pxie8106 entry at 0.20015 and
    /// otherwise reuses the standard controller icon paths.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8106DisplayInfo), typeof(Pxi8106ControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8106",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.24012)]
    public class Pxi8106DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// The Weight here is 0.24013. The arguments are indented less deeply than in most entries,
    /// which changes nothing about how the attribute is applied.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8102DisplayInfo), typeof(Pxi8102ControllerCatalogItem),
    DisplayNameResourceKey = "NIPxi8102",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
    LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.24013)]
    public class Pxi8102DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }

    /// <summary>
    /// This last entry in the file carries Weight 0.24014, the highest among the controllers; only
    /// the chassis values in the 0.54 range are larger. Following the same step, a further Pxi
    /// controller would take 0.24015.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8101DisplayInfo), typeof(Pxi8101ControllerCatalogItem),
        DisplayNameResourceKey = "NIPxi8101",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml", Weight = 0.24014)]
    public class Pxi8101DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
    {
    }
}
