/*
 * Declares the enumerations, small structs, constants and Cdecl callback delegate types of the
 * DAQmx internal API. Most enums hold five-digit codes rather than counts, and the same code
 * recurs across many enums. It often keeps its member name, but not always, so reading an int
 * means casting it to the right enum. Numbered variants such as AngleUnits1 and AngleUnits2 list
 * different subsets of the same codes. The structs pair two values, and DaqTypeConversion reads
 * and writes the CVITime fields.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Each value equals its wire count, so (int)ACExcitWireMode.SixWire is 6. Every enum below
    /// declares int explicitly, so a member casts to a 32-bit int unchanged.
    /// </summary>
    internal enum ACExcitWireMode : int
    {
        FourWire = 4,
        FiveWire = 5,
        SixWire = 6,
    }

    /// <summary>
    /// default(ADCTimingMode) is 0, which names no member here, so an unset field reads as an
    /// undefined value rather than Automatic; the same holds for the other code-based enums.
    /// </summary>
    internal enum ADCTimingMode : int
    {
        Automatic = 16097,
        HighResolution = 10195,
        HighSpeed = 14712,
        Best50HzRejection = 14713,
        Best60HzRejection = 14714,
        Custom = 10137,
    }

    /// <summary>
    /// Values run from 0 to 2 as plain indexes, so default(ADE) is LabVIEW, unlike the code-based
    /// enums whose zero names nothing.
    /// </summary>
    internal enum ADE : int
    {
        LabVIEW = 0,
        Cvi = 1,
        MStudio = 2,
    }

    /// <summary>
    /// Pairs a double state with an output type held as a plain int, so any int is accepted and
    /// nothing here ties it to AOOutputChannelType or any other enum.
    /// </summary>
    internal struct AOExpirState
    {
        public double ExpirState;
        public int OutputType;
    }

    /// <summary>
    /// ZeroVolts 12526 and MaintainExistingValue 12528 reappear in ExcitationIdleOutputBehavior,
    /// where 12526 is named ZeroVoltsOrAmps. HighImpedance 12527 is also a member of
    /// AOPowerUpOutputBehavior.
    /// </summary>
    internal enum AOIdleOutputBehavior : int
    {
        ZeroVolts = 12526,
        HighImpedance = 12527,
        MaintainExistingValue = 12528,
    }

    internal enum AOOutputChannelType : int
    {
        Voltage = 10322,
        Current = 10134,
        FunctionGeneration = 14750,
    }

    /// <summary>
    /// Mixes the Voltage and Current codes of AOOutputChannelType with HighImpedance from
    /// AOIdleOutputBehavior, so the int 10134 cast to either this enum or AOOutputChannelType reads
    /// Current.
    /// </summary>
    internal enum AOPowerUpOutputBehavior : int
    {
        Voltage = 10322,
        Current = 10134,
        HighImpedance = 12527,
    }

    /// <summary>
    /// Same shape as AOExpirState: a double followed by a channel type kept as a plain int, with no
    /// enum check here.
    /// </summary>
    internal struct AOPowerUpState
    {
        public double State;
        public int ChannelType;
    }

    internal enum AccelChargeSensitivityUnits : int
    {
        PicoCoulombsPerG = 16099,
        PicoCoulombsPerMetersPerSecondSquared = 16100,
        PicoCoulombsPerInchesPerSecondSquared = 16101,
    }

    internal enum AccelSensitivityUnits1 : int
    {
        MillivoltsPerG = 12509,
        VoltsPerG = 12510,
    }

    /// <summary>
    /// FromCustomScale is 10065 in every units enum that lists it, such as AngleUnits1, ChargeUnits
    /// and CurrentUnits1, so it keeps its name after a cast between them.
    /// </summary>
    internal enum AccelUnits2 : int
    {
        G = 10186,
        MetersPerSecondSquared = 12470,
        InchesPerSecondSquared = 12471,
        FromCustomScale = 10065,
    }

    /// <summary>
    /// ContinuousSamples 10123 is lower than FiniteSamples 10178; the codes follow no order by
    /// meaning, so comparing members with &lt; or &gt; says nothing about the settings.
    /// </summary>
    internal enum AcquisitionType : int
    {
        FiniteSamples = 10178,
        ContinuousSamples = 10123,
        HardwareTimedSinglePoint = 12522,
    }

    /// <summary>
    /// 0 is Commit, so default(Action) is Commit; EndCalAction repeats the same two values.
    /// </summary>
    internal enum Action : int
    {
        Commit = 0,
        Cancel = 1,
    }

    internal enum ActiveLevel : int
    {
        AboveLevel = 10093,
        BelowLevel = 10107,
    }

    internal enum AngleUnits1 : int
    {
        Degrees = 10146,
        Radians = 10273,
        FromCustomScale = 10065,
    }

    /// <summary>
    /// Adds Ticks 10304 to the members of AngleUnits1. The same code is Ticks in
    /// DigitalWidthUnits1, DigitalWidthUnits2 and FrequencyUnits3.
    /// </summary>
    internal enum AngleUnits2 : int
    {
        Degrees = 10146,
        Radians = 10273,
        Ticks = 10304,
        FromCustomScale = 10065,
    }

    internal enum AngularVelocityUnits : int
    {
        RPM = 16080,
        RadiansPerSecond = 16081,
        DegreesPerSecond = 16082,
        FromCustomScale = 10065,
    }

    internal enum AutoZeroType1 : int
    {
        None = 10230,
        Once = 10244,
        EverySample = 10164,
    }

    internal enum BreakMode : int
    {
        NoAction = 10227,
        BreakBeforeMake = 10110,
    }

    /// <summary>
    /// The BridgeConfiguration variants differ only in which of FullBridge, HalfBridge,
    /// QuarterBridge and NoBridge they list. The shared codes match, so 10270 is QuarterBridge in
    /// both BridgeConfiguration0 and BridgeConfiguration1.
    /// </summary>
    internal enum BridgeConfiguration : int
    {
        FullBridge = 10182,
        HalfBridge = 10187,
        NoBridge = 10228,
    }

    internal enum BridgeConfiguration0 : int
    {
        FullBridge = 10182,
        HalfBridge = 10187,
        QuarterBridge = 10270,
    }

    internal enum BridgeConfiguration1 : int
    {
        FullBridge = 10182,
        HalfBridge = 10187,
        QuarterBridge = 10270,
        NoBridge = 10228,
    }

    internal enum BridgeConfiguration2 : int
    {
        FullBridge = 10182,
        HalfBridge = 10187,
        /// <summary>
        /// These two quarter-bridge members have their own codes, 16163 and 16164, not 10270.
        /// Casting BridgeConfiguration1.QuarterBridge to this enum therefore gives an undefined
        /// value.
        /// </summary>
        QuarterBridge350OhmCompletionResistor = 16163,
        QuarterBridge120OhmCompletionResistor = 16164,
    }

    internal enum BridgeElectricalUnits : int
    {
        VoltsPerVolt = 15896,
        MillivoltsPerVolt = 15897,
    }

    internal enum BridgePhysicalUnits : int
    {
        Newtons = 15875,
        Pounds = 15876,
        KilogramForce = 15877,
        Pascals = 10081,
        PoundsPerSquareInch = 15879,
        Bar = 15880,
        NewtonMeters = 15881,
        InchOunces = 15882,
        InchPounds = 15883,
        FootPounds = 15884,
    }

    /// <summary>
    /// Here 10200 and 10167 are BuiltIn and UserProvided. The same ints are Internal and External
    /// in ExcitationSource and CurrentShuntResistorLocation1, and 10200 is BuiltIn again in
    /// CJCSource1, so the name depends on the enum an int is cast to.
    /// </summary>
    internal enum BridgeShuntCalSource : int
    {
        BuiltIn = 10200,
        UserProvided = 10167,
    }

    internal enum BridgeUnits : int
    {
        VoltsPerVolt = 15896,
        MillivoltsPerVolt = 15897,
        FromCustomScale = 10065,
        FromTeds = 12516,
    }

    internal enum BridgeUnits0 : int
    {
        VoltsPerVolt = 15896,
        /// <summary>
        /// Lowercase mVoltsPerVolt holds 15897, the code named MillivoltsPerVolt in BridgeUnits and
        /// BridgeElectricalUnits, so mapping members by name rather than by value treats them as
        /// different.
        /// </summary>
        mVoltsPerVolt = 15897,
        FromCustomScale = 10065,
    }

    internal enum BusType : int
    {
        Pci = 12582,

        Pcie = 13612,

        Pxi = 12583,

        Pxie = 14706,

        Scxi = 12584,

        Scc = 14707,

        PCCard = 12585,

        Usb = 12586,

        CompactDaq = 14637,

        CompactRio = 16143,

        Tcpip = 14828,

        /// <summary>
        /// Unknown is the code 12588, not zero, so default(BusType) does not read as Unknown.
        /// </summary>
        Unknown = 12588,

        SwitchBlock = 15870,

    }

    internal enum CIMeasurementType : int
    {
        CountEdges = 10125,
        Frequency = 10179,
        Period = 10256,
        PulseWidth = 10359,
        SemiPeriod = 10289,
        PulseFrequency = 15864,
        PulseTime = 15865,
        PulseTicks = 15866,
        DutyCycle = 16070,
        AngularEncoder = 10360,
        LinearEncoder = 10361,
        VelocityAngularEncoder = 16078,
        VelocityLinearEncoder = 16079,
        TwoEdgeSeparation = 10267,
        GpsTimestamp = 10362,
        Timestamp = 15986,
    }

    internal enum CJCSource1 : int
    {
        BuiltIn = 10200,
        ConstantValue = 10116,
        Channel = 10113,
    }

    /// <summary>
    /// PulseTime, PulseFrequency and PulseTicks here are 10269, 10119 and 10268. CIMeasurementType
    /// uses the same names for 15865, 15864 and 15866, so a cast between the two enums does not
    /// keep these names.
    /// </summary>
    internal enum COOutputType : int
    {
        PulseTime = 10269,
        PulseFrequency = 10119,
        PulseTicks = 10268,
    }

    /// <summary>
    /// Holds a timestamp as DaqTypeConversion reads it: msb is signed whole seconds from its fixed
    /// UTC epoch, so earlier times are negative. lsb is the fraction in units of 2^-64 second, so
    /// lsb = 2^63 adds 0.5 s. The default sequential layout keeps lsb first in memory.
    /// </summary>
    internal struct CVITime
    {
        public ulong lsb;
        public long msb;
    }

    /// <summary>
    /// Same two values as CalibrationTerminalConfig, where they are named Diff and PseudoDiff.
    /// </summary>
    internal enum CalTermCfg : int
    {
        Differential = 10106,
        Pseudodifferential = 12529,
    }

    internal enum CalibrationMode1 : int
    {
        Voltage = 10322,
        Bridge = 15908,
    }

    internal enum CalibrationMode2 : int
    {
        Voltage = 10322,
        Charge = 16105,
    }

    internal enum CalibrationMode3 : int
    {
        Voltage = 10322,
        Current = 10134,
        Bridge = 15908,
    }

    internal enum CalibrationMode4 : int
    {
        Voltage = 10322,
        Current = 10134,
        Resistance = 10278,
        RTD = 10301,
        Bridge = 15908,
    }

    internal enum CalibrationOutputChannelType : int
    {
        Voltage = 10322,
        Current = 10134,
    }

    internal enum CalibrationTerminalConfig : int
    {
        Diff = 10106,
        PseudoDiff = 12529,
    }

    /// <summary>
    /// Marked Flags with a single member, so 1 is the only named bit and 0 means no option is set.
    /// </summary>
    [System.Flags]
    internal enum Callback : int
    {
        SynchronousEventCallbacks = 1,
    }

    internal enum ChannelType : int
    {
        AI = 10100,
        AO = 10102,
        DI = 10151,
        DO = 10153,
        CI = 10131,
        CO = 10132,
        Nav = 15985,
    }

    internal enum ChargeUnits : int
    {
        Coulombs = 16102,
        PicoCoulombs = 16103,
        FromCustomScale = 10065,
    }

    /// <summary>
    /// CfgDefault, Default and Auto are all -1 as ints, and WaitInfinitely is -1.0 as a double. The
    /// same -1 thus stands for different things depending on the parameter that receives it.
    /// </summary>
    internal static class Constants
    {
        public const int CfgDefault = -1;
        public const int Default = -1;
        public const double WaitInfinitely = -1.0;
        public const int Auto = -1;
        /// <summary>
        /// Each topology string is the number from the constant's name, a slash, then the topology
        /// text. So SwitchTopology116016SPDT is "1160/16-SPDT", and the name is the string with the
        /// slash and hyphen dropped.
        /// </summary>
        public const string SwitchTopology1127Independent = "1127/Independent";
        public const string SwitchTopology1128Independent = "1128/Independent";
        public const string SwitchTopology1130Independent = "1130/Independent";
        public const string SwitchTopology116016SPDT = "1160/16-SPDT";
        public const string SwitchTopology11618SPDT = "1161/8-SPDT";
        public const string SwitchTopology116632SPDT = "1166/32-SPDT";
        public const string SwitchTopology116616DPDT = "1166/16-DPDT";
        public const string SwitchTopology1167Independent = "1167/Independent";
        public const string SwitchTopology1169100SPST = "1169/100-SPST";
        public const string SwitchTopology116950DPST = "1169/50-DPST";
        public const string SwitchTopology11928SPDT = "1192/8-SPDT";
        public const string SwitchTopology1193Independent = "1193/Independent";
        public const string SwitchTopology2510Independent = "2510/Independent";
        public const string SwitchTopology2512Independent = "2512/Independent";
        public const string SwitchTopology2514Independent = "2514/Independent";
        public const string SwitchTopology2515Independent = "2515/Independent";
        public const string SwitchTopology252080SPST = "2520/80-SPST";
        public const string SwitchTopology252140DPST = "2521/40-DPST";
        public const string SwitchTopology252253SPDT = "2522/53-SPDT";
        public const string SwitchTopology252326DPDT = "2523/26-DPDT";
        public const string SwitchTopology2527Independent = "2527/Independent";
        public const string SwitchTopology2530Independent = "2530/Independent";
        public const string SwitchTopology25484SPDT = "2548/4-SPDT";
        public const string SwitchTopology25584SPDT = "2558/4-SPDT";
        public const string SwitchTopology256416SPST = "2564/16-SPST";
        public const string SwitchTopology25648DPST = "2564/8-DPST";
        public const string SwitchTopology256516SPST = "2565/16-SPST";
        public const string SwitchTopology256616SPDT = "2566/16-SPDT";
        public const string SwitchTopology25668DPDT = "2566/8-DPDT";
        public const string SwitchTopology2567Independent = "2567/Independent";
        public const string SwitchTopology256831SPST = "2568/31-SPST";
        public const string SwitchTopology256815DPST = "2568/15-DPST";
        public const string SwitchTopology2569100SPST = "2569/100-SPST";
        public const string SwitchTopology256950DPST = "2569/50-DPST";
        public const string SwitchTopology257040SPDT = "2570/40-SPDT";
        public const string SwitchTopology257020DPDT = "2570/20-DPDT";
        public const string SwitchTopology257166SPDT = "2571/66-SPDT";
        public const string SwitchTopology2576Independent = "2576/Independent";
        public const string SwitchTopology2584Independent = "2584/Independent";
        public const string SwitchTopology258610SPST = "2586/10-SPST";
        public const string SwitchTopology25865DPST = "2586/5-DPST";
        public const string SwitchTopology2593Independent = "2593/Independent";
        public const string SwitchTopology25992SPDT = "2599/2-SPDT";
        public const string SwitchTopology2720Independent = "2720/Independent";
        public const string SwitchTopology2722Independent = "2722/Independent";
        public const string SwitchTopology2725Independent = "2725/Independent";
        public const string SwitchTopology2727Independent = "2727/Independent";
        public const string SwitchTopology2790Independent = "2790/Independent";
        public const string SwitchTopology27992SPDT = "2799/2-SPDT";
    }

    internal enum ConstrainedGenMode : int
    {
        Unconstrained = 14708,
        FixedHighFrequency = 14709,
        FixedLowFrequency = 14710,
        Fixed50PercentDutyCycle = 14711,
    }

    internal enum CountDirection1 : int
    {
        Up = 10128,
        Down = 10124,
        ExternallyControlled = 10326,
    }

    internal enum CounterFrequencyMethod : int
    {
        LowFrequencyOneCounter = 10105,
        HighFrequencyTwoCounter = 10157,
        LargeRangeTwoCounter = 10205,
        DynamicAveraging = 16065,
    }

    internal enum Coupling1 : int
    {
        AC = 10045,
        DC = 10050,
        Ground = 10066,
    }

    internal enum Coupling2 : int
    {
        AC = 10045,
        DC = 10050,
    }

    /// <summary>
    /// Unlike the code-based enums, these members are single bits and can be ORed: AC | DC is 3,
    /// and AC | Ground | NoiseReject is 37. In Coupling1 and Coupling2, AC is the code 10045, not
    /// 1.
    /// </summary>
    [System.Flags]
    internal enum CouplingTypes : int
    {
        AC = 1,
        DC = 2,
        Ground = 4,
        HFReject = 8,
        LFReject = 16,
        NoiseReject = 32,
    }

    /// <summary>
    /// CtrFreq, CtrTick and CtrTime each pair two doubles, so CtrTick stores its tick counts as
    /// doubles too.
    /// </summary>
    internal struct CtrFreq
    {
        public double Freq;
        public double DutyCycle;
    }

    internal struct CtrTick
    {
        public double HighTick;
        public double LowTick;
    }

    internal struct CtrTime
    {
        public double HighTime;
        public double LowTime;
    }

    internal enum CurrentShuntResistorLocation1 : int
    {
        Internal = 10200,
        External = 10167,
    }

    /// <summary>
    /// Adds Default = -1, matching Constants.Default, to the members of
    /// CurrentShuntResistorLocation1. That enum has no -1 member, so casting this value to it
    /// yields an undefined value.
    /// </summary>
    internal enum CurrentShuntResistorLocation1WithDefault : int
    {
        Default = -1,
        Internal = 10200,
        External = 10167,
    }

    internal enum CurrentUnits1 : int
    {
        Amps = 10342,
        FromCustomScale = 10065,
        FromTeds = 12516,
    }

    internal enum CurrentUnits2 : int
    {
        Amps = 10342,
        FromCustomScale = 10065,
    }

    /// <summary>
    /// UnmanagedFunctionPointer lets these delegates be marshaled to native code as Cdecl function
    /// pointers. The managed delegate must stay referenced while native code may call it, since the
    /// garbage collector does not track the pointer handed out.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int DAQmxDoneEventCallbackPtr(UIntPtr taskHandle, int status, IntPtr callbackData);

    /// <summary>
    /// Same Cdecl pattern; the event type arrives as a raw int and nSamples as a uint, and
    /// EveryNsamplesEventType names the values 1 and 2.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int DAQmxEveryNSamplesEventCallbackPtr(UIntPtr taskHandle, int everyNsamplesEventType, uint nSamples, IntPtr callbackData);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int DAQmxSignalEventCallbackPtr(UIntPtr taskHandle, int signalID, IntPtr callbackData);

    internal enum DataJustification1 : int
    {
        RightJustified = 10279,
        LeftJustified = 10209,
    }

    internal enum DataTransferMechanism : int
    {
        Dma = 10054,
        Interrupts = 10204,
        ProgrammedIO = 10264,
        UsbBulk = 12590,
    }

    internal enum DeassertCondition : int
    {
        OnboardMemoryMoreThanHalfFull = 10237,
        OnboardMemoryFull = 10236,
        OnboardMemoryCustomThreshold = 12577,
    }

    internal enum DigitalDriveType : int
    {
        ActiveDrive = 12573,
        OpenCollector = 12574,
    }

    internal enum DigitalLineState : int
    {
        High = 10192,
        Low = 10214,
        Tristate = 10310,
        NoChange = 10160,
    }

    internal enum DigitalPatternCondition1 : int
    {
        PatternMatches = 10254,
        PatternDoesNotMatch = 10253,
    }

    internal enum DigitalWidthUnits1 : int
    {
        SampleClockPeriods = 10286,
        Seconds = 10364,
        Ticks = 10304,
    }

    internal enum DigitalWidthUnits2 : int
    {
        Seconds = 10364,
        Ticks = 10304,
    }

    internal enum DigitalWidthUnits3 : int
    {
        Seconds = 10364,
    }

    internal enum DigitalWidthUnits4 : int
    {
        Seconds = 10364,
        SampleClockPeriods = 10286,
    }

    internal enum EddyCurrentProxProbeSensitivityUnits : int
    {
        MillivoltsPerMil = 14836,
        VoltsPerMil = 14837,
        MillivoltsPerMillimeter = 14838,
        VoltsPerMillimeter = 14839,
        MilliVoltsPerMicron = 14840,
    }

    internal enum Edge : int
    {
        Rising = 10280,
        Falling = 10171,
    }

    /// <summary>
    /// Edge1 repeats Edge member for member, so a cast between them keeps Rising 10280 and Falling
    /// 10171.
    /// </summary>
    internal enum Edge1 : int
    {
        Rising = 10280,
        Falling = 10171,
    }

    internal enum EncoderType2 : int
    {
        X1 = 10090,
        X2 = 10091,
        X4 = 10092,
        TwoPulseCounting = 10313,
    }

    internal enum EncoderZIndexPhase1 : int
    {
        AHighBHigh = 10040,
        AHighBLow = 10041,
        ALowBHigh = 10042,
        ALowBLow = 10043,
    }

    internal enum EndCalAction : int
    {
        Commit = 0,
        Cancel = 1,
    }

    /// <summary>
    /// Uses 1 and 2 rather than five-digit codes, so 0 names no member.
    /// </summary>
    internal enum EveryNsamplesEventType : int
    {
        AcquiredIntoBuffer = 1,
        TransferredFromBuffer = 2,
    }

    /// <summary>
    /// DC 10050 and AC 10045 are the same ints as in Coupling1 and Coupling2.
    /// </summary>
    internal enum ExcitationDCorAC : int
    {
        DC = 10050,
        AC = 10045,
    }

    internal enum ExcitationIdleOutputBehavior : int
    {
        ZeroVoltsOrAmps = 12526,
        MaintainExistingValue = 12528,
    }

    internal enum ExcitationSource : int
    {
        Internal = 10200,
        External = 10167,
        None = 10230,
    }

    internal enum ExcitationSource1 : int
    {
        Internal = 10200,
        External = 10167,
    }

    /// <summary>
    /// Voltage 10322 and Current 10134 match AOOutputChannelType and CalibrationOutputChannelType.
    /// </summary>
    internal enum ExcitationVoltageOrCurrent : int
    {
        Voltage = 10322,
        Current = 10134,
    }

    internal enum ExportActions2 : int
    {
        Pulse = 10265,
        Toggle = 10307,
    }

    internal enum ExportActions3 : int
    {
        Pulse = 10265,
        Level = 10210,
    }

    internal enum ExportActions5 : int
    {
        Interlocked = 12549,
        Pulse = 10265,
    }

    internal enum ExportSignal : int
    {
        AIConvertClock = 12484,
        ReferenceClock10MHz = 12536,
        Timebase20MHz = 12486,
        SampleClock = 12487,
        AdvanceTrigger = 12488,
        ReferenceTrigger = 12490,
        StartTrigger = 12491,
        AdvanceCompleteEvent = 12492,
        AIHoldCompleteEvent = 12493,
        CounterOutputEvent = 12494,
        ChangeDetectionEvent = 12511,
        WatchdogExpiredEvent = 12512,
    }

    /// <summary>
    /// Values are the indexes 0 and 1, so default(FillMode) is GroupByChannel.
    /// </summary>
    internal enum FillMode : int
    {
        GroupByChannel = 0,
        GroupByScanNumber = 1,
    }

    internal enum FilterResponse : int
    {
        ConstantGroupDelay = 16075,
        Butterworth = 16076,
        Elliptical = 16077,
        HardwareDefined = 10191,
    }

    internal enum FilterResponse1 : int
    {
        Comb = 16152,
        Bessel = 16153,
        Brickwall = 16155,
        /// <summary>
        /// Butterworth is 16076 both here and in FilterResponse, so it survives a cast between the
        /// two; no other member of either enum does.
        /// </summary>
        Butterworth = 16076,
    }

    internal enum FilterType2 : int
    {
        Lowpass = 16071,
        Highpass = 16072,
        Bandpass = 16073,
        Notch = 16074,
        /// <summary>
        /// Custom 10137 is the same int as ADCTimingMode.Custom.
        /// </summary>
        Custom = 10137,
    }

    internal enum ForceIEPESensorSensitivityUnits : int
    {
        MillivoltsPerNewton = 15891,
        MillivoltsPerPound = 15892,
    }

    internal enum ForceUnits : int
    {
        Newtons = 15875,
        Pounds = 15876,
        KilogramForce = 15877,
        FromCustomScale = 10065,
    }

    internal enum ForceUnits0 : int
    {
        Newtons = 15875,
        Pounds = 15876,
        KilogramForce = 15877,
    }

    internal enum ForceUnits1 : int
    {
        Newtons = 15875,
        Pounds = 15876,
        FromCustomScale = 10065,
    }

    internal enum FrequencyUnits : int
    {
        Hertz = 10373,
        FromCustomScale = 10065,
    }

    /// <summary>
    /// Hertz 10373 matches FrequencyUnits and FrequencyUnits3; this variant lists nothing else.
    /// </summary>
    internal enum FrequencyUnits2 : int
    {
        Hertz = 10373,
    }

    internal enum FrequencyUnits3 : int
    {
        Hertz = 10373,
        Ticks = 10304,
        FromCustomScale = 10065,
    }

    internal enum FuncGenType : int
    {
        Sine = 14751,
        Triangle = 14752,
        Square = 14753,
        Sawtooth = 14754,
    }

    internal enum GpsSignalType1 : int
    {
        /// <summary>
        /// None 10230 is the same int as AutoZeroType1.None and ExcitationSource.None.
        /// </summary>
        IrigB = 10070,
        Pps = 10080,
        None = 10230,
    }

    internal enum HandshakeStartCondition : int
    {
        Immediate = 10198,
        WaitForHandshakeTriggerAssert = 12550,
        WaitForHandshakeTriggerDeassert = 12551,
    }
}
