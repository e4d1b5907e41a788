/*
 * Declares the option codes, small result records and unmanaged callback signatures used by code
 * in this namespace. Most enums carry large, non-sequential int codes, and a name keeps the same
 * code across enums (DC is 10050 in Coupling1, Coupling2 and ExcitationDCorAC), so casting one
 * enum to another through int keeps its meaning. Narrower variants such as Coupling2 or
 * DigitalWidthUnits3 hold a subset of a wider enum's codes. The delegates are Cdecl signatures for
 * functions that unmanaged code calls through function pointers.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Members are fixed codes, not positions: Up is 10128 and Down is 10124, so ordering or range
    /// checks on them mean nothing, and a cast from int accepts any number, named or not.
    /// </summary>
    internal enum CountDirection1 : int
    {

        Up = 10128,

        Down = 10124,

        ExternallyControlled = 10326
    }

    internal enum CounterFrequencyMethod : int
    {

        LowFrequencyOneCounter = 10105,

        HighFrequencyTwoCounter = 10157,

        LargeRangeTwoCounter = 10205,

        DynamicAveraging = 16065
    }

    /// <summary>
    /// Coupling2 keeps only AC and DC from this enum, so casting Coupling1.Ground (10066) to
    /// Coupling2 gives a value with no named member.
    /// </summary>
    internal enum Coupling1 : int
    {

        AC = 10045,

        DC = 10050,

        Ground = 10066
    }

    internal enum Coupling2 : int
    {

        AC = 10045,

        DC = 10050
    }

    /// <summary>
    /// Internal and External use the same codes (10200 and 10167) as in ExcitationSource.
    /// </summary>
    internal enum CurrentShuntResistorLocation1 : int
    {

        Internal = 10200,

        External = 10167
    }

    /// <summary>
    /// FromCustomScale is 10065 in every enum of this file that lists it, so a units value cast
    /// between these enums keeps that meaning.
    /// </summary>
    internal enum CurrentUnits1 : int
    {

        Amps = 10342,

        FromCustomScale = 10065,

        FromTeds = 12516
    }

    internal enum CurrentUnits2 : int
    {

        Amps = 10342,

        FromCustomScale = 10065
    }

    internal enum DataJustification1 : int
    {

        RightJustified = 10279,

        LeftJustified = 10209
    }

    internal enum DataTransferMechanism : int
    {

        Dma = 10054,

        Interrupts = 10204,

        ProgrammedIO = 10264,

        UsbBulk = 12590
    }

    internal enum DeassertCondition : int
    {

        OnboardMemoryMoreThanHalfFull = 10237,

        OnboardMemoryFull = 10236,

        OnboardMemoryCustomThreshold = 12577
    }

    /// <summary>
    /// Unlike the coded enums, this one runs 0 to 3, so default(DebugPrivilegeLevel) is None.
    /// </summary>
    internal enum DebugPrivilegeLevel : int
    {

        None = 0,

        Monitor = 1,

        RevocableControl = 2,

        IrrevocableControl = 3
    }

    internal enum DigitalDriveType : int
    {

        ActiveDrive = 12573,

        OpenCollector = 12574
    }

    internal enum DigitalLineState : int
    {

        High = 10192,

        Low = 10214,

        Tristate = 10310,

        NoChange = 10160
    }

    internal enum DigitalPatternCondition1 : int
    {

        PatternMatches = 10254,

        PatternDoesNotMatch = 10253
    }

    /// <summary>
    /// The four DigitalWidthUnits enums are subsets of one code set; Seconds is 10364 in each,
    /// Ticks 10304 and SampleClockPeriods 10286 wherever they appear.
    /// </summary>
    internal enum DigitalWidthUnits1 : int
    {

        SampleClockPeriods = 10286,

        Seconds = 10364,

        Ticks = 10304
    }

    internal enum DigitalWidthUnits2 : int
    {

        Seconds = 10364,

        Ticks = 10304
    }

    internal enum DigitalWidthUnits3 : int
    {

        Seconds = 10364
    }

    internal enum DigitalWidthUnits4 : int
    {

        Seconds = 10364,

        SampleClockPeriods = 10286
    }

    /// <summary>
    /// The flag groups reuse the same bits: ChannelIOTypeAI, PhysChanIOTypeAI and
    /// TerminalCategoryBasic are all 1. A combined value cannot tell the groups apart;
    /// ChannelIOTypeDI | ChannelIOTypeCI is 4 | 16 = 20, the same as PhysChanIOTypeDILine |
    /// PhysChanIOTypeDOLine, and ToString or HasFlag may report either set of names.
    /// </summary>
    [global::System.FlagsAttribute()]
    internal enum DisplayFilter : int
    {

        DisplayFilterNone = 0,

        ChannelIOTypeAI = 1,

        ChannelIOTypeAO = 2,

        ChannelIOTypeDI = 4,

        ChannelIOTypeDO = 8,

        ChannelIOTypeCI = 16,

        ChannelIOTypeCO = 32,

        ChannelIOTypeInvalid = 64,

        ChannelIOTypeNav = 128,

        ChannelIOTypePwr = 256,

        PhysChanIOTypeAI = 1,

        PhysChanIOTypeAO = 2,

        PhysChanIOTypeDILine = 4,

        PhysChanIOTypeDIPort = 8,

        PhysChanIOTypeDOLine = 16,

        PhysChanIOTypeDOPort = 32,

        PhysChanIOTypeCI = 64,

        PhysChanIOTypeCO = 128,

        PhysChanIOTypeSwitch = 256,

        PhysChanIOTypeNav = 512,

        PhysChanIOTypePwr = 1024,

        PhysChanCategoryExtCommon = 8192,

        PhysChanCategoryIntCommon = 16384,

        PhysChanCategoryIntBizarre = 32768,

        TerminalCategoryBasic = 1,

        TerminalCategoryAdvanced = 2,

        TerminalCategoryPrivate = 4,

        SwitchCategoryChan = 1,

        SwitchCategoryRelay = 2,

        SwitchCategoryTopology = 4
    }

    internal enum EddyCurrentProxProbeSensitivityUnits : int
    {

        MillivoltsPerMil = 14836,

        VoltsPerMil = 14837,

        MillivoltsPerMillimeter = 14838,

        VoltsPerMillimeter = 14839,

        MilliVoltsPerMicron = 14840
    }

    /// <summary>
    /// Edge and Edge1 have identical members and codes, so a cast between them keeps the meaning.
    /// </summary>
    internal enum Edge : int
    {

        Rising = 10280,

        Falling = 10171
    }

    internal enum Edge1 : int
    {

        Rising = 10280,

        Falling = 10171
    }

    internal enum EncoderType2 : int
    {

        X1 = 10090,

        X2 = 10091,

        X4 = 10092,

        TwoPulseCounting = 10313
    }

    internal enum EncoderZIndexPhase1 : int
    {

        AHighBHigh = 10040,

        AHighBLow = 10041,

        ALowBHigh = 10042,

        ALowBLow = 10043
    }

    /// <summary>
    /// Each member is its own bit, so AddStatic | AddDebug is 1 | 4 = 5. No member is 0, so
    /// default(ErrorFormatFlags) has no name.
    /// </summary>
    [global::System.FlagsAttribute()]
    internal enum ErrorFormatFlags : int
    {

        AddStatic = 1,

        AddDynamic = 2,

        AddDebug = 4
    }

    /// <summary>
    /// No member is 0, so default(EveryNSamplesEventType) is an unnamed value. The callback
    /// delegate below takes an int parameter of the same name, and converting it to this enum is a
    /// cast with no range check.
    /// </summary>
    internal enum EveryNSamplesEventType : int
    {

        AcquiredIntoBuffer = 1,

        TransferredFromBuffer = 2
    }

    internal enum ExcitationDCorAC : int
    {

        DC = 10050,

        AC = 10045
    }

    internal enum ExcitationIdleOutputBehavior : int
    {

        ZeroVoltsOrAmps = 12526,

        MaintainExistingValue = 12528
    }

    internal enum ExcitationSource : int
    {

        Internal = 10200,

        External = 10167,

        None = 10230
    }

    internal enum ExcitationVoltageOrCurrent : int
    {

        Voltage = 10322,

        Current = 10134
    }

    /// <summary>
    /// ExportActions2, 3 and 5 all use 10265 for Pulse and differ only in their second member.
    /// </summary>
    internal enum ExportActions2 : int
    {

        Pulse = 10265,

        Toggle = 10307
    }

    internal enum ExportActions3 : int
    {

        Pulse = 10265,

        Level = 10210
    }

    internal enum ExportActions5 : int
    {

        Interlocked = 12549,

        Pulse = 10265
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

        WatchdogExpiredEvent = 12512
    }

    /// <summary>
    /// FillMode is 0 or 1, so default(FillMode) is GroupByChannel.
    /// </summary>
    internal enum FillMode : int
    {

        GroupByChannel = 0,

        GroupByScanNumber = 1
    }

    internal enum FilterOption : int
    {

        ShowSelectedDeviceAttributes = 0,

        ShowAllDeviceAttributes = 1,

        ShowAllConfiguredDeviceAttributes = 2
    }

    /// <summary>
    /// Butterworth is 16076 here and in FilterResponse1; the other members of the two enums differ.
    /// </summary>
    internal enum FilterResponse : int
    {

        ConstantGroupDelay = 16075,

        Butterworth = 16076,

        Elliptical = 16077,

        HardwareDefined = 10191
    }

    internal enum FilterResponse1 : int
    {

        Comb = 16152,

        Bessel = 16153,

        Brickwall = 16155,

        Butterworth = 16076
    }

    internal enum FilterType2 : int
    {

        Lowpass = 16071,

        Highpass = 16072,

        Bandpass = 16073,

        Notch = 16074,

        Custom = 10137
    }

    internal enum ForceIEPESensorSensitivityUnits : int
    {

        MillivoltsPerNewton = 15891,

        MillivoltsPerPound = 15892
    }

    internal enum ForceUnits : int
    {

        Newtons = 15875,

        Pounds = 15876,

        KilogramForce = 15877,

        FromCustomScale = 10065
    }

    internal enum ForceUnits1 : int
    {

        Newtons = 15875,

        Pounds = 15876,

        FromCustomScale = 10065
    }

    internal enum FrequencyUnits : int
    {

        Hertz = 10373,

        FromCustomScale = 10065
    }

    internal enum FrequencyUnits2 : int
    {

        Hertz = 10373
    }

    internal enum FrequencyUnits3 : int
    {

        Hertz = 10373,

        Ticks = 10304,

        FromCustomScale = 10065
    }

    internal enum FuncGenType : int
    {

        Sine = 14751,

        Triangle = 14752,

        Square = 14753,

        Sawtooth = 14754
    }

    /// <summary>
    /// None is 10230, the same code ExcitationSource uses for None.
    /// </summary>
    internal enum GpsSignalType1 : int
    {

        IrigB = 10070,

        Pps = 10080,

        None = 10230
    }

    internal enum HandshakeStartCondition : int
    {

        Immediate = 10198,

        WaitForHandshakeTriggerAssert = 12550,

        WaitForHandshakeTriggerDeassert = 12551
    }

    /// <summary>
    /// Has no StructLayout attribute, but C# structs default to sequential layout, so Freq comes
    /// before DutyCycle in memory.
    /// </summary>
    internal struct CtrFreq
    {

        /// <summary>
        /// Specifies the measured frequency.
        /// </summary>
        public double Freq;

        /// <summary>
        /// Specifies the duty cycle.
        /// </summary>
        public double DutyCycle;
    }

    /// <summary>
    /// Ticks are uint, so each count runs from 0 to 4294967295, and adding two large counts wraps
    /// silently in an unchecked context.
    /// </summary>
    internal struct CtrTick
    {

        /// <summary>
        /// Specifies the high ticks.
        /// </summary>
        public uint HighTick;

        /// <summary>
        /// Specifies the low ticks.
        /// </summary>
        public uint LowTick;
    }

    internal struct CtrTime
    {

        /// <summary>
        /// Specifies the high time.
        /// </summary>
        public double HighTime;

        /// <summary>
        /// Specifies the low time.
        /// </summary>
        public double LowTime;
    }

    /// <summary>
    /// slope is a plain int rather than Edge, so an Edge value must be cast to store it. Field
    /// order fixes the memory layout, so reordering or retyping fields changes it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct EdgeConfiguration
    {

        /// <summary>
        /// Specifies whether you want to detect rising or falling edges.
        /// </summary>
        public int slope;

        /// <summary>
        /// Specifies the value at which you want to detect a change on the line.
        /// </summary>
        public double level;
    }

    internal enum IDPinStatus : int
    {

        MemoryNotPresent = 16205,

        MemoryPresent = 16206
    }

    /// <summary>
    /// An unmanaged function pointer does not keep its delegate alive, so managed code must hold a
    /// reference to the delegate for as long as native code may call it.
    /// </summary>
    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal delegate int DAQmxDoneEventCallbackPtr(System.IntPtr taskHandle, int status, System.IntPtr callbackData);

    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal delegate int DAQmxEveryNSamplesEventCallbackPtr(System.IntPtr taskHandle, int everyNsamplesEventType, uint nSamples, System.IntPtr callbackData);

    /// <summary>
    /// SizeParamIndex=4 is zero-based and points at valueSizeInBytes (channelIndex 0, attributeName
    /// 1, attributeType 2, value 3), so the marshaled value array gets that many bytes.
    /// </summary>
    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal delegate int DAQmxSetWfmAttrCallbackPtr(uint channelIndex, string attributeName, WfmAttrType attributeType, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=4)] byte[] value, uint valueSizeInBytes, IntPtr callbackData);

    [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal delegate int DAQmxSignalEventCallbackPtr(System.IntPtr taskHandle, int signalID, System.IntPtr callbackData);
}
