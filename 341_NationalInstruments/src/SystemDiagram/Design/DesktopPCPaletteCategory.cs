/*
 * Declares the desktop palette's category tree as empty marker classes. Each class is exported
 * through ExportPaletteCategory and described by WithPaletteDisplayInfoMetadata. The tree exists
 * only through the ParentCategory links. PC is the root and Devices sits under it. Devices holds
 * two children, Data Acquisition and Control and Electronic Test and Instrumentation, and Analog
 * I/O is the only category below Data Acquisition and Control with children of its own. Each class
 * also exposes a static XName in one shared Desktop namespace string. Weights are unique and rise
 * strictly in declaration order, from 0.2 at the root to 0.253 at the last class.
 */
using System.Xml.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design;

// --------------------------------------------
// Root category
// --------------------------------------------
[ExportPaletteCategory(typeof(DesktopPCPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopPCPaletteCategory),
    resourceName: "SDPalette_PC",
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PCPaletteRootCategory_40x40.xml",
    Weight = 0.2)]
public class DesktopPCPaletteCategory : IPaletteCategoryExport
{
    /// <summary>
    /// The root is the only category here without a ParentCategory. Its icon file is also the only
    /// one that doesn't follow the local-name-plus-PaletteCategory_40x40.xml pattern the others
    /// use. Every Name repeats the same namespace string as a literal, so changing it means
    /// changing it in every class to keep the names in one namespace.
    /// </summary>
    public static readonly XName Name = XName.Get("PC", "http://www.ni.com/SystemDesigner/Desktop");
}

// --------------------------------------------
// Device categories
// --------------------------------------------

[ExportPaletteCategory(typeof(DesktopDevicesPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopDevicesPaletteCategory),
    resourceName: "SDPalette_Devices",
    ParentCategory = typeof(DesktopPCPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DevicesPaletteCategory_40x40.xml",
    Weight = 0.23)]
public class DesktopDevicesPaletteCategory : IPaletteCategoryExport
{
    /// <summary>
    /// XName equality compares only namespace and local name, so local names must stay unique
    /// within the shared namespace. The names are flat and do not encode the parent: Devices' Name
    /// says nothing about its place under PC.
    /// </summary>
    public static readonly XName Name = XName.Get("Devices", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// Each category names its own type in both attributes. A block copied to add a new category must
/// have both typeof arguments changed, or the export and the metadata point at a different class
/// than the one declared. Data Acquisition and Control, at 0.231, is the first of the two children
/// of Devices.
/// </summary>
[ExportPaletteCategory(typeof(DesktopDataAcquisitionAndControlPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    resourceName: "SDPalette_Data_Acquisition_and_Control",
    ParentCategory = typeof(DesktopDevicesPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DataAcquisitionAndControlPaletteCategory_40x40.xml",
    Weight = 0.231)]
public class DesktopDataAcquisitionAndControlPaletteCategory : IPaletteCategoryExport
{
    /// <summary>
    /// The local name is the class name with the Desktop prefix and the PaletteCategory suffix
    /// removed, a rule every class in this file follows.
    /// </summary>
    public static readonly XName Name = XName.Get("DataAcquisitionAndControl", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// The nine children of Data Acquisition and Control take weights 0.232 through 0.24 in steps of
/// 0.001. These sit between their parent's 0.231 and the next Devices child at 0.250. A tenth child
/// would need a value between 0.24 and 0.25 to keep the sequence rising.
/// </summary>
[ExportPaletteCategory(typeof(DesktopMultifunctionIOPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopMultifunctionIOPaletteCategory),
    resourceName: "SDPalette_Multifunction_I_O",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionIOPaletteCategory_40x40.xml",
    Weight = 0.232)]
public class DesktopMultifunctionIOPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("MultifunctionIO", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// The icon path is a literal, not derived from Name, so renaming a category's local name leaves
/// its icon path unchanged. Both must be edited together to keep the shared naming pattern.
/// </summary>
[ExportPaletteCategory(typeof(DesktopMultifunctionReconfigurableIOPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopMultifunctionReconfigurableIOPaletteCategory),
    resourceName: "SDPalette_Multifunction_Reconfigurable_I_O",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionReconfigurableIOPaletteCategory_40x40.xml",
    Weight = 0.233)]
public class DesktopMultifunctionReconfigurableIOPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("MultifunctionReconfigurableIO", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// Analog I/O's weight of 0.234 leaves a gap below the next sibling's 0.235. Its five children fill
/// that gap by adding a fourth decimal digit instead of taking the next 0.001 step.
/// </summary>
[ExportPaletteCategory(typeof(DesktopAnalogIOPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopAnalogIOPaletteCategory),
    resourceName: "SDPalette_Analog_I_O",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml",
    Weight = 0.234)]
public class DesktopAnalogIOPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("AnalogIO", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// Analog I/O's children run from 0.2341 to 0.2345. A sixth would take 0.2346, which is still below
/// Digital I/O's 0.235, so weights keep rising in declaration order.
/// </summary>
[ExportPaletteCategory(typeof(DesktopCurrentPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopCurrentPaletteCategory),
    resourceName: "SDPalette_Current",
    ParentCategory = typeof(DesktopAnalogIOPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml",
    Weight = 0.2341)]
public class DesktopCurrentPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("Current", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// resourceName is a plain string literal, so the compiler does not check it against any resource
/// key. A typo here compiles without complaint.
/// </summary>
[ExportPaletteCategory(typeof(DesktopSoundAndVibrationPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopSoundAndVibrationPaletteCategory),
    resourceName: "SDPalette_Sound_and_Vibration",
    ParentCategory = typeof(DesktopAnalogIOPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoundAndVibrationPaletteCategory_40x40.xml",
    Weight = 0.2342)]
public class DesktopSoundAndVibrationPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("SoundAndVibration", "http://www.ni.com/SystemDesigner/Desktop");
}

[ExportPaletteCategory(typeof(DesktopStrainPressureAndForcePaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopStrainPressureAndForcePaletteCategory),
    resourceName: "SDPalette_Strain__Pressure_and_Force",
    ParentCategory = typeof(DesktopAnalogIOPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/StrainPressureAndForcePaletteCategory_40x40.xml",
    Weight = 0.2343)]
public class DesktopStrainPressureAndForcePaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("StrainPressureAndForce", "http://www.ni.com/SystemDesigner/Desktop");
}

[ExportPaletteCategory(typeof(DesktopTemperaturePaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopTemperaturePaletteCategory),
    resourceName: "SDPalette_Temperature",
    ParentCategory = typeof(DesktopAnalogIOPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/TemperaturePaletteCategory_40x40.xml",
    Weight = 0.2344)]
public class DesktopTemperaturePaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("Temperature", "http://www.ni.com/SystemDesigner/Desktop");
}

[ExportPaletteCategory(typeof(DesktopVoltagePaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopVoltagePaletteCategory),
    resourceName: "SDPalette_Voltage",
    ParentCategory = typeof(DesktopAnalogIOPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VoltagePaletteCategory_40x40.xml",
    Weight = 0.2345)]
public class DesktopVoltagePaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("Voltage", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// Digital I/O returns to the three-digit 0.001 steps after the Analog I/O subtree, at 0.235.
/// </summary>
[ExportPaletteCategory(typeof(DesktopDigitalIOPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopDigitalIOPaletteCategory),
    resourceName: "SDPalette_Digital_I_O",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml",
    Weight = 0.235)]
public class DesktopDigitalIOPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("DigitalIO", "http://www.ni.com/SystemDesigner/Desktop");
}

[ExportPaletteCategory(typeof(DesktopCounterIOPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopCounterIOPaletteCategory),
    resourceName: "SDPalette_Counter_I_O",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CounterIOPaletteCategory_40x40.xml",
    Weight = 0.236)]
public class DesktopCounterIOPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("CounterIO", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// The industrial and vehicle bus categories are separate siblings under Data Acquisition and
/// Control, not children of a shared bus category.
/// </summary>
[ExportPaletteCategory(typeof(DesktopIndustrialCommunicationBusesPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopIndustrialCommunicationBusesPaletteCategory),
    resourceName: "SDPalette_Industrial_Communication_Buses",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/IndustrialCommunicationBusesPaletteCategory_40x40.xml",
    Weight = 0.237)]
public class DesktopIndustrialCommunicationBusesPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("IndustrialCommunicationBuses", "http://www.ni.com/SystemDesigner/Desktop");
}

[ExportPaletteCategory(typeof(DesktopVehicleCommunicationBusesPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopVehicleCommunicationBusesPaletteCategory),
    resourceName: "SDPalette_Vehicle_Communication_Buses",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VehicleCommunicationBusesPaletteCategory_40x40.xml",
    Weight = 0.238)]
public class DesktopVehicleCommunicationBusesPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("VehicleCommunicationBuses", "http://www.ni.com/SystemDesigner/Desktop");
}

[ExportPaletteCategory(typeof(DesktopMachineVisionPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopMachineVisionPaletteCategory),
    resourceName: "SDPalette_Machine_Vision",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MachineVisionPaletteCategory_40x40.xml",
    Weight = 0.239)]
public class DesktopMachineVisionPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("MachineVision", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// Motion Control's 0.24 is written with two digits but equals 0.240. That is the last 0.001 step
/// after Machine Vision's 0.239 and still below 0.250.
/// </summary>
[ExportPaletteCategory(typeof(DesktopMotionControlPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopMotionControlPaletteCategory),
    resourceName: "SDPalette_Motion_Control",
    ParentCategory = typeof(DesktopDataAcquisitionAndControlPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MotionControlPaletteCategory_40x40.xml",
    Weight = 0.24)]
public class DesktopMotionControlPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("MotionControl", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// Electronic Test and Instrumentation is the second child of Devices. Its weight of 0.250 lies
/// above the whole Data Acquisition and Control subtree, whose highest weight is 0.24, so that
/// subtree can gain a child in the 0.24 to 0.25 range without overlapping it.
/// </summary>
[ExportPaletteCategory(typeof(DesktopElectronicTestAndInstrumentationPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
    resourceName: "SDPalette_Electronic_Test_and_Instrumentation",
    ParentCategory = typeof(DesktopDevicesPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/ElectronicTestAndInstrumentationPaletteCategory_40x40.xml",
    Weight = 0.250)]
public class DesktopElectronicTestAndInstrumentationPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("ElectronicTestAndInstrumentation", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// The three instrument categories take 0.251 to 0.253, just above their parent's 0.250.
/// </summary>
[ExportPaletteCategory(typeof(DesktopAmplifiersPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopAmplifiersPaletteCategory),
    resourceName: "SDPalette_Amplifiers",
    ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AmplifiersPaletteCategory_40x40.xml",
    Weight = 0.251)]
public class DesktopAmplifiersPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("Amplifiers", "http://www.ni.com/SystemDesigner/Desktop");
}

[ExportPaletteCategory(typeof(DesktopWaveformGeneratorsPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopWaveformGeneratorsPaletteCategory),
    resourceName: "SDPalette_Waveform_Generators",
    ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WaveformGeneratorsPaletteCategory_40x40.xml",
    Weight = 0.252)]
public class DesktopWaveformGeneratorsPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("WaveformGenerators", "http://www.ni.com/SystemDesigner/Desktop");
}

/// <summary>
/// Digital Instruments is the last class and carries the highest weight, 0.253. A class added after
/// it needs a larger value to keep weights rising in declaration order.
/// </summary>
[ExportPaletteCategory(typeof(DesktopDigitalInstrumentsPaletteCategory))]
[WithPaletteDisplayInfoMetadata(
    typeof(DesktopDigitalInstrumentsPaletteCategory),
    resourceName: "SDPalette_Digital_Instruments",
    ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
    PaletteIconPath = @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalInstrumentsPaletteCategory_40x40.xml",
    Weight = 0.253)]
public class DesktopDigitalInstrumentsPaletteCategory : IPaletteCategoryExport
{
    public static readonly XName Name = XName.Get("DigitalInstruments", "http://www.ni.com/SystemDesigner/Desktop");
}
