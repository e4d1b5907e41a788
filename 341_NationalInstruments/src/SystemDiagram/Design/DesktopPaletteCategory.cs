/*
 * Declares 21 palette categories as empty marker classes, each with an ExportPaletteCategory
 * attribute naming itself and a WithPaletteDisplayInfoMetadata attribute giving a string key, a
 * ParentCategory type, a pack URI for a 40x40 icon and a numeric Weight. The tree is formed only
 * by the ParentCategory typeof references. Each category moves by changing that one argument, and
 * a new category needs its class name and both typeof arguments to agree. Each class also exposes
 * a static XName whose local name is unique within this file and whose namespace URI is the same
 * Desktop one for all of them.
 */
using System.Xml.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// The first seven categories, down to GPIB/Serial/Ethernet, all name
  /// DesktopElectronicTestAndInstrumentationPaletteCategory as ParentCategory. Their Weights rise
  /// 0.254, 0.256, 0.257, 0.258, 0.259, 0.26, 0.261 in declaration order. A new sibling can keep
  /// that rising sequence by taking a value between two neighbors, for example 0.2585 between
  /// Switches and Source Measurement Units.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopDigitalMultimetersPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopDigitalMultimetersPaletteCategory),
      "SDPalette_Digital_Multimeters",
      ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalMultimetersPaletteCategory_40x40.xml",
      Weight = 0.254)]
  public class DesktopDigitalMultimetersPaletteCategory : IPaletteCategoryExport
  {
    /// <summary>
    /// XName.Get atomizes names, so every XName with this local name and namespace is the same
    /// object and compares equal. Being static readonly, each class holds exactly one Name that
    /// can't be reassigned.
    /// </summary>
    public static readonly XName Name = XName.Get("DigitalMultimeters", "http://www.ni.com/SystemDesigner/Desktop");
  }
  [ExportPaletteCategory(typeof(DesktopOscilloscopesPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopOscilloscopesPaletteCategory),
      "SDPalette_Oscilloscopes",
      ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/OscilloscopesPaletteCategory_40x40.xml",
      Weight = 0.256)]
  public class DesktopOscilloscopesPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("Oscilloscopes", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// The key and the XName spell the same words in two forms, Power_Supplies_and_Loads and
  /// PowerSuppliesAndLoads. Nothing in the code ties one string to the other, so renaming one
  /// leaves the other unchanged.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopPowerSuppliesAndLoadsPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopPowerSuppliesAndLoadsPaletteCategory),
      "SDPalette_Power_Supplies_and_Loads",
      ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSuppliesAndLoadsPaletteCategory_40x40.xml",
      Weight = 0.257)]
  public class DesktopPowerSuppliesAndLoadsPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("PowerSuppliesAndLoads", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// This Switches category is separate from RF and Microwave Switches further down, which has
  /// another parent, another key and another Name.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopSwitchesPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopSwitchesPaletteCategory),
      "SDPalette_Switches",
      ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SwitchesPaletteCategory_40x40.xml",
      Weight = 0.258)]
  public class DesktopSwitchesPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("Switches", "http://www.ni.com/SystemDesigner/Desktop");
  }
  [ExportPaletteCategory(typeof(DesktopSourceMeasurementUnitsPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopSourceMeasurementUnitsPaletteCategory),
      "SDPalette_Source_Measurement_Units",
      ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SourceMeasurementUnitsPaletteCategory_40x40.xml",
      Weight = 0.259)]
  public class DesktopSourceMeasurementUnitsPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("SourceMeasurementUnits", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// Weight 0.26 is 0.260 written short and still falls between 0.259 and 0.261. The key spells
  /// FlexRio while the class, icon file and XName spell FlexRIO, and each string keeps the case
  /// written here.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopFlexRIOCustomInstrumentsAndProcessingPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopFlexRIOCustomInstrumentsAndProcessingPaletteCategory),
      "SDPalette_FlexRio_Custom_Instruments_and_Processing",
      ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FlexRIOCustomInstrumentsAndProcessingPaletteCategory_40x40.xml",
      Weight = 0.26)]
  public class DesktopFlexRIOCustomInstrumentsAndProcessingPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("FlexRIOCustomInstrumentsAndProcessing", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// This category is also a parent: the next three categories point to it. Its Weight 0.261 is the
  /// prefix of their Weights 0.2611, 0.2612 and 0.2613, each child appending one digit.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopGPIBSerialAndEthernetPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopGPIBSerialAndEthernetPaletteCategory),
      "SDPalette_Gpib__Serial__and_Ethernet",
      ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBSerialAndEthernetPaletteCategory_40x40.xml",
      Weight = 0.261)]
  public class DesktopGPIBSerialAndEthernetPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("GPIBSerialAndEthernet", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// Unlike the blocks above, the parent here is a category declared in this file. That puts GPIB
  /// two levels below electronic test and instrumentation, under GPIB/Serial/Ethernet.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopGPIBPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopGPIBPaletteCategory),
      "SDPalette_Gpib",
      ParentCategory = typeof(DesktopGPIBSerialAndEthernetPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBPaletteCategory_40x40.xml",
      Weight = 0.2611)]
  public class DesktopGPIBPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("GPIB", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// Second child of GPIB/Serial/Ethernet at 0.2612, between GPIB's 0.2611 and Ethernet's 0.2613.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopSerialPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopSerialPaletteCategory),
      "SDPalette_Serial",
      ParentCategory = typeof(DesktopGPIBSerialAndEthernetPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SerialPaletteCategory_40x40.xml",
      Weight = 0.2612)]
  public class DesktopSerialPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("Serial", "http://www.ni.com/SystemDesigner/Desktop");
  }
  [ExportPaletteCategory(typeof(DesktopEthernetPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopEthernetPaletteCategory),
      "SDPalette_Ethernet",
      ParentCategory = typeof(DesktopGPIBSerialAndEthernetPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/EthernetPaletteCategory_40x40.xml",
      Weight = 0.2613)]
  public class DesktopEthernetPaletteCategory : IPaletteCategoryExport
  {
    /// <summary>
    /// The local name Ethernet matches the last word of its parent's GPIBSerialAndEthernet, but the
    /// two are separate XName values and are not equal.
    /// </summary>
    public static readonly XName Name = XName.Get("Ethernet", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// Synchronization, Wireless Design and Test and Remote Control hang from
  /// DesktopDevicesPaletteCategory with Weights 0.27, 0.28 and 0.29. The whole Wireless subtree,
  /// 0.281 to 0.286 and 0.2861 to 0.2862, lies between 0.28 and 0.29.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopSynchronizationPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopSynchronizationPaletteCategory),
      "SDPalette_Synchronization",
      ParentCategory = typeof(DesktopDevicesPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SynchronizationPaletteCategory_40x40.xml",
      Weight = 0.27)]
  public class DesktopSynchronizationPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("Synchronization", "http://www.ni.com/SystemDesigner/Desktop");
  }
  [ExportPaletteCategory(typeof(DesktopWirelessDesignAndTestPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopWirelessDesignAndTestPaletteCategory),
      "SDPalette_Wireless_Design_and_Test",
      ParentCategory = typeof(DesktopDevicesPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WirelessDesignAndTestPaletteCategory_40x40.xml",
      Weight = 0.28)]
  public class DesktopWirelessDesignAndTestPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("WirelessDesignAndTest", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// Six categories from here through Software Defined Radio share Wireless Design and Test as
  /// parent, numbered 0.281 to 0.286 in declaration order.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopNetworkAnalyzersPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopNetworkAnalyzersPaletteCategory),
      "SDPalette_Network_Analyzers",
      ParentCategory = typeof(DesktopWirelessDesignAndTestPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/NetworkAnalyzersPaletteCategory_40x40.xml",
      Weight = 0.281)]
  public class DesktopNetworkAnalyzersPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("NetworkAnalyzers", "http://www.ni.com/SystemDesigner/Desktop");
  }
  [ExportPaletteCategory(typeof(DesktopPowerSensorsPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopPowerSensorsPaletteCategory),
      "SDPalette_Power_Sensors",
      ParentCategory = typeof(DesktopWirelessDesignAndTestPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSensorsPaletteCategory_40x40.xml",
      Weight = 0.282)]
  public class DesktopPowerSensorsPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("PowerSensors", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// The key is RF_and_Microwave_Switches and the XName is RFAndMicrowaveSwitches. Its Weight 0.283
  /// sits among the wireless siblings, not beside the Switches category at 0.258.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopRFAndMicrowaveSwitchesPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopRFAndMicrowaveSwitchesPaletteCategory),
      "SDPalette_RF_and_Microwave_Switches",
      ParentCategory = typeof(DesktopWirelessDesignAndTestPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAndMicrowaveSwitchesPaletteCategory_40x40.xml",
      Weight = 0.283)]
  public class DesktopRFAndMicrowaveSwitchesPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("RFAndMicrowaveSwitches", "http://www.ni.com/SystemDesigner/Desktop");
  }
  [ExportPaletteCategory(typeof(DesktopSignalGeneratorsPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopSignalGeneratorsPaletteCategory),
      "SDPalette_Signal_Generators",
      ParentCategory = typeof(DesktopWirelessDesignAndTestPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SignalGeneratorsPaletteCategory_40x40.xml",
      Weight = 0.284)]
  public class DesktopSignalGeneratorsPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("SignalGenerators", "http://www.ni.com/SystemDesigner/Desktop");
  }
  [ExportPaletteCategory(typeof(DesktopSpectrumAndSignalAnalyzersPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopSpectrumAndSignalAnalyzersPaletteCategory),
      "SDPalette_Spectrum_and_Signal_Analyzers",
      ParentCategory = typeof(DesktopWirelessDesignAndTestPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SpectrumAndSignalAnalyzersPaletteCategory_40x40.xml",
      Weight = 0.285)]
  public class DesktopSpectrumAndSignalAnalyzersPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("SpectrumAndSignalAnalyzers", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// Software Defined Radio is the only wireless child that is itself a parent. Its 0.286 is the
  /// prefix of its children's 0.2861 and 0.2862.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopSoftwareDefinedRadioPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopSoftwareDefinedRadioPaletteCategory),
      "SDPalette_Software_Defined_Radio",
      ParentCategory = typeof(DesktopWirelessDesignAndTestPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoftwareDefinedRadioPaletteCategory_40x40.xml",
      Weight = 0.286)]
  public class DesktopSoftwareDefinedRadioPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("SoftwareDefinedRadio", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// USRP and USRP RIO sit three levels below Devices: Devices, then Wireless Design and Test, then
  /// Software Defined Radio. The icon file names use upper-case USRP while the class names use
  /// Usrp.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopUsrpPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopUsrpPaletteCategory),
      "SDPalette_Usrp",
      ParentCategory = typeof(DesktopSoftwareDefinedRadioPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/USRPPaletteCategory_40x40.xml",
      Weight = 0.2861)]
  public class DesktopUsrpPaletteCategory : IPaletteCategoryExport
  {
    /// <summary>
    /// The local names USRP and USRPRIO differ only by a suffix. XName equality compares the whole
    /// local name and namespace exactly, so neither matches the other.
    /// </summary>
    public static readonly XName Name = XName.Get("USRP", "http://www.ni.com/SystemDesigner/Desktop");
  }
  [ExportPaletteCategory(typeof(DesktopUsrpRioPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopUsrpRioPaletteCategory),
      "SDPalette_Usrp_Rio",
      ParentCategory = typeof(DesktopSoftwareDefinedRadioPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/USRPRIOPaletteCategory_40x40.xml",
      Weight = 0.2862)]
  public class DesktopUsrpRioPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("USRPRIO", "http://www.ni.com/SystemDesigner/Desktop");
  }
  /// <summary>
  /// Shares the key SDPalette_Remote_Control and the RemoteControlPaletteCategory icon with
  /// PxiRemoteControllersPaletteCategory in PxiPaletteCategory.cs. Its XName is RemoteControl in
  /// the Desktop namespace, while that one is RemoteControllers in the Pxi namespace, so the two
  /// Names are not equal.
  /// </summary>
  [ExportPaletteCategory(typeof(DesktopRemoteControlPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(DesktopRemoteControlPaletteCategory),
      "SDPalette_Remote_Control",
      ParentCategory = typeof(DesktopDevicesPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RemoteControlPaletteCategory_40x40.xml",
      Weight = 0.29)]
  public class DesktopRemoteControlPaletteCategory : IPaletteCategoryExport
  {
    /// <summary>
    /// The last Desktop category, the third child of Devices, at Weight 0.29.
    /// </summary>
    public static readonly XName Name = XName.Get("RemoteControl", "http://www.ni.com/SystemDesigner/Desktop");
  }
}
