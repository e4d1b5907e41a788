using System.Xml.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the C Series palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesPaletteCategory), "SDPalette_C_Series", PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesPaletteCategory_40x40.xml", Weight = 0.5)]
    public class CSeriesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesPaletteCategory"/> class.
        /// </summary>
        public CSeriesPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CSeries", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// This top-level category has no ParentCategory. It reuses the C Series icon and has the same
    /// Weight of 0.5 as CSeriesPaletteCategory, so Weight alone does not order the two. Its Name
    /// uses its own TestScale namespace rather than the CSeries one. XName equality compares both
    /// the namespace and the local name, so moving it into the CSeries namespace would change its
    /// identity.
    /// </summary>
    [ExportPaletteCategory(typeof(TestScalePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(TestScalePaletteCategory), "SDPalette_TestScale", PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesPaletteCategory_40x40.xml", Weight = 0.5)]
    public class TestScalePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="TestScalePaletteCategory"/> class.
        /// </summary>
        public TestScalePaletteCategory()
        {
        }

        /// <summary>
        /// Represents a Test Scale palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("TestScale", "http://www.ni.com/SystemDesigner/TestScale");
    }

    /// <summary>
    /// This is the first child of C Series, at Weight 0.51. C Series children use two decimals
    /// (0.51, 0.53, 0.55), which leaves gaps for deeper levels such as 0.511 and 0.513 beneath this
    /// one.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesChassisPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesChassisPaletteCategory), "SDPalette_C_Series_Chassis", ParentCategory = typeof(CSeriesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesChassisPaletteCategory_40x40.xml", Weight = 0.51)]
    public class CSeriesChassisPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesChassisPaletteCategory"/> class.
        /// </summary>
        public CSeriesChassisPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Chassis palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CSeriesChassis", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// This sits under C Series Chassis, at 0.511. The next sibling uses 0.513, which leaves 0.512
    /// free for a category inserted between them.
    /// </summary>
    [ExportPaletteCategory(typeof(CompactDAQChassisPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CompactDAQChassisPaletteCategory), "SDPalette_CompactDaq_Chassis", ParentCategory = typeof(CSeriesChassisPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactDAQChassisPaletteCategory_40x40.xml", Weight = 0.511)]
    public class CompactDAQChassisPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CompactDAQChassisPaletteCategory"/> class.
        /// </summary>
        public CompactDAQChassisPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a Compact DAQ Chassis palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CompactDAQChassis", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.513 places CompactRIO after CompactDAQ (0.511) within the chassis group. The label
    /// key spells it "CompactRio" while the XName uses "CompactRIOChassis", and the two are matched
    /// independently.
    /// </summary>
    [ExportPaletteCategory(typeof(CompactRIOChassisPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CompactRIOChassisPaletteCategory), "SDPalette_CompactRio_Chassis", ParentCategory = typeof(CSeriesChassisPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactRIOChassisPaletteCategory_40x40.xml", Weight = 0.513)]
    public class CompactRIOChassisPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CompactRIOChassisPaletteCategory"/> class.
        /// </summary>
        public CompactRIOChassisPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a Compact RIO Chassis palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CompactRIOChassis", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Controllers sit at 0.53, between Chassis (0.51) and Modules (0.55) under C Series. Their
    /// children take three-decimal weights starting at 0.531.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesControllersPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesControllersPaletteCategory), "SDPalette_C_Series_Controllers", ParentCategory = typeof(CSeriesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesControllersPaletteCategory_40x40.xml", Weight = 0.53)]
    public class CSeriesControllersPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesControllersPaletteCategory"/> class.
        /// </summary>
        public CSeriesControllersPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Controllers palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CSeriesControllers", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// This is the only child of C Series Controllers, at Weight 0.531. The label key reads
    /// "CompactDaq_Controller" in the singular, which is separate from the XName local name
    /// "CompactDAQController".
    /// </summary>
    [ExportPaletteCategory(typeof(CompactDAQControllerPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CompactDAQControllerPaletteCategory), "SDPalette_CompactDaq_Controller", ParentCategory = typeof(CSeriesControllersPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactDAQControllerPaletteCategory_40x40.xml", Weight = 0.531)]
    public class CompactDAQControllerPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CompactDAQControllerPaletteCategory"/> class.
        /// </summary>
        public CompactDAQControllerPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a Compact DAQ Controller palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CompactDAQController", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Modules, at 0.55, is the deepest branch of this tree. Its children run 0.551 to 0.555, and
    /// the grandchildren under Analog I/O and Communication Buses add a fourth digit.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesModulesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesModulesPaletteCategory), "SDPalette_C_Series_Modules", ParentCategory = typeof(CSeriesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CSeriesModulesPaletteCategory_40x40.xml", Weight = 0.55)]
    public class CSeriesModulesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesModulesPaletteCategory"/> class.
        /// </summary>
        public CSeriesModulesPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Modules palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CSeriesModules", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Digital I/O is the first module type, at 0.551. Its icon path has no "CSeries" prefix, so it
    /// is an icon resource that other palette groups may reference too.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesDigitalIOPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesDigitalIOPaletteCategory), "SDPalette_Digital_I_O", ParentCategory = typeof(CSeriesModulesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml", Weight = 0.551)]
    public class CSeriesDigitalIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesDigitalIOPaletteCategory"/> class.
        /// </summary>
        public CSeriesDigitalIOPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Digital IO palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("DigitalIO", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.552. The local name "CounterIO" is shared in spelling with any other group's
    /// category only if that category also uses the CSeries namespace, which would make them equal
    /// XNames.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesCounterIOPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesCounterIOPaletteCategory), "SDPalette_Counter_I_O", ParentCategory = typeof(CSeriesModulesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CounterIOPaletteCategory_40x40.xml", Weight = 0.552)]
    public class CSeriesCounterIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesCounterIOPaletteCategory"/> class.
        /// </summary>
        public CSeriesCounterIOPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Counter IO palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CounterIO", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Analog I/O (0.553) is a parent whose children use 0.5531 to 0.5537. Setting a child's Weight
    /// at or above 0.554 would not move it out of this parent, because ParentCategory decides
    /// nesting and Weight only orders siblings.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesAnalogIOPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesAnalogIOPaletteCategory), "SDPalette_Analog_I_O", ParentCategory = typeof(CSeriesModulesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml", Weight = 0.553)]
    public class CSeriesAnalogIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesAnalogIOPaletteCategory"/> class.
        /// </summary>
        public CSeriesAnalogIOPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Analog IO palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("AnalogIO", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// This is the first child of Analog I/O (0.553). Each analog-input child adds a fourth
    /// decimal, 0.5531 to 0.5537, so they all stay above the parent's own value and below
    /// Multifunction I/O at 0.554.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesCurrentPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesCurrentPaletteCategory), "SDPalette_Current", ParentCategory = typeof(CSeriesAnalogIOPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml", Weight = 0.5531)]
    public class CSeriesCurrentPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesCurrentPaletteCategory"/> class.
        /// </summary>
        public CSeriesCurrentPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Current palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("Current", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// The local name "FrequencyIO" does not match the class name or the "Frequency" label key, and
    /// other code that matches this category goes by the XName. The Weight 0.55315 places it
    /// between Current (0.5531) and Position Displacement (0.5532), so it needs five decimal places
    /// where its siblings use four.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesFrequencyPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesFrequencyPaletteCategory), "SDPalette_Frequency", ParentCategory = typeof(CSeriesAnalogIOPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FrequencyPaletteCategory_40x40.xml", Weight = 0.55315)]
    public class CSeriesFrequencyPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesFrequencyPaletteCategory"/> class.
        /// </summary>
        public CSeriesFrequencyPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Frequency palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("FrequencyIO", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.5532 follows Frequency at 0.55315. The label key and the local name both drop the
    /// slash-style wording, so the display text comes only from the resource.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesPositionDisplacementPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesPositionDisplacementPaletteCategory), "SDPalette_Position_Displacement", ParentCategory = typeof(CSeriesAnalogIOPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PositionDisplacementPaletteCategory_40x40.xml", Weight = 0.5532)]
    public class CSeriesPositionDisplacementPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesPositionDisplacementPaletteCategory"/> class.
        /// </summary>
        public CSeriesPositionDisplacementPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Position Displacement palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("PositionDisplacement", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.5533. The label key "SDPalette_Sound_and_Vibration" uses a lower-case "and", while
    /// the XName local name is "SoundAndVibration"; the two do not need to agree.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesSoundAndVibrationPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesSoundAndVibrationPaletteCategory), "SDPalette_Sound_and_Vibration", ParentCategory = typeof(CSeriesAnalogIOPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoundAndVibrationPaletteCategory_40x40.xml", Weight = 0.5533)]
    public class CSeriesSoundAndVibrationPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesSoundAndVibrationPaletteCategory"/> class.
        /// </summary>
        public CSeriesSoundAndVibrationPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Sound And Vibration palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("SoundAndVibration", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.5534. The label key contains a double underscore, "Strain__Pressure", and it must
    /// match the resource key exactly as written.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesStrainPressureAndForcePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesStrainPressureAndForcePaletteCategory), "SDPalette_Strain__Pressure_and_Force", ParentCategory = typeof(CSeriesAnalogIOPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/StrainPressureAndForcePaletteCategory_40x40.xml", Weight = 0.5534)]
    public class CSeriesStrainPressureAndForcePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesStrainPressureAndForcePaletteCategory"/> class.
        /// </summary>
        public CSeriesStrainPressureAndForcePaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Strain Pressure And Force palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("StrainPressureAndForce", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.5535 places Temperature after Strain and before Electromagnetic Signature under
    /// Analog I/O.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesTemperaturePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesTemperaturePaletteCategory), "SDPalette_Temperature", ParentCategory = typeof(CSeriesAnalogIOPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/TemperaturePaletteCategory_40x40.xml", Weight = 0.5535)]
    public class CSeriesTemperaturePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesTemperaturePaletteCategory"/> class.
        /// </summary>
        public CSeriesTemperaturePaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Temperature palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("Temperature", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.5536 comes just before Voltage (0.5537), the last analog child. A category added
    /// after Voltage would need a value above 0.5537 and below 0.554 to stay clearly ordered, for
    /// example 0.5538.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesElectromagneticSignaturePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesElectromagneticSignaturePaletteCategory), "SDPalette_Electromagnetic_Signature", ParentCategory = typeof(CSeriesAnalogIOPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/ElectromagneticSignaturePaletteCategory_40x40.xml", Weight = 0.5536)]
    public class CSeriesElectromagneticSignaturePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesElectromagneticSignaturePaletteCategory"/> class.
        /// </summary>
        public CSeriesElectromagneticSignaturePaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Electromagnetic Signature palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("ElectromagneticSignature", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Voltage is the last Analog I/O child, at 0.5537, and the local name "Voltage" lives in the
    /// CSeries namespace.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesVoltagePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesVoltagePaletteCategory), "SDPalette_Voltage", ParentCategory = typeof(CSeriesAnalogIOPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VoltagePaletteCategory_40x40.xml", Weight = 0.5537)]
    public class CSeriesVoltagePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesVoltagePaletteCategory"/> class.
        /// </summary>
        public CSeriesVoltagePaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Voltage palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("Voltage", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Multifunction I/O sits directly under Modules at 0.554, after Analog I/O's 0.553 and before
    /// Communication Buses at 0.555.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesMultifunctionIOPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesMultifunctionIOPaletteCategory), "SDPalette_Multifunction_I_O", ParentCategory = typeof(CSeriesModulesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionIOPaletteCategory_40x40.xml", Weight = 0.554)]
    public class CSeriesMultifunctionIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesMultifunctionIOPaletteCategory"/> class.
        /// </summary>
        public CSeriesMultifunctionIOPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Multifunction IO palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("MultifunctionIO", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Communication Buses (0.555) is the last Modules child and a parent in turn. Its children use
    /// 0.5551 and 0.5552.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesCommunicationBusesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesCommunicationBusesPaletteCategory), "SDPalette_Communication_Buses", ParentCategory = typeof(CSeriesModulesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CommunicationBusesPaletteCategory_40x40.xml", Weight = 0.555)]
    public class CSeriesCommunicationBusesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesCommunicationBusesPaletteCategory"/> class.
        /// </summary>
        public CSeriesCommunicationBusesPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Communication Buses palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("CommunicationBuses", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.5551, with parent Communication Buses. This places Industrial ahead of Vehicle
    /// (0.5552).
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesIndustrialCommunicationBusesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesIndustrialCommunicationBusesPaletteCategory), "SDPalette_Industrial_Communication_Buses", ParentCategory = typeof(CSeriesCommunicationBusesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/IndustrialCommunicationBusesPaletteCategory_40x40.xml", Weight = 0.5551)]
    public class CSeriesIndustrialCommunicationBusesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesIndustrialCommunicationBusesPaletteCategory"/> class.
        /// </summary>
        public CSeriesIndustrialCommunicationBusesPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Industrial Communication Buses palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("IndustrialCommunicationBuses", "http://www.ni.com/SystemDesigner/CSeries");
    }

    /// <summary>
    /// Weight 0.5552 is the last value used in the C Series tree. Both bus categories share the
    /// "CommunicationBuses" suffix in their local names but differ in prefix, so their XNames stay
    /// distinct.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesVehicleCommunicationBusesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(CSeriesVehicleCommunicationBusesPaletteCategory), "SDPalette_Vehicle_Communication_Buses", ParentCategory = typeof(CSeriesCommunicationBusesPaletteCategory), PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VehicleCommunicationBusesPaletteCategory_40x40.xml", Weight = 0.5552)]
    public class CSeriesVehicleCommunicationBusesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Initializes an instance of <see cref="CSeriesVehicleCommunicationBusesPaletteCategory"/> class.
        /// </summary>
        public CSeriesVehicleCommunicationBusesPaletteCategory()
        {
        }

        /// <summary>
        /// Represents a C Series Vehicle Communication Buses palette category name.
        /// </summary>
        public static readonly XName Name = XName.Get("VehicleCommunicationBuses", "http://www.ni.com/SystemDesigner/CSeries");
    }
}
