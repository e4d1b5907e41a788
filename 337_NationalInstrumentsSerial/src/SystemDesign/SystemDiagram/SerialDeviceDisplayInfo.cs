/*
 * Registers display information for each serial hardware variant so that every catalog item type
 * gets a display name key, a set of icon resources and a weight. Every class here has an empty
 * body and derives from DisplayInfoExport<DesktopSerialPaletteCategory>. All of its data sits in
 * the ExportDisplayInfo attribute: the first argument is the class itself and the second is the
 * matching catalog item type from the SystemModel namespace. Each DisplayNameResourceKey equals
 * the class name without its DisplayInfo suffix. The weights climb by 0.00001 per class in
 * declaration order, from 0.80003 to 0.80024, so all 22 values are distinct.
 */
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Serial.SystemDesign.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    [ExportDisplayInfo(typeof(Pci8430Port16DisplayInfo),
                       typeof(Pci8430Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8430Port16",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80003)]
    public class Pci8430Port16DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pairs Pci8431Port2DisplayInfo with Pci8431Port2ModuleCatalogItem. When a block is copied to
    /// add a variant, both typeof arguments, the key and the weight all change together. Updating
    /// only one of them leaves two attributes that name the same type. The weight 0.80004 is the
    /// previous 0.80003 plus the 0.00001 step used throughout the file.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8431Port2DisplayInfo),
                       typeof(Pci8431Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8431Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80004)]
    public class Pci8431Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Has the same layout as the Port2 entry above, with only the type pair, the key and the
    /// weight changed. The class body stays empty because the base
    /// DisplayInfoExport&lt;DesktopSerialPaletteCategory&gt; and the attribute carry everything
    /// that the file supplies. The weight 0.80005 places it directly after Pci8431Port2 in the
    /// sequence.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8431Port4DisplayInfo),
                       typeof(Pci8431Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8431Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80005)]
    public class Pci8431Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Completes the Pci8431 group at 0.80006. The group's three variants sit at the consecutive
    /// weights 0.80004, 0.80005 and 0.80006. They are listed as Port2, Port4 and Port8, which is
    /// the order of rising port count within the group.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8431Port8DisplayInfo),
                       typeof(Pci8431Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8431Port8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80006)]
    public class Pci8431Port8DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Starts the Pci8432 group at 0.80007. The string "Pci8432Port2" is a resource key rather than
    /// visible text. Like every other key in the file, it is spelled to match the class name
    /// without its DisplayInfo suffix, so the key for any entry can be read straight off its class
    /// name.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8432Port2DisplayInfo),
                       typeof(Pci8432Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8432Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80007)]
    public class Pci8432Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pci8432Port4 closes its two-entry group at 0.80008, one step above Pci8432Port2. It keeps
    /// the SerialModule icon set. Its small, palette, large, parts-view and icon-view paths are
    /// identical to those of every other Pci entry.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8432Port4DisplayInfo),
                       typeof(Pci8432Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8432Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80008)]
    public class Pci8432Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Starts the Pci8433 group at 0.80009. As with the other Pci entries, the second typeof
    /// argument is a ModuleCatalogItem type. The USB entries further down switch to
    /// DeviceCatalogItem types instead.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8433Port2DisplayInfo),
                       typeof(Pci8433Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8433Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80009)]
    public class Pci8433Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// The weight 0.80010 is written with a trailing zero and has the same double value as 0.8001.
    /// It still falls between 0.80009 and 0.80011. Pci8433Port4 is the last Pci-prefixed entry; the
    /// next block begins the Pcie-prefixed ones.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8433Port4DisplayInfo),
                       typeof(Pci8433Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8433Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80010)]
    public class Pci8433Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pcie8430Port2 continues the weight sequence at 0.80011 rather than starting a new range. The
    /// Pci and Pcie entries therefore form one unbroken run from 0.80003 through 0.80018. They also
    /// share the same icon paths and base class.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8430Port2DisplayInfo),
                       typeof(Pcie8430Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8430Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80011)]
    public class Pcie8430Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pcie8430Port8 follows Pcie8430Port2 one step later, at 0.80012. The Pcie8430 group in this
    /// file consists of Port2, Port8 and Port16, at three consecutive weights.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8430Port8DisplayInfo),
                       typeof(Pcie8430Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8430Port8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80012)]
    public class Pcie8430Port8DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pcie8430Port16 ends its group at 0.80013. Its display data differs from the other Pcie
    /// entries only in the type pair, the key and the weight. Its icon slots reuse the same three
    /// SerialModule resources as the rest of the module entries.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8430Port16DisplayInfo),
                       typeof(Pcie8430Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8430Port16",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80013)]
    public class Pcie8430Port16DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Starts the Pcie8431 group at 0.80014. That group mirrors the Pcie8430 layout of Port2, Port8
    /// and Port16, and its weights run 0.80014, 0.80015 and 0.80016.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8431Port2DisplayInfo),
                       typeof(Pcie8431Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8431Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80014)]
    public class Pcie8431Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pcie8431Port8 sits at 0.80015. Like every class in the file, its own type appears as the
    /// first attribute argument. That ties the attribute to the class it decorates.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8431Port8DisplayInfo),
                       typeof(Pcie8431Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8431Port8",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80015)]
    public class Pcie8431Port8DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pcie8431Port16 closes the Pcie8431 group at 0.80016. The large, parts-view and icon-view
    /// paths all point to the same SerialModule_24x24 resource, while the palette uses the 40x40
    /// one.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8431Port16DisplayInfo),
                       typeof(Pcie8431Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8431Port16",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80016)]
    public class Pcie8431Port16DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pcie8432Port2 is the only Pcie8432 entry in the file and takes the next weight, 0.80017. It
    /// is paired with Pcie8432Port2ModuleCatalogItem.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8432Port2DisplayInfo),
                       typeof(Pcie8432Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8432Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80017)]
    public class Pcie8432Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Pcie8433Port2 at 0.80018 is the last entry that uses the SerialModule icons and a
    /// ModuleCatalogItem type. The entries after it change both the icon family and the catalog
    /// item kind.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8433Port2DisplayInfo),
                       typeof(Pcie8433Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8433Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialModule_24x24.xml",
        Weight = 0.80018)]
    public class Pcie8433Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Usb232Port1 begins the USB entries at 0.80019 and pairs with a DeviceCatalogItem rather than
    /// a ModuleCatalogItem. Its icons come from the SerialUSB family: 16x16 for the small icon and
    /// 40x40 for the palette, large and parts-view slots. The icon view alone uses
    /// SerialUSBInterface_40x40. Unlike the module entries, no 24x24 resource appears here.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb232Port1DisplayInfo),
                       typeof(Usb232Port1DeviceCatalogItem),
        DisplayNameResourceKey = "Usb232Port1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSBInterface_40x40.xml",
        Weight = 0.80019)]
    public class Usb232Port1DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Usb232Port2 takes 0.80020, again a value with a trailing zero that equals 0.8002 as a
    /// double. It repeats the USB icon layout from Usb232Port1 exactly.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb232Port2DisplayInfo),
                       typeof(Usb232Port2DeviceCatalogItem),
        DisplayNameResourceKey = "Usb232Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSBInterface_40x40.xml",
        Weight = 0.80020)]
    public class Usb232Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }
    
    /// <summary>
    /// Usb232Port4 closes the Usb232 group at 0.80021. That group runs Port1, Port2 and Port4 at
    /// three consecutive weights.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb232Port4DisplayInfo),
                       typeof(Usb232Port4DeviceCatalogItem),
        DisplayNameResourceKey = "Usb232Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSBInterface_40x40.xml",
        Weight = 0.80021)]
    public class Usb232Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Usb485Port1 starts the Usb485 group at 0.80022. It uses the same DeviceCatalogItem pairing
    /// and the same SerialUSB and SerialUSBInterface icons as the Usb232 entries. Only the type
    /// pair, the key and the weight distinguish it.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb485Port1DisplayInfo),
                       typeof(Usb485Port1DeviceCatalogItem),
        DisplayNameResourceKey = "Usb485Port1",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSBInterface_40x40.xml",
        Weight = 0.80022)]
    public class Usb485Port1DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Usb485Port2 sits at 0.80023, one step after Usb485Port1. Its key "Usb485Port2" again matches
    /// the class name without the DisplayInfo suffix.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb485Port2DisplayInfo),
                       typeof(Usb485Port2DeviceCatalogItem),
        DisplayNameResourceKey = "Usb485Port2",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSBInterface_40x40.xml",
        Weight = 0.80023)]
    public class Usb485Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }

    /// <summary>
    /// Usb485Port4 has the highest weight in the file, 0.80024. That is 21 steps of 0.00001 above
    /// the first entry's 0.80003, covering the 22 classes. An entry appended after it would take
    /// 0.80025 to keep the one-step spacing.
    /// </summary>
    [ExportDisplayInfo(typeof(Usb485Port4DisplayInfo),
                       typeof(Usb485Port4DeviceCatalogItem),
        DisplayNameResourceKey = "Usb485Port4",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        LargeIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSB_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/Resources/NineGridImages/SerialUSBInterface_40x40.xml",
        Weight = 0.80024)]
    public class Usb485Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
    }
}
