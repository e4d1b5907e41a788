/*
 * Declares twenty-three display-information classes for serial hardware modules. Each is a
 * subclass of DisplayInfoExport that adds nothing but a parameterless constructor calling the base
 * one, so everything that sets one module apart sits in its ExportDisplayInfo attribute. Each
 * attribute gives the class itself, a paired catalog item type, a display-name resource key, a
 * numeric weight, an example identifier and four icon paths. The generic argument splits the
 * classes into two groups: the nine Pxi and Pxie classes use PxiSerialPaletteCategory, and the
 * fourteen Pci and Pcie classes use DesktopSerialPaletteCategory. No class holds state or defines
 * methods, so changing what a module shows means editing attribute values, not code.
 */
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Serial.SystemModel;

namespace NationalInstruments.Serial.SystemDiagram.SourceModel
{
    [ExportDisplayInfo(typeof(Pxi8431Port8DisplayInfo),
        typeof(Pxi8431Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8431Port8",
        Weight = 0.80006,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxi8431Port8DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxi8431Port8DisplayInfo class.
        /// </summary>
        public Pxi8431Port8DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// Weights in the PXI category rise by 0.00001 per entry in declaration order. They start at
    /// 0.80006 for Pxi8431Port8 and reach 0.80007 here. A new entry placed between two existing
    /// ones would need a value strictly between its neighbours, or one of them would have to shift,
    /// to keep that one-step sequence.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8432Port2DisplayInfo),
        typeof(Pxi8432Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8432Port2",
        Weight = 0.80007,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxi8432Port2DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxi8432Port2DisplayInfo class.
        /// </summary>
        public Pxi8432Port2DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// All four icon paths follow one size scheme. The small icon uses the 16x16 file and the
    /// palette icon uses the 40x40 file. The parts-view and icon-view paths both use the 24x24
    /// file. Every attribute in this file carries exactly this set, so a module that needs its own
    /// picture must change its own four strings.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8432Port4DisplayInfo),
        typeof(Pxi8432Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8432Port4",
        Weight = 0.80008,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxi8432Port4DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxi8432Port4DisplayInfo class.
        /// </summary>
        public Pxi8432Port4DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// ExampleIdentifier is the same braced string in all twenty-three attributes here. Giving one
    /// module a different value means editing only that attribute; the others keep the shared
    /// string.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8433Port2DisplayInfo),
        typeof(Pxi8433Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8433Port2",
        Weight = 0.80009,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxi8433Port2DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxi8433Port2DisplayInfo class.
        /// </summary>
        public Pxi8433Port2DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The weight written 0.8001 is the shortest spelling of 0.80010. It therefore sits exactly one
    /// step after 0.80009 above and one step before 0.80011 below, and the sequence has no gap even
    /// though the literal is shorter than its neighbours.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxi8433Port4DisplayInfo),
        typeof(Pxi8433Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pxi8433Port4",
        Weight = 0.8001,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxi8433Port4DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxi8433Port4DisplayInfo class.
        /// </summary>
        public Pxi8433Port4DisplayInfo()
            : base()
        {
        }
    }
    /// <summary>
    /// The class prefix changes from Pxi to Pxie, but the generic argument stays
    /// PxiSerialPaletteCategory. The weight also continues the same run at 0.80011 rather than
    /// starting over. In this file, grouping and weight order follow the category argument, not the
    /// name prefix.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8430Port8DisplayInfo),
        typeof(Pxie8430Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pxie8430Port8",
        Weight = 0.80011,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxie8430Port8DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxie8430Port8DisplayInfo class.
        /// </summary>
        public Pxie8430Port8DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The constructor's explicit base() call behaves the same as the implicit one C# would insert.
    /// Nothing is set up per instance, so two objects of this class differ only by identity. The
    /// weight 0.80012 is the eighth value in the PXI run (0.80006 + 6 × 0.00001).
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8430Port16DisplayInfo),
        typeof(Pxie8430Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pxie8430Port16",
        Weight = 0.80012,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxie8430Port16DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxie8430Port16DisplayInfo class.
        /// </summary>
        public Pxie8430Port16DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// Weights stay distinct only within a category; across the two categories they repeat. This
    /// entry's 0.80013 equals the weight of Pcie8430Port16 in the desktop category. Likewise,
    /// Pxi8431Port8 and Pci8431Port8 both carry 0.80006. Any reading of weight as a unique key
    /// therefore holds only inside one category.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8431Port8DisplayInfo),
        typeof(Pxie8431Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pxie8431Port8",
        Weight = 0.80013,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxie8431Port8DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxie8431Port8DisplayInfo class.
        /// </summary>
        public Pxie8431Port8DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// This is the last and highest PXI-category entry at 0.80014. The run from 0.80006 to 0.80014
    /// covers nine values for the nine PxiSerialPaletteCategory classes. The next one-step value is
    /// 0.80015.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie8431Port16DisplayInfo),
        typeof(Pxie8431Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pxie8431Port16",
        Weight = 0.80014,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pxie8431Port16DisplayInfo : DisplayInfoExport<PxiSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pxie8431Port16DisplayInfo class.
        /// </summary>
        public Pxie8431Port16DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The desktop group starts here. DesktopSerialPaletteCategory replaces the PXI category as the
    /// generic argument. Weight = 0.8 is the lowest value in the file and begins a second run of
    /// fourteen steps. That run ends at 0.8 + 13 × 0.00001 = 0.80013 for the last Pcie class.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8430Port2DisplayInfo),
        typeof(Pci8430Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8430Port2",
        Weight = 0.8,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8430Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8430Port2DisplayInfo class.
        /// </summary>
        public Pci8430Port2DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The four Pci8430 entries, Port2, Port4, Port8 and Port16, take four consecutive weights:
    /// 0.8, 0.80001, 0.80002 and 0.80003. This one is the second of them.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8430Port4DisplayInfo),
        typeof(Pci8430Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8430Port4",
        Weight = 0.80001,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8430Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8430Port4DisplayInfo class.
        /// </summary>
        public Pci8430Port4DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// DisplayNameResourceKey is a plain string literal, not a nameof expression. Renaming this
    /// class leaves the key as "Pci8430Port8", so the two keep matching only if both are edited
    /// together. The weight 0.80002 is the third step of the desktop run.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8430Port8DisplayInfo),
        typeof(Pci8430Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8430Port8",
        Weight = 0.80002,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8430Port8DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8430Port8DisplayInfo class.
        /// </summary>
        public Pci8430Port8DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// At 0.80003 this closes the Pci8430 entries. The Pci8431 entries continue from the next step,
    /// 0.80004, with no gap between the two families.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8430Port16DisplayInfo),
        typeof(Pci8430Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8430Port16",
        Weight = 0.80003,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8430Port16DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8430Port16DisplayInfo class.
        /// </summary>
        public Pci8430Port16DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The Pci8431 family has three entries here, Port2, Port4 and Port8, weighted 0.80004, 0.80005
    /// and 0.80006. This first one uses the same category, example identifier and icons as every
    /// other desktop entry.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8431Port2DisplayInfo),
        typeof(Pci8431Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8431Port2",
        Weight = 0.80004,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8431Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8431Port2DisplayInfo class.
        /// </summary>
        public Pci8431Port2DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The icon strings are repeated word for word in every attribute instead of being shared. With
    /// four paths per attribute across twenty-three attributes, renaming an image file means
    /// editing ninety-two path pairs. Missing one would leave that module pointing at the old name.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8431Port4DisplayInfo),
        typeof(Pci8431Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8431Port4",
        Weight = 0.80005,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8431Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8431Port4DisplayInfo class.
        /// </summary>
        public Pci8431Port4DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// From this weight up to 0.8001, each desktop entry shares its weight with the PXI entry of
    /// the same model and port name. Here, 0.80006 is used both by Pci8431Port8 and by Pxi8431Port8
    /// in the other category.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8431Port8DisplayInfo),
        typeof(Pci8431Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8431Port8",
        Weight = 0.80006,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8431Port8DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8431Port8DisplayInfo class.
        /// </summary>
        public Pci8431Port8DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// Pci8432Port2 takes 0.80007, the same value as Pxi8432Port2 in the PXI category. The Pci8432
    /// pair, Port2 and Port4, occupies 0.80007 and 0.80008.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8432Port2DisplayInfo),
        typeof(Pci8432Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8432Port2",
        Weight = 0.80007,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8432Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8432Port2DisplayInfo class.
        /// </summary>
        public Pci8432Port2DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The weight 0.80008 is the ninth desktop value (0.8 + 8 × 0.00001). It matches the weight of
    /// Pxi8432Port4, keeping the name-for-name pairing with the PXI group.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8432Port4DisplayInfo),
        typeof(Pci8432Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8432Port4",
        Weight = 0.80008,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8432Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8432Port4DisplayInfo class.
        /// </summary>
        public Pci8432Port4DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The Pci8433 pair begins here at 0.80009. Its Port4 entry follows at the shorter spelling
    /// 0.8001, and both again equal the weights of their Pxi-named counterparts.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8433Port2DisplayInfo),
        typeof(Pci8433Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8433Port2",
        Weight = 0.80009,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8433Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8433Port2DisplayInfo class.
        /// </summary>
        public Pci8433Port2DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The weight written 0.8001 equals 0.80010, one step above 0.80009. This is the last
    /// Pci-prefixed entry; the Pcie entries that follow carry on from 0.80011 in the same category.
    /// </summary>
    [ExportDisplayInfo(typeof(Pci8433Port4DisplayInfo),
        typeof(Pci8433Port4ModuleCatalogItem),
        DisplayNameResourceKey = "Pci8433Port4",
        Weight = 0.8001,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pci8433Port4DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pci8433Port4DisplayInfo class.
        /// </summary>
        public Pci8433Port4DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The Pcie prefix stays in DesktopSerialPaletteCategory, so the desktop weight run goes on
    /// unbroken to 0.80011. That value also belongs to Pxie8430Port8 in the PXI category, though
    /// the port names of the two entries differ.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8430Port2DisplayInfo),
        typeof(Pcie8430Port2ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8430Port2",
        Weight = 0.80011,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pcie8430Port2DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pcie8430Port2DisplayInfo class.
        /// </summary>
        public Pcie8430Port2DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// The Pcie8430 entries here are Port2, Port8 and Port16, so consecutive weights 0.80011,
    /// 0.80012 and 0.80013 go to those three names. This one takes the middle value.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8430Port8DisplayInfo),
        typeof(Pcie8430Port8ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8430Port8",
        Weight = 0.80012,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pcie8430Port8DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pcie8430Port8DisplayInfo class.
        /// </summary>
        public Pcie8430Port8DisplayInfo()
            : base()
        {
        }
    }

    /// <summary>
    /// This last class holds the highest desktop weight, 0.80013, the fourteenth value in the run
    /// that began at 0.8. A further desktop entry following the pattern would take 0.80014. The
    /// closing brace after this class ends the namespace that holds all twenty-three classes.
    /// </summary>
    [ExportDisplayInfo(typeof(Pcie8430Port16DisplayInfo),
        typeof(Pcie8430Port16ModuleCatalogItem),
        DisplayNameResourceKey = "Pcie8430Port16",
        Weight = 0.80013,
        ExampleIdentifier = "{87C6019C-3195-46c8-91CB-6FD69933ED1E}",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Serial.SystemDesign.Plugin;component/" +
            "SystemDiagram/Images/SerialModule_24x24.xml")]
    public class Pcie8430Port16DisplayInfo : DisplayInfoExport<DesktopSerialPaletteCategory>
    {
        /// <summary>
        /// Initializes a new instance of the Pcie8430Port16DisplayInfo class.
        /// </summary>
        public Pcie8430Port16DisplayInfo()
            : base()
        {
        }
    }
}
