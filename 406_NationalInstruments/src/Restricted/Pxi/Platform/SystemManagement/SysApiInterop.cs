using System;
using System.Linq;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Fan control domains
    /// </summary>
    public enum FanDomain : uint
    {
        /// <summary>Backplane</summary>
        Backplane = 0,

        /// <summary>Cardcage</summary>
        Cardcage = 1
    }

    /// <summary>
    /// Fan mode
    /// </summary>
    [Flags]
    public enum FanMode : uint
    {
        /// <summary>Auto</summary>
        Auto = 1,

        /// <summary>Safe Manual</summary>
        SafeManual = 2,

        /// <summary>High</summary>
        High = 4
    }

    /// <summary>
    /// UI fan mode
    /// </summary>
    [Flags]
    public enum FanModeUI : uint
    {
        /// <summary>Auto</summary>
        Auto = 1,

        /// <summary>High</summary>
        High = 2,

        /// <summary>SafeManual</summary>
        SafeManual = 4,

        /// <summary>HighByModuleRequest</summary>
        HighByModuleRequest = 8,

        /// <summary>HighByDipSwitchOverride</summary>
        HighByDipSwitchOverride = 16
    }

    /// <summary>
    /// Cooling profiles
    /// </summary>
    [Flags]
    public enum CoolingProfile : uint
    {
        /// <summary>Profile38W</summary>
        Profile38W = 1,

        /// <summary>Profile58W</summary>
        Profile58W = 2,

        /// <summary>Profile82W</summary>
        Profile82W = 4,

        /// <summary>ProfileCustom</summary>
        ProfileCustom = 2048,
    }

    /// <summary>
    /// Cooling profile for a given backplane
    /// </summary>
    [Flags]
    public enum CoolingProfileUI : uint
    {
        /// <summary>Profile38W</summary>
        Profile38W = 1,

        /// <summary>Profile58W</summary>
        Profile58W = 2,

        /// <summary>Profile58WByModuleRequest</summary>
        Profile58WByModuleRequest = 4,

        /// <summary>Profile58Wand82W</summary>
        Profile58Wand82W = 8,

        /// <summary>Profile58Wand82WByModuleRequest</summary>
        Profile58Wand82WByModuleRequest = 16,

        /// <summary>ProfileCustom</summary>
        ProfileCustom = 2048,

        /// <summary>Profile38WUserOverride</summary>
        Profile38WUserOverride = 4096
    }

    /// <summary>
    /// Hidden features
    /// </summary>
    [Flags]
    public enum HiddenFeature : uint
    {
        /// <summary>DeviceReset</summary>
        DeviceReset = 1,
    }

    /// <summary>
    /// Inhibit modes
    /// </summary>
    [Flags]
    public enum InhibitMode : uint
    {
        /// <summary>Use to inhibit when all backplanes are ready.</summary>
        Default = 1,

        /// <summary>Use to inhibit on specified backplanes immediately.</summary>
        Manual = 2,

        /// <summary>UIManualByDipSwitchOverride</summary>
        UIManualByDipSwitchOverride = 4,
    }

    /// <summary>
    /// Object types
    /// </summary>
    [Flags]
    public enum ObjectType : uint
    {
        /// <summary>Represents an item that is not one of the below PXI objects</summary>
        InvalidPxiObject = 0,

        /// <summary>Represents a PXI-1 chassis object</summary>
        Pxi1ChassisObject = 0x0001,

        /// <summary>Represents a PXI Express chassis object</summary>
        PxieChassisObject = 0x0002,

        /// <summary>Represents a PXI-1 embedded controller object</summary>
        Pxi1EmbeddedControllerObject = 0x0100,

        /// <summary>Represents a PXI Express embedded controller object</summary>
        PxieEmbeddedControllerObject = 0x0200,

        /// <summary>Represents a PXI-1 remote controller object</summary>
        Pxi1RemoteControllerObject = 0x0400,

        /// <summary>Represents a PXI Express remote controller object</summary>
        PxieRemoteControllerObject = 0x0800,

        /// <summary>Represents a PXI upstream bridge object</summary>
        PxiUpstreamBridge = 0x010000,

        /// <summary>Represents a non-PXI upstream bridge object</summary>
        NonPxiUpstreamBridge = 0x020000,

        /// <summary>Represents a PXIe System Controller object</summary>
        SystemController = 0x040000,

        /// <summary>Represents a PXI peripheral object</summary>
        PxiPeripheral = 0x080000,

        /// <summary>Represents a network-enabled (N-1) Chassis Management Controller object.</summary>
        NetworkEnabledCmc = 0x100000,

        /// <summary>Represents a built-in GPIB port on a PXI controller</summary>
        GPIBPortObject = 0x200000,

        /// <summary>Represents an internal chassis system-to-system link remote end</summary>
        InternalChassisRem = 0x400000,

        /// <summary>Represents an internal chassis system-to-system link adapter ark</summary>
        InternalChassisArk = 0x800000,

        /// <summary>Represents an high density cable route object</summary>
        HdCable = 0x1000000
    }

    /// <summary>
    /// The actions as an argument to calibration
    /// ni6683_cal_ext takes to external OCXO
    /// </summary>
    public enum CalExtAction: uint
    {
        /// <summary>
        /// Cancel calibration process and restore
        /// </summary>
        Cancel = 0,
        /// <summary>
        /// Start the oscillator
        /// </summary>
        OcxoStart = 1,
        /// <summary>
        /// Commit the calibration
        /// </summary>
        Commit = 2,
    };

    /// <summary>
    /// The source of chassis backplane PXI_CLK10
    /// </summary>
    public enum ClockSource : int
    {
        /// <summary>Unknown or unsupported PXI_Clk10 source.</summary>
        Unknown = -1,

        /// <summary>The PXI_CLK10 source is provided internally by the chassis.</summary>
        Internal = 0,

        /// <summary>External PXI_CLK10 source from External BNC connector.</summary>
        ExternalBuiltInConnector = 1,

        /// <summary>External PXI_CLK10 source from 10MHz Timing Module.</summary>
        ExternalTimingModule = 2,

        /// <summary>External PXI_CLK10 source from Trig_10MHz_Port.</summary>
        ExternalTrig10MHzPort0 = 3
    };

    /// <summary>
    /// The source of chassis backplane PXI_CLK10_Out
    /// </summary>
    public enum ClockExternalOutputSource : int
    {
        /// <summary>Unknown or unqueried.</summary>
        Unknown = -1,

        /// <summary>The clock output source is driven from the clock backplane.</summary>
        Backplane = 0,

        /// <summary>The clock output source is driven from the internal high quality
        /// oscillator, regardless of what the backplane clock source is.</summary>
        InternalHighQuality = 1,
    };

    /// <summary>
    /// Link between a switch and system slot
    /// </summary>
    public enum SystemSlotLinkConfig : int
    {
        /// <summary>The state of the link is unknown or not determined.</summary>
        Unknown = -1,

        /// <summary>The link is configured to use only 2 upstream lanes.</summary>
        Link2 = 2,

        /// <summary>The link is configured to use up to 4 upstream lanes.</summary>
        Link4 = 4
    };

    /// <summary>
    /// Represents a PCIe switch EEPROM validation mode.
    /// </summary>
    public enum PcieSwitchEepromValidationMode : uint
    {
        /// <summary>Validate the EEPROM against expected board ID and serial number</summary>
        Validate = 0,
        /// <summary>Do not validate the EEPROM</summary>
        NoValidate = 1
    }

    /// <summary>
    /// Represents a PXIe peripheral module slot type
    /// </summary>
    public enum PeripheralSlotType : int
    {
        /// <summary>Unknown</summary>
        Unknown = -1,

        /// <summary>Type 1 Standard (Recommended)</summary>
        Type1 = 0,

        /// <summary>Type 2 High</summary>
        Type2 = 1,

        /// <summary>Legacy PXI (6 lane, 33 MHz Backplanes)</summary>
        Legacy = 2,

        /// <summary>PXI Express Hybrid</summary>
        Hybrid = 3,

        /// <summary>Timing</summary>
        Timing = 4
    }

    /// <summary>
    /// Performance profile list supported by a given system
    /// </summary>
    public enum PerformanceProfileList : uint
    {
        /// <summary>Value for unknown performance list profiles.</summary>
        Unknown = 0,

        /// <summary>Standard performance profile.</summary>
        Standard = 16,

        /// <summary>Extreme performance profile.</summary>
        Extreme = 32,

        /// <summary>Unconstrained performance profile</summary>
        Unconstrained = 48,

        /// <summary>Disabled performance profile.</summary>
        Disabled = 64
    }

    /// <summary>
    /// Performance profile method
    /// </summary>
    [Flags]
    public enum Method : uint
    {
        /// <summary>Automatic</summary>
        Automatic = 1,

        /// <summary>User Specified</summary>
        UserSpecified = 2,
    }

    /// <summary>
    /// Source of the performance profile
    /// </summary>
    public enum CoolingProfileSource : int
    {
        /// <summary>Unknown or not applicable source.</summary>
        Unknown = -1,

        /// <summary>User-specified cooling profile source.</summary>
        UserSpecified = 1,

        /// <summary>Module-requested source.</summary>
        ModuleRequested = 2,

        /// <summary>User-override of module request source.</summary>
        UserOverrideOfModuleRequest = 3
    }

    /// <summary>
    /// PXI trigger states
    /// </summary>
    public enum HighDensityTrigPortState : uint
    {
        /// <summary>The port is disconnected and does not have an attached cable or device.</summary>
        Disconnected = 0,

        /// <summary>The port is connected to a known device.</summary>
        ConnectedDeviceKnown = 1,

        /// <summary>The port is connected, but the remote device is unknown.</summary>
        ConnectedDeviceUnknown = 2,

        /// <summary>The port is looped back to itself.</summary>
        Loopback = 3
    }

    /// <summary>
    /// Modules Cooling State
    /// </summary>
    public enum ModuleCoolingState : uint
    {
        /// <summary>Module temperature is safe for normal operation.</summary>
        NormalOperation = 1,

        /// <summary>The module is malfunctioning due to the high ambient temperature.</summary>
        ReducedFunctionalityWithChassis = 2,

        /// <summary>Reduced functionality due to user (DIP switch) override</summary>
        ReducedFunctionalityUserOverride = 3,

        /// <summary>The module is not functioning due to the high ambient temperature.</summary>
        NonFunctionalWithChassis = 4,

        /// <summary>Module is non-functional because user requested insufficient cooling.</summary>
        NonFunctionalUserOverride = 5,

        /// <summary>Module is non-functional because not supported by chassis.</summary>
        UnsupportedChassis = 6
    }

    /// <summary>
    /// Supported PXIe clock sources for ClockSource
    /// </summary>
    public enum InternalOscillator : int
    {
        /// <summary>Unsupported.</summary>
        Unsupported = -1,

        /// <summary>Voltage-Controlled Crystal Oscillator (VCXO)</summary>
        VCXO = 0,

        /// <summary>Oven-Controlled Crystal Oscillator (OCXO)</summary>
        OCXO = 1
    }

    /// <summary>
    /// Chassis power supply state
    /// </summary>
    public enum PowerSupplyState : uint
    {
        /// <summary>Not Present</summary>
        NotPresent = 0,

        /// <summary>On</summary>
        On = 1,

        /// <summary>
        /// Generic fault state. It sits beside NotPresent (0) and On (1) in the low range. This
        /// enum has no Flags attribute, so each state is a single value, and values must not be
        /// combined or tested bit by bit.
        /// </summary>
        Faulted = 2,

        /// <summary>
        /// Specific fault codes start at 16 and run contiguously through Fault_Fan at 28. They
        /// cover output voltage, output current, input voltage, temperature and fan faults.
        /// </summary>
        Fault_OutputVoltageOvervoltage12V = 16,

        Fault_OutputVoltageUndervoltage12V = 17,

        Fault_OutputVoltageOvervoltage5VAux = 18,

        Fault_OutputVoltageUndervoltage5VAux = 19,

        /// <summary>
        /// The output current faults have one entry per rail, 12V and 5VAux. There is no
        /// current-sharing fault, although a current-sharing alert exists.
        /// </summary>
        Fault_OutputCurrentOvercurrent12V = 20,

        Fault_OutputCurrentOvercurrent5VAux = 21,

        /// <summary>
        /// The input voltage faults have no rail suffix, unlike the output voltage and current
        /// faults above.
        /// </summary>
        Fault_InputVoltageOvervoltage = 22,

        Fault_InputVoltageUndervoltage = 23,

        /// <summary>
        /// The temperature faults come in lower and upper pairs for ambient and internal sensors,
        /// at 24 through 27.
        /// </summary>
        Fault_LowerAmbientTemperature = 24,

        Fault_UpperAmbientTemperature = 25,

        Fault_LowerInternalTemperature = 26,

        Fault_UpperInternalTemperature = 27,

        /// <summary>
        /// Fault_Fan (28) is the last fault code. Values 29 through 47 are not named here.
        /// </summary>
        Fault_Fan = 28,

        /// <summary>
        /// Alert codes start at 48 and run contiguously through Alert_Fan at 61. An alert is never
        /// simply its fault plus a fixed offset. For the first six entries the gap is 32 (16 to 48,
        /// 21 to 53). The extra Alert_OutputCurrentSharing12VAlert at 54 shifts every later alert
        /// by one more, so the gap becomes 33 (22 to 55, 28 to 61). Map fault and alert states by
        /// name, not by arithmetic.
        /// </summary>
        Alert_OutputVoltageOvervoltage12V = 48,

        Alert_OutputVoltageUndervoltage12V = 49,

        Alert_OutputVoltageOvervoltage5VAux = 50,

        Alert_OutputVoltageUndervoltage5VAux = 51,

        Alert_OutputCurrentOvercurrent12V = 52,

        Alert_OutputCurrentOvercurrent5VAux = 53,

        /// <summary>
        /// This alert has no matching fault state. Inserting it here is what moves the later alerts
        /// to a gap of 33 from their faults.
        /// </summary>
        Alert_OutputCurrentSharing12VAlert = 54,

        /// <summary>
        /// From here on, each alert is its fault counterpart plus 33. For example,
        /// Fault_InputVoltageOvervoltage 22 maps to 55.
        /// </summary>
        Alert_InputVoltageOvervoltage = 55,

        Alert_InputVoltageUndervoltage = 56,

        Alert_LowerAmbientTemperature = 57,

        Alert_UpperAmbientTemperature = 58,

        Alert_LowerInternalTemperature = 59,

        Alert_UpperInternalTemperature = 60,

        /// <summary>
        /// Alert_Fan (61) is the last alert code. A range check for alerts runs from 48 through 61,
        /// and for faults from 16 through 28.
        /// </summary>
        Alert_Fan = 61
    }

    /// <summary>
    /// An internal enum for a Controller type
    /// </summary>
    internal enum PxiSystemControllerType
    {
        /// <summary>Unknown</summary>
        Unknown,

        /// <summary>Windows controller</summary>
        Windows,

        /// <summary>Real-time controller</summary>
        RealTime
    }

    /// <summary>
    /// Boolean value for the special system green chassis LED
    /// </summary>
    /// <remarks>Flags for bit patterns</remarks>
    [Flags]
    public enum ChassisLedBlinkPattern : uint
    {
        /// <summary>Let the PXI chassis/NI-SYSAPI control the special status LED. LED shows what the PXI chassis/NI-SYSAPI specification indicates when using this option.</summary>
        Chassis_Controlled = 1,

        /// <summary>One bink pattern</summary>
        One_Blink = 2,

        /// <summary>Three blink pattern</summary>
        Three_Blink_Blink_Blink = 4,

        /// <summary>Three blink pattern</summary>
        Three_Blink_Blink_Steady = 8,

        /// <summary>Three blink pattern</summary>
        Three_Blink_Steady_Blink = 16,

        /// <summary>Three blink pattern</summary>
        Three_Blink_Steady_Steady = 32,

        /// <summary>Three blink pattern</summary>
        Three_Steady_Blink_Blink = 64,

        /// <summary>Three blink pattern</summary>
        Three_Steady_Blink_Steady = 128,

        /// <summary>Three blink pattern</summary>
        Three_Steady_Steady_Blink = 256,
    }

    /// <summary>
    /// PXIe slot hiding mode
    /// </summary>
    public enum PxieSlotHidingMode : uint
    {
        /// <summary>Display all PXIe slots in the chassis back plane profile; do not hide any PXIe slots.</summary>
        Disabled = 0,      

        /// <summary>Hide unused PXIe slots in the backplane profile; this mode does not affect system cooling behavior.</summary>
        HideUnusedPxieSlots = 1
    }

    /// <summary>
    /// Bit flags of the type of software/firmware triger line information.
    /// </summary>
    [Flags]
    public enum TriggerLineInfo : uint
    {
        /// <summary>
        /// Zero means no bits are set: the line is neither reserved nor routed, and has no type or
        /// route source. The route source is a 2-bit field, not three independent flags. SourceBus3
        /// (0x30000) equals SourceBus1 | SourceBus2, so HasFlag(SourceBus1) or HasFlag(SourceBus2)
        /// is also true for a bus 3 route. Read the source by masking with TriggerRouteSourceMask
        /// and comparing for equality. For example, 0x30102 &amp; 0xF0000 gives 0x30000, which is
        /// SourceBus3. State and type work the same way through TriggerLineStateMask (0x0F) and
        /// TriggerTypeMask (0x0F00). For example, DynamicRoutedSourceBus2 is 0x02 | 0x100 | 0x20000
        /// = 0x20102.
        /// </summary>
        None = 0,

        /// <summary>
        /// Indicate the trigger line is reserved.
        /// This flag is mutually exclusive with NORVOLIN_TLINE_INFO_ROUTED.
        /// </summary>
        Reserved = 0x01,

        /// <summary>
        /// Indicate the trigger line is routed.
        /// This flag is mutually exclusive with NORVOLIN_TLINE_INFO_RESERVED.
        /// </summary>
        Routed = 0x02,

        /// <summary>
        /// Indicate the trigger type is dynamic.
        /// This flag is mutually exclusive with NORVOLIN_TLINE_INFO_STATIC.
        /// </summary>
        Dynamic = 0x100,

        /// <summary>
        /// Indicate the trigger type is static.
        /// This flag is mutually exclusive with NORVOLIN_TLINE_INFO_DYNAMIC.
        /// </summary>
        Static = 0x200,

        /// <summary>
        /// Indiate the trigger route source is PXI Trigger Bus 1.
        /// This flag is mutually exclusive with
        /// NORVOLIN_TLINE_INFO_ROUTE_SOURCE_TRIGGER_BUS_2
        /// NORVOLIN_TLINE_INFO_ROUTE_SOURCE_TRIGGER_BUS_3
        /// </summary>
        SourceBus1 = 0x10000,

        /// <summary>
        /// Indiate the trigger route source is PXI Trigger Bus 2.
        /// This flag is mutually exclusive with
        /// NORVOLIN_TLINE_INFO_ROUTE_SOURCE_TRIGGER_BUS_1
        /// NORVOLIN_TLINE_INFO_ROUTE_SOURCE_TRIGGER_BUS_3
        /// </summary>
        SourceBus2 = 0x20000,

        /// <summary>
        /// Indiate the trigger route source is PXI Trigger Bus 3.
        /// This flag is mutually exclusive with
        /// NORVOLIN_TLINE_INFO_ROUTE_SOURCE_TRIGGER_BUS_1
        /// NORVOLIN_TLINE_INFO_ROUTE_SOURCE_TRIGGER_BUS_2
        /// </summary>
        SourceBus3 = 0x30000,

        #region Enf-of-flags masks and variants

        /// <summary>Reserved dynamic flags variant</summary>
        DynamicReserved = (Dynamic | Reserved),

        /// <summary>Reserved static flags variant</summary>
        StaticReserved = (Static | Reserved),

        /// <summary>Routed, trigger bus 1, dynamic trigger variant</summary>
        DynamicRoutedSourceBus1 = (Routed | Dynamic | SourceBus1),

        /// <summary>Routed, trigger bus 2, dynamic trigger variant</summary>
        DynamicRoutedSourceBus2 = (Routed | Dynamic | SourceBus2),

        /// <summary>Routed, trigger bus 3, dynamic trigger variant</summary>
        DynamicRoutedSourceBus3 = (Routed | Dynamic | SourceBus3),

        /// <summary>Routed, trigger bus 1, static trigger variant</summary>
        StaticRoutedSourceBus1 = (Routed | Static | SourceBus1),

        /// <summary>Routed, trigger bus 2, static trigger variant</summary>
        StaticRoutedSourceBus2 = (Routed | Static | SourceBus2),

        /// <summary>Routed,  trigger bus 3, static trigger variant</summary>
        StaticRoutedSourceBus3 = (Routed | Static | SourceBus3),

        /// <summary>Trigger line state mask</summary>
        TriggerLineStateMask = 0x0F,

        /// <summary>Trigger line type mask</summary>
        TriggerTypeMask = 0x0F00,

        /// <summary>Trigger line route source mask</summary>
        TriggerRouteSourceMask = 0xF0000,
        #endregion
    }
}
