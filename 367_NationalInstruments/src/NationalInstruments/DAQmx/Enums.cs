// The public enums of the API. Where the code casts one to a driver enum of NationalInstruments.DAQmx.Api.Internal
// (or back), it has that enum's members and values; the others are written from their callers.
namespace NationalInstruments.DAQmx
{
    using System;

    /// <summary>
    /// Whether a memory-optimized read may replace the caller's buffer with a larger one
    /// (ToGrow) or must read at most as many samples as the buffer holds (DoNotReallocate).
    /// </summary>
    public enum ReallocationPolicy
    {
        /// <summary>
        /// DoNotReallocate is 0, so an unassigned field or default(ReallocationPolicy) means a read
        /// never swaps in a larger buffer.
        /// </summary>
        DoNotReallocate = 0,
        ToGrow = 1
    }

    /// <summary>
    /// The property set a filtered type descriptor lists (DaqFilteredTypeDescriptor.Filter).
    /// </summary>
    public enum PropertyFilterType
    {
        /// <summary>
        /// All is 0, the default of the type, so a filter that is never set reads as All.
        /// </summary>
        All = 0,
        ConfiguredDevices = 1,
        DevicesInTask = 2
    }

    /// <summary>
    /// Only one non-zero bit is named, so the only named values are None (0) and Volatile (1). Any
    /// other bit that is set shows up as a bare number in ToString.
    /// </summary>
    [Flags]
    public enum PropertyFilterFlags
    {
        None = 0,
        Volatile = 1
    }

    /// <summary>
    /// Physical channel types; the bits are those of Internal.PhysicalChannelFilters, which the
    /// value is cast to together with a PhysicalChannelAccess.
    /// </summary>
    [Flags]
    public enum PhysicalChannelTypes
    {
        /// <summary>
        /// None must stay 0. HasFlag(None) returns true for every value, so callers test bits with
        /// (value &amp; AI) != 0 rather than HasFlag on None.
        /// </summary>
        None = 0,
        AI = 1,
        AO = 2,
        DILine = 4,
        DIPort = 8,
        DOLine = 16,
        DOPort = 32,
        CI = 64,
        CO = 128,
        Switch = 256,
        /// <summary>
        /// All ORs the nine bits from 1 to 256, giving 511. The type bits stop at 256 and
        /// PhysicalChannelAccess starts at 8192, so OR-ing their integer values keeps both parts
        /// readable. For example, AI | IntCommon = 1 | 16384 = 16385.
        /// </summary>
        All = AI | AO | DILine | DIPort | DOLine | DOPort | CI | CO | Switch
    }

    /// <summary>
    /// Physical channel access; the bits are those of Internal.PhysicalChannelFilters.
    /// </summary>
    [Flags]
    public enum PhysicalChannelAccess
    {
        None = 0,
        ExtCommon = 8192,
        IntCommon = 16384,
        IntBizarre = 32768,
        /// <summary>
        /// All = 8192 | 16384 | 32768 = 57344. Because no access bit falls below 8192, masking with
        /// 57344 strips every PhysicalChannelTypes bit from a combined value.
        /// </summary>
        All = ExtCommon | IntCommon | IntBizarre
    }

    /// <summary>
    /// Terminal types; the bits are those of Internal.TerminalFilters.
    /// </summary>
    [Flags]
    public enum TerminalTypes
    {
        None = 0,
        Basic = 1,
        Advanced = 2,
        Private = 4,
        /// <summary>
        /// All = 1 | 2 | 4 = 7. With [Flags], ToString of 3 prints "Basic, Advanced", while
        /// ToString of 7 prints "All" because an exact named match is used first.
        /// </summary>
        All = Basic | Advanced | Private
    }

    /// <summary>
    /// The terminal configurations a physical channel supports, as the driver's bit field gives them.
    /// </summary>
    [Flags]
    public enum TerminalConfigurationTypes
    {
        /// <summary>
        /// No member is 0, so a channel that reports no configuration gives a value with no name,
        /// and ToString prints "0". A channel may report several at once, for example RSE | Diff =
        /// 5, so bits are tested with &amp; rather than compared with ==.
        /// </summary>
        RSE = 1,
        NRSE = 2,
        Diff = 4,
        PseudoDIFF = 8
    }

    /// <summary>
    /// Open shares 10437 with TdmsLoggingOperation.Open. The two are separate types, so only a cast
    /// through int would mix them.
    /// </summary>
    public enum SwitchRelayPosition
    {
        Open = 10437,
        Closed = 10438
    }

    /// <summary>
    /// Options of the Save methods; Module1.ToSaveOptionsFlags turns them into the driver's bits.
    /// </summary>
    [Flags]
    public enum SaveOptions
    {
        NoOptions = 0,
        /// <summary>
        /// Default is an alias of NoOptions. Both are 0, so comparing against either matches the
        /// same value, and GetName for 0 returns one of the two names.
        /// </summary>
        Default = NoOptions,
        /// <summary>
        /// The option bits combine, for example OverwriteExisting | AllowInteractiveDeletion = 1 |
        /// 4 = 5. HasFlag(Default) is true for every value because Default is 0.
        /// </summary>
        OverwriteExisting = 1,
        AllowInteractiveEditing = 2,
        AllowInteractiveDeletion = 4
    }

    /// <summary>
    /// What a waveform read sets beside the samples: the timing, the extended properties, both or neither.
    /// </summary>
    [Flags]
    public enum WaveformAttributeModes
    {
        None = 0,
        /// <summary>
        /// Timing | ExtendedProperties = 3 sets both bits, so each mode is tested with (mode &amp;
        /// Timing) != 0 rather than ==.
        /// </summary>
        Timing = 1,
        ExtendedProperties = 2
    }

    public enum PolynomialDirection
    {
        /// <summary>
        /// Forward is 0 and is the default, unlike the driver-code enums below.
        /// </summary>
        Forward = 0,
        Reverse = 1
    }

    /// <summary>
    /// From here on, most enums carry large driver codes rather than bit values. They are not
    /// combinable, and 0 is not a member of these enums, so default(T) for them names no member and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum SampleClockTimingResponseMode
    {
        SingleCycle = 14613,
        MultiCycle = 14614
    }

    public enum AIACExcitationWireMode
    {
        /// <summary>
        /// Each value equals the number in its name, from FourWire = 4 to SixWire = 6, so (int)mode
        /// gives that number directly.
        /// </summary>
        FourWire = 4,
        FiveWire = 5,
        SixWire = 6
    }

    public enum AIAccelerationUnits
    {
        G = 10186,
        MetersPerSecondSquared = 12470,
        InchesPerSecondSquared = 12471,
        /// <summary>
        /// FromCustomScale is 10065, the same code that AIPressureUnits.FromCustomScale carries.
        /// </summary>
        FromCustomScale = 10065
    }

    public enum AIAutoZeroMode
    {
        /// <summary>
        /// None is 10230, the same code None carries in AdvanceTriggerType, ArmStartTriggerType,
        /// HandshakeTriggerType, PauseTriggerType, ReferenceTriggerType, ShuntElementLocation,
        /// StartTriggerType, TriggerSynchronizationType and WatchdogExpirationTriggerType.
        /// </summary>
        None = 10230,
        Once = 10244,
        EverySample = 10164
    }

    public enum AIDataTransferMechanism
    {
        /// <summary>
        /// The AI, AO, CI, CO, DI and DO data transfer mechanism enums have the same four members
        /// with the same codes. Converting between them needs a cast, and the cast keeps the member
        /// because the codes match.
        /// </summary>
        Dma = 10054,
        Interrupts = 10204,
        ProgrammedIO = 10264,
        UsbBulk = 12590
    }

    public enum AIMeasurementType
    {
        /// <summary>
        /// Codes are neither contiguous nor in declared order (10322, 10350, 10323, …). A value
        /// must not be used as an array index or looped over as a range, and Enum.GetValues lists
        /// members sorted by value, not in declared order.
        /// </summary>
        Voltage = 10322,
        VoltageACRMS = 10350,
        VoltageCustomWithExcitation = 10323,
        Current = 10134,
        CurrentACRMS = 10351,
        CurrentCustomWithExcitation = 10136,
        FrequencyVoltage = 10181,
        PeriodVoltage = 10257,
        Resistance = 10278,
        Thermocouple = 10303,
        Thermistor = 10302,
        TemperatureBuiltInSensor = 10311,
        Rtd = 10301,
        Lvdt = 10352,
        Rvdt = 10353,
        EddyCurrentProximityProbe = 14835,
        Microphone = 10354,
        StrainGage = 10300,
        RosetteStrainGage = 15980,
        Accelerometer = 10355,
        AccelerationAccelerometerCurrentInput = 10356,
        AccelerationCharge = 16104,
        Acceleration4WireDCVoltage = 16106,
        VelocityIepeSensor = 15966,
        ForceIepeSensor = 15895,
        ForceBridge = 15899,
        Bridge = 15908,
        TorqueBridge = 15905,
        PressureBridge = 15902,
        DiodeTest = 10357,
        Teds = 12531,
        /// <summary>
        /// Charge (16105) is shared with CalibrationMode4480.Charge, and Bridge (15908) with
        /// CalibrationMode4339.Bridge.
        /// </summary>
        Charge = 16105
    }

    public enum AIPressureUnits
    {
        Pascals = 10081,
        PoundsPerSquareInch = 15879,
        Bar = 15880,
        FromCustomScale = 10065
    }

    public enum AISensorPowerType
    {
        /// <summary>
        /// DC 10050, AC 10045 and BipolarDC 16147 recur in PhysicalChannelAIPowerControlType and
        /// PhysicalChannelAISensorPowerType. DC and AC also recur in CalibrationCoupling9775.
        /// </summary>
        DC = 10050,
        AC = 10045,
        BipolarDC = 16147
    }

    public enum AIThermocoupleType
    {
        J = 10072,
        K = 10073,
        N = 10077,
        R = 10082,
        S = 10085,
        T = 10086,
        B = 10047,
        E = 10055
    }

    public enum AODataTransferMechanism
    {
        Dma = 10054,
        Interrupts = 10204,
        ProgrammedIO = 10264,
        UsbBulk = 12590
    }

    public enum AdvanceTriggerType
    {
        DigitalEdge = 10150,
        Software = 10292,
        None = 10230
    }

    public enum ArmStartTriggerType
    {
        DigitalEdge = 10150,
        Time = 15996,
        None = 10230
    }

    public enum CIDataTransferMechanism
    {
        Dma = 10054,
        Interrupts = 10204,
        ProgrammedIO = 10264,
        UsbBulk = 12590
    }

    public enum COConstrainedGenerationMode
    {
        Unconstrained = 14708,
        FixedHighFrequency = 14709,
        FixedLowFrequency = 14710,
        Fixed50PercentDutyCycle = 14711
    }

    public enum COCounterTimebaseActiveEdge
    {
        /// <summary>
        /// Rising 10280 and Falling 10171 are the codes in every edge enum here, so a cast between
        /// them keeps the edge. These include the DigitalEdge trigger edges, SampleClockActiveEdge
        /// and SampleClockTimebaseActiveEdge.
        /// </summary>
        Rising = 10280,
        Falling = 10171
    }

    public enum CODataTransferMechanism
    {
        Dma = 10054,
        Interrupts = 10204,
        ProgrammedIO = 10264,
        UsbBulk = 12590
    }

    public enum CODataTransferRequestCondition
    {
        OnBoardMemoryEmpty = 10235,
        OnBoardMemoryHalfFullOrLess = 10239,
        OnBoardMemoryNotFull = 10242
    }

    public enum COOutputState
    {
        /// <summary>
        /// High 10192 and Low 10214 recur in every idle, output, level and line-state enum below,
        /// including the DO line states, DigitalPowerUpState and the watchdog CO and DO expiration
        /// states.
        /// </summary>
        High = 10192,
        Low = 10214
    }

    public enum COOutputType
    {
        PulseTime = 10269,
        PulseFrequency = 10119,
        PulseTicks = 10268
    }

    public enum COPulseFrequencyUnits
    {
        /// <summary>
        /// Hertz (10373) is the only member, and it has the same code as ScalePreScaledUnits.Hertz.
        /// Any other integer cast to this type names no member.
        /// </summary>
        Hertz = 10373
    }

    public enum COPulseIdleState
    {
        High = 10192,
        Low = 10214
    }

    public enum COPulseTimeUnits
    {
        /// <summary>
        /// Seconds is 10364, also used by DelayFromSampleClockUnits, StartTriggerDelayUnits and
        /// ScalePreScaledUnits.
        /// </summary>
        Seconds = 10364
    }

    public enum CalibrationCoupling9775
    {
        AC = 10045,
        DC = 10050
    }

    public enum CalibrationInputTerminalConfiguration4463
    {
        /// <summary>
        /// Diff is 10106, the same code as CalibrationInputTerminalConfiguration9209.Differential,
        /// even though the member names differ.
        /// </summary>
        Diff = 10106,
        PseudoDiff = 12529
    }

    public enum CalibrationInputTerminalConfiguration9209
    {
        Differential = 10106,
        Rse = 10083
    }

    public enum CalibrationMode4339
    {
        /// <summary>
        /// Voltage 10322 matches AIMeasurementType.Voltage and
        /// WatchdogAOExpirationStateType.Voltage.
        /// </summary>
        Voltage = 10322,
        Bridge = 15908
    }

    public enum CalibrationMode4480
    {
        Voltage = 10322,
        Charge = 16105
    }

    public enum ChangeDetectionEventPulsePolarity
    {
        /// <summary>
        /// ActiveHigh 10095 and ActiveLow 10096 are shared by every polarity and active-level enum
        /// here.
        /// </summary>
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum ChannelSynchronizationUnlockBehavior
    {
        StopTaskAndError = 15862,
        IgnoreLostSynchronizationLock = 16129
    }

    public enum ChannelType
    {
        AI = 10100,
        AO = 10102,
        DI = 10151,
        DO = 10153,
        CI = 10131,
        CO = 10132,
        Nav = 15985
    }

    public enum CounterOutputEventIdleState
    {
        High = 10192,
        Low = 10214
    }

    public enum CounterOutputEventOutputBehavior
    {
        Pulse = 10265,
        Toggle = 10307
    }

    public enum CounterOutputEventPulsePolarity
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    [Flags]
    public enum CouplingTypes
    {
        /// <summary>
        /// [Flags] with no zero member. Several couplings may be set at once, for example AC | DC =
        /// 3, which ToString prints as both names.
        /// </summary>
        AC = 1,
        DC = 2,
        Ground = 4,
        HFReject = 8,
        LFReject = 16,
        NoiseReject = 32
    }

    public enum DIAcquireOn
    {
        ActiveEdge = 14617,
        InactiveEdge = 14618
    }

    public enum DIDataTransferMechanism
    {
        Dma = 10054,
        Interrupts = 10204,
        ProgrammedIO = 10264,
        UsbBulk = 12590
    }

    public enum DIDataTransferRequestCondition
    {
        /// <summary>
        /// OnBoardMemoryMoreThanHalfFull 10237 and OnBoardMemoryCustomThreshold 12577 match the
        /// differently cased OnboardMemory members of ReadyForTransferEventDeassertCondition.
        /// </summary>
        OnBoardMemoryMoreThanHalfFull = 10237,
        OnBoardMemoryNotEmpty = 10241,
        OnBoardMemoryCustomThreshold = 12577,
        WhenAcquisitionComplete = 12546
    }

    public enum DILogicFamily
    {
        /// <summary>
        /// The four logic family enums carry identical members and codes. OnePointEightVolts is
        /// declared first although its code, 16184, is the highest.
        /// </summary>
        OnePointEightVolts = 16184,
        TwoPointFiveVolts = 14620,
        ThreePointThreeVolts = 14621,
        FiveVolts = 14619
    }

    public enum DODataTransferMechanism
    {
        Dma = 10054,
        Interrupts = 10204,
        ProgrammedIO = 10264,
        UsbBulk = 12590
    }

    public enum DODataTransferRequestCondition
    {
        OnBoardMemoryEmpty = 10235,
        OnBoardMemoryHalfFullOrLess = 10239,
        OnBoardMemoryNotFull = 10242
    }

    public enum DOGenerateOn
    {
        ActiveEdge = 14617,
        InactiveEdge = 14618
    }

    /// <summary>
    /// The done, paused and start line-state enums are identical. NoChange 10160 is also the code
    /// used by the watchdog AO, CO and DO expiration states.
    /// </summary>
    public enum DOLineStatesDoneState
    {
        High = 10192,
        Low = 10214,
        Tristate = 10310,
        NoChange = 10160
    }

    public enum DOLineStatesPausedState
    {
        High = 10192,
        Low = 10214,
        Tristate = 10310,
        NoChange = 10160
    }

    public enum DOLineStatesStartState
    {
        High = 10192,
        Low = 10214,
        Tristate = 10310,
        NoChange = 10160
    }

    public enum DOLogicFamily
    {
        OnePointEightVolts = 16184,
        TwoPointFiveVolts = 14620,
        ThreePointThreeVolts = 14621,
        FiveVolts = 14619
    }

    public enum DOOutputDriveType
    {
        ActiveDrive = 12573,
        OpenCollector = 12574
    }

    public enum DataActiveEventLevelActiveLevel
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum DelayFromSampleClockUnits
    {
        Seconds = 10364,
        Ticks = 10304
    }

    public enum DeviceBusType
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
        Unknown = 12588,
        SwitchBlock = 15870
    }

    public enum DigPortLogicFamily
    {
        OnePointEightVolts = 16184,
        TwoPointFiveVolts = 14620,
        ThreePointThreeVolts = 14621,
        FiveVolts = 14619
    }

    public enum DigitalEdgeAdvanceTriggerEdge
    {
        Rising = 10280,
        Falling = 10171
    }

    public enum DigitalEdgeArmStartTriggerEdge
    {
        Rising = 10280,
        Falling = 10171
    }

    public enum DigitalEdgeReferenceTriggerEdge
    {
        Rising = 10280,
        Falling = 10171
    }

    public enum DigitalEdgeStartTriggerEdge
    {
        Rising = 10280,
        Falling = 10171
    }

    public enum DigitalEdgeWatchdogExpirationTriggerEdge
    {
        Rising = 10280,
        Falling = 10171
    }

    public enum DigitalLevelPauseTriggerCondition
    {
        High = 10192,
        Low = 10214
    }

    public enum DigitalPatternPauseTriggerCondition
    {
        PatternMatches = 10254,
        PatternDoesNotMatch = 10253
    }

    public enum DigitalPatternReferenceTriggerCondition
    {
        PatternMatches = 10254,
        PatternDoesNotMatch = 10253
    }

    public enum DigitalPatternStartTriggerCondition
    {
        PatternMatches = 10254,
        PatternDoesNotMatch = 10253
    }

    public enum DigitalPowerUpState
    {
        High = 10192,
        Low = 10214,
        Tristate = 10310
    }

    public enum DigitalPullUpPullDownResistorState
    {
        PullUp = 15950,
        PullDown = 15951,
        Tristated = 10310,
        /// <summary>
        /// DoNotCare is the only negative member in these enums. Enum.GetValues lists it last,
        /// because values sort by unsigned magnitude and -1 becomes the largest.
        /// </summary>
        DoNotCare = -1
    }

    public enum ExcitationIdleOutputBehavior
    {
        ZeroVoltsOrAmps = 12526,
        MaintainExistingValue = 12528
    }

    public enum ExportSignal
    {
        /// <summary>
        /// StartTrigger 12491 and ReferenceTrigger 12490 have the same codes as the same-named
        /// TimestampEvent members.
        /// </summary>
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

    public enum FilterResponse
    {
        ConstantGroupDelay = 16075,
        Butterworth = 16076,
        Elliptical = 16077,
        HardwareDefined = 10191
    }

    public enum FilterType
    {
        Lowpass = 16071,
        Highpass = 16072,
        Bandpass = 16073,
        Notch = 16074,
        Custom = 10137
    }

    public enum FirstSampleClockTimescale
    {
        /// <summary>
        /// HostTime 16126 and IODeviceTime 16127 are the codes in every timescale enum, including
        /// the first-sample, trigger timestamp, synchronization pulse and time-trigger ones.
        /// </summary>
        HostTime = 16126,
        IODeviceTime = 16127
    }

    public enum FirstSampleTimestampTimescale
    {
        HostTime = 16126,
        IODeviceTime = 16127
    }

    public enum HandshakeEventInterlockedAssertedLevel
    {
        High = 10192,
        Low = 10214
    }

    public enum HandshakeEventOutputBehavior
    {
        /// <summary>
        /// Interlocked 12549 matches HandshakeTriggerType.Interlocked. Pulse 10265 matches
        /// CounterOutputEventOutputBehavior and SampleClockOutputBehavior.
        /// </summary>
        Interlocked = 12549,
        Pulse = 10265
    }

    public enum HandshakeEventPulsePolarity
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum HandshakeSampleInputDataCondition
    {
        HandshakeTriggerAsserts = 12552,
        HandshakeTriggerDeasserts = 12553
    }

    public enum HandshakeStartCondition
    {
        Immediate = 10198,
        WaitForHandshakeTriggerAssert = 12550,
        WaitForHandshakeTriggerDeassert = 12551
    }

    public enum HandshakeTriggerType
    {
        Interlocked = 12549,
        None = 10230
    }

    public enum IDPinStatus
    {
        MemoryNotPresent = 16205,
        MemoryPresent = 16206
    }

    public enum ImplicitUnderflowBehavior
    {
        /// <summary>
        /// ImplicitUnderflowBehavior and SampleClockUnderflowBehavior share both members and both
        /// codes.
        /// </summary>
        HaltOutputAndError = 14615,
        PauseUntilDataAvailable = 14616
    }

    public enum InputCalibrationSource
    {
        /// <summary>
        /// These values are small and start at 0, so Loopback0 is the default.
        /// </summary>
        Loopback0 = 0,
        Loopback180 = 1,
        Ground = 2
    }

    public enum InterlockedHandshakeTriggerAssertedLevel
    {
        High = 10192,
        Low = 10214
    }

    public enum LoggingMode
    {
        /// <summary>
        /// Off is 10231, one above the 10230 that None carries elsewhere. The two are separate
        /// codes and are not interchangeable.
        /// </summary>
        Off = 10231,
        Log = 15844,
        LogAndRead = 15842
    }

    public enum LogicFamily
    {
        OnePointEightVolts = 16184,
        TwoPointFiveVolts = 14620,
        ThreePointThreeVolts = 14621,
        FiveVolts = 14619
    }

    public enum PauseTriggerLevelActiveLevel
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum PauseTriggerType
    {
        /// <summary>
        /// AnalogWindow 10103 and DigitalPattern 10398 also appear in ReferenceTriggerType and
        /// StartTriggerType. DigitalLevel 10152 appears only here.
        /// </summary>
        AnalogLevel = 10101,
        AnalogWindow = 10103,
        DigitalLevel = 10152,
        DigitalPattern = 10398,
        None = 10230
    }

    public enum PhysicalChannelAIPowerControlType
    {
        DC = 10050,
        AC = 10045,
        BipolarDC = 16147
    }

    public enum PhysicalChannelAISensorPowerType
    {
        DC = 10050,
        AC = 10045,
        BipolarDC = 16147
    }

    public enum PowerCalibrationType
    {
        RemoteVoltageCalibration = 15100,
        LocalVoltageCalibration = 15101,
        CurrentCalibration = 15102
    }

    public enum PowerIdleOutputBehavior
    {
        /// <summary>
        /// OutputDisabled 15503 is shared with PowerOutputState. MaintainExistingValue 12528 is
        /// shared with ExcitationIdleOutputBehavior.
        /// </summary>
        OutputDisabled = 15503,
        MaintainExistingValue = 12528
    }

    public enum PowerOutputState
    {
        ConstantVoltage = 15500,
        ConstantCurrent = 15501,
        Overvoltage = 15502,
        OutputDisabled = 15503
    }

    public enum ProductCategory
    {
        MSeriesDAQ = 14643,
        XSeriesDAQ = 15858,
        ESeriesDAQ = 14642,
        SSeriesDAQ = 14644,
        BSeriesDAQ = 14662,
        SCSeriesDAQ = 14645,
        USBDAQ = 14646,
        AOSeries = 14647,
        DigitalIO = 14648,
        TIOSeries = 14661,
        DSA = 14649,
        Switches = 14650,
        CompactDAQChassis = 14658,
        CompactRIOChassis = 16144,
        CSeriesModule = 14659,
        SCXIModule = 14660,
        SCCConnectorBlock = 14704,
        SCCModule = 14705,
        NIELVIS = 14755,
        NetworkDAQ = 14829,
        SCExpress = 15886,
        /// <summary>
        /// Unknown is 12588, the same code as DeviceBusType.Unknown.
        /// </summary>
        Unknown = 12588,
        FieldDAQ = 16151
    }

    public enum ReadOverwriteMode
    {
        OverwriteUnreadSamples = 10252,
        DoNotOverwriteUnreadSamples = 10159
    }

    public enum ReadRelativeTo
    {
        FirstSample = 10424,
        CurrentReadPosition = 10425,
        ReferenceTrigger = 10426,
        FirstPretriggerSample = 10427,
        MostRecentSample = 10428
    }

    public enum ReadWaitMode
    {
        /// <summary>
        /// WaitForNextSampleClockWaitMode lacks Sleep, WriteWaitMode lacks WaitForInterrupt, and
        /// WriteRecoveryMode keeps only WaitForInterrupt and Poll. The codes match where the names
        /// match, so casting ReadWaitMode.Sleep (12547) to WaitForNextSampleClockWaitMode gives an
        /// unnamed value.
        /// </summary>
        WaitForInterrupt = 12523,
        Poll = 12524,
        Yield = 12525,
        Sleep = 12547
    }

    public enum ReadyForStartEventLevelActiveLevel
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum ReadyForTransferEventDeassertCondition
    {
        OnboardMemoryMoreThanHalfFull = 10237,
        OnboardMemoryFull = 10236,
        OnboardMemoryCustomThreshold = 12577
    }

    public enum ReadyForTransferEventLevelActiveLevel
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum ReferenceTriggerPulsePolarity
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum ReferenceTriggerTimestampTimescale
    {
        HostTime = 16126,
        IODeviceTime = 16127
    }

    public enum ReferenceTriggerType
    {
        /// <summary>
        /// ReferenceTriggerType and StartTriggerType have the same seven members with the same
        /// codes.
        /// </summary>
        AnalogEdge = 10099,
        AnalogMultiEdge = 16108,
        DigitalEdge = 10150,
        DigitalPattern = 10398,
        AnalogWindow = 10103,
        Time = 15996,
        None = 10230
    }

    public enum SampleClockActiveEdge
    {
        Rising = 10280,
        Falling = 10171
    }

    public enum SampleClockOutputBehavior
    {
        Pulse = 10265,
        Level = 10210
    }

    public enum SampleClockOverrunBehavior
    {
        /// <summary>
        /// StopTaskAndError is 15862, shared with ChannelSynchronizationUnlockBehavior.
        /// </summary>
        StopTaskAndError = 15862,
        IgnoreOverruns = 15863
    }

    public enum SampleClockPulsePolarity
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum SampleClockTimebaseActiveEdge
    {
        Rising = 10280,
        Falling = 10171
    }

    public enum SampleClockUnderflowBehavior
    {
        HaltOutputAndError = 14615,
        PauseUntilDataAvailable = 14616
    }

    public enum SampleQuantityMode
    {
        FiniteSamples = 10178,
        ContinuousSamples = 10123,
        HardwareTimedSinglePoint = 12522
    }

    public enum SampleTimingType
    {
        SampleClock = 10388,
        BurstHandshake = 12548,
        Handshake = 10389,
        Implicit = 10451,
        OnDemand = 10390,
        ChangeDetection = 12504,
        PipelinedSampleClock = 14668
    }

    public enum ScalePreScaledUnits
    {
        /// <summary>
        /// Many codes here match the narrower unit enums, for example G 10186 and
        /// MetersPerSecondSquared 12470 from AIAccelerationUnits, and Pascals 10081 from
        /// AIPressureUnits. A cast from those enums into this one therefore keeps the unit.
        /// </summary>
        Volts = 10348,
        Amps = 10342,
        DegreesF = 10144,
        DegreesC = 10143,
        DegreesR = 10145,
        Kelvins = 10325,
        Strain = 10299,
        Ohms = 10384,
        Hertz = 10373,
        Seconds = 10364,
        Meters = 10219,
        Inches = 10379,
        Degrees = 10146,
        Radians = 10273,
        Ticks = 10304,
        RPM = 16080,
        RadiansPerSecond = 16081,
        DegreesPerSecond = 16082,
        G = 10186,
        MetersPerSecondSquared = 12470,
        InchesPerSecondSquared = 12471,
        MetersPerSecond = 15959,
        InchesPerSecond = 15960,
        Pascals = 10081,
        Newtons = 15875,
        Pounds = 15876,
        KilogramForce = 15877,
        PoundsPerSquareInch = 15879,
        Bar = 15880,
        NewtonMeters = 15881,
        InchOunces = 15882,
        InchPounds = 15883,
        FootPounds = 15884,
        VoltsPerVolt = 15896,
        MillivoltsPerVolt = 15897,
        Coulombs = 16102,
        PicoCoulombs = 16103,
        FromTeds = 12516
    }

    public enum ScaleType
    {
        Linear = 10447,
        MapRanges = 10448,
        Polynomial = 10449,
        Table = 10450
    }

    public enum Scxi1124Range
    {
        /// <summary>
        /// The codes run from 14629 to 14635 with no gaps, in declared order.
        /// </summary>
        SCXI1124Range0to1V = 14629,
        SCXI1124Range0to5V = 14630,
        SCXI1124Range0to10V = 14631,
        SCXI1124RangeNeg1to1V = 14632,
        SCXI1124RangeNeg5to5V = 14633,
        SCXI1124RangeNeg10to10V = 14634,
        SCXI1124Range0to20mA = 14635
    }

    public enum Sense
    {
        Local = 16095,
        Remote = 16096
    }

    public enum ShuntCalibrationSelect
    {
        A = 12513,
        B = 12514
    }

    public enum ShuntElementLocation
    {
        R1 = 12465,
        R2 = 12466,
        R3 = 12467,
        R4 = 14813,
        None = 10230
    }

    public enum ShuntResistorSource
    {
        BuiltIn = 10200,
        UserProvided = 10167
    }

    public enum SignalRoutingModifiers
    {
        /// <summary>
        /// The values are 0 and 1, but the type is not marked [Flags], so None is the default and
        /// ToString of any other integer prints only the number.
        /// </summary>
        None = 0,
        InvertPolarity = 1
    }

    public enum StartTriggerDelayUnits
    {
        SampleClockPeriods = 10286,
        Seconds = 10364,
        Ticks = 10304
    }

    public enum StartTriggerPulsePolarity
    {
        ActiveHigh = 10095,
        ActiveLow = 10096
    }

    public enum StartTriggerTimestampTimescale
    {
        HostTime = 16126,
        IODeviceTime = 16127
    }

    public enum StartTriggerType
    {
        AnalogEdge = 10099,
        AnalogMultiEdge = 16108,
        DigitalEdge = 10150,
        DigitalPattern = 10398,
        AnalogWindow = 10103,
        Time = 15996,
        None = 10230
    }

    public enum StrainShuntCalibrationSource
    {
        /// <summary>
        /// BuiltIn 10200 and UserProvided 10167 are shared with ShuntResistorSource.
        /// </summary>
        BuiltIn = 10200,
        UserProvided = 10167
    }

    public enum SwitchChannelUsage
    {
        Source = 10439,
        Load = 10440,
        ReservedForRouting = 10441
    }

    public enum SwitchScanBreakMode
    {
        NoAction = 10227,
        BreakBeforeMake = 10110
    }

    public enum SwitchScanRepeatMode
    {
        Finite = 10172,
        Continuous = 10117
    }

    public enum SynchronizationPulseTimescale
    {
        HostTime = 16126,
        IODeviceTime = 16127
    }

    public enum SynchronizationPulseType
    {
        Onboard = 16128,
        DigitalEdge = 10150,
        Time = 15996
    }

    public enum TaskAction
    {
        /// <summary>
        /// The values are contiguous from 0 to 6, so Start is the default and Enum.IsDefined
        /// accepts exactly 0 through 6.
        /// </summary>
        Start = 0,
        Stop = 1,
        Verify = 2,
        Commit = 3,
        Reserve = 4,
        Unreserve = 5,
        Abort = 6
    }

    public enum TdmsLoggingOperation
    {
        Open = 10437,
        OpenOrCreate = 15846,
        CreateOrReplace = 15847,
        Create = 15848
    }

    public enum TimeArmStartTriggerTimescale
    {
        HostTime = 16126,
        IODeviceTime = 16127
    }

    public enum TimeStartTriggerTimescale
    {
        HostTime = 16126,
        IODeviceTime = 16127
    }

    public enum TimestampEvent
    {
        /// <summary>
        /// ArmStartTrigger 14641 and FirstSampleTimestamp 16130 appear only here. The other two
        /// members match ExportSignal.
        /// </summary>
        StartTrigger = 12491,
        ReferenceTrigger = 12490,
        ArmStartTrigger = 14641,
        FirstSampleTimestamp = 16130
    }

    public enum TriggerSynchronizationType
    {
        None = 10230,
        Master = 15888,
        Slave = 15889
    }

    [Flags]
    public enum TriggerUsageTypes
    {
        /// <summary>
        /// The bits run from 1 to 32 with no zero member and no named total. All six together make
        /// 63, which ToString prints as the list of names, and Start | Reference = 12 prints both
        /// names.
        /// </summary>
        Advance = 1,
        Pause = 2,
        Reference = 4,
        Start = 8,
        Handshake = 16,
        ArmStart = 32
    }

    public enum WaitForNextSampleClockWaitMode
    {
        WaitForInterrupt = 12523,
        Poll = 12524,
        Yield = 12525
    }

    public enum WatchdogAOExpirationStateType
    {
        /// <summary>
        /// Voltage 10322 and Current 10134 have the same codes as the same-named AIMeasurementType
        /// members.
        /// </summary>
        Voltage = 10322,
        Current = 10134,
        NoChange = 10160
    }

    public enum WatchdogCOExpirationState
    {
        /// <summary>
        /// Low is declared before High, which has no effect: the codes are the same 10214 and 10192
        /// as in COOutputState.
        /// </summary>
        Low = 10214,
        High = 10192,
        NoChange = 10160
    }

    public enum WatchdogDOExpirationState
    {
        High = 10192,
        Low = 10214,
        Tristate = 10310,
        NoChange = 10160
    }

    public enum WatchdogExpirationTriggerType
    {
        DigitalEdge = 10150,
        Time = 15996,
        None = 10230
    }

    public enum WriteRecoveryMode
    {
        WaitForInterrupt = 12523,
        Poll = 12524
    }

    public enum WriteRegenerationMode
    {
        AllowRegeneration = 10097,
        DoNotAllowRegeneration = 10158
    }

    public enum WriteRelativeTo
    {
        /// <summary>
        /// FirstSample 10424 matches ReadRelativeTo, but CurrentWritePosition is 10430 rather than
        /// CurrentReadPosition's 10425. A cast between the two types therefore leaves 10425
        /// unnamed.
        /// </summary>
        FirstSample = 10424,
        CurrentWritePosition = 10430
    }

    public enum WriteWaitMode
    {
        Poll = 12524,
        Yield = 12525,
        Sleep = 12547
    }
}
