/*
 * Assigns a numeric driver code to each property this library deals with, with members grouped by
 * feature rather than sorted by value. The codes fall into three bands, in the 1050000s, 1150000s
 * and 1250000s, which share this one enum. Nothing in the type checks a code, so a wrong number
 * only surfaces when the driver rejects or misreads it. Several members share a name with a public
 * enum in DrateMexEnums, but that match is by name only: this type holds property codes, not the
 * setting values those enums hold.
 */
namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// These codes identify properties in the underlying driver and must match it exactly. Several
    /// names share one code (ChannelCount and NumChannels 1050203, SpecificDriverPrefix and
    /// SpecificPrefix 1050302, QueryInstrumentStatus and QueryAlrirenStatus 1050003,
    /// DriverMajorVersion and SpecificDriverMajorVersion 1050503, DriverMinorVersion and
    /// SpecificDriverMinorVersion 1050504, SpecificDriverRevision and DriverRevision 1050551,
    /// OspIqRate and OspDataRate 1150248, BurstCount and CycleCount 1250350), so Enum.ToString or
    /// parsing by name can return either alias.
    /// </summary>
    internal enum FgenPropertyId
    {
        /// <summary>
        /// Every member sets its value explicitly, so reordering lines or inserting a new member
        /// between two others changes no code. Editing a number, however, points that name at a
        /// different driver property.
        /// </summary>
        OutputMode = 1250001,
        OutputEnabled = 1250003,
        DigitalGain = 1150254,
        /// <summary>
        /// Named like the public AnalogPath enum, whose values 0 to 3 (Main, Direct, FixedLowGain,
        /// FixedHighGain) are settings and have nothing to do with this code.
        /// </summary>
        AnalogPath = 1150222,
        LoadImpedance = 1150220,
        OutputImpedance = 1250004,
        /// <summary>
        /// Shares its name with TerminalConfiguration, whose settings 300 and 301 TypeConverter
        /// maps to and from Ivi.Fgen.TerminalConfiguration.
        /// </summary>
        TerminalConfiguration = 1150365,
        CommonModeOffset = 1150366,
        ChannelDelay = 1150369,

        AnalogFilterEnabled = 1150103,

        DigitalFilterEnabled = 1150102,
        DigitalFilterInterpolationFactor = 1150218,

        FlatnessCorrectionEnabled = 1150323,
        
        AnalogDataMask = 1150234,
        AnalogStaticValue = 1150235,
        DigitalDataMask = 1150236,
        DigitalStaticValue = 1150237,
        
        DigitalPatternEnabled = 1150101,

        /// <summary>
        /// IdleBehavior and WaitBehavior are two distinct codes, even though their public enums
        /// reuse the same numbers, 400 and 401, for HoldLastValue and JumpToValue.
        /// </summary>
        IdleBehavior = 1150377,
        IdleValue = 1150378,
        WaitBehavior = 1150379,
        WaitValue = 1150380,

        ArbGain = 1250202,
        ArbOffset = 1250203,
        WaveformQuantum = 1250206,
        MaxNumWaveforms = 1250205,
        MinWaveformSize = 1250207,
        MaxWaveformSize = 1250208,

        ArbWaveformHandle = 1250201,
        ArbMarkerPosition = 1150327,
        ArbRepeatCount = 1150328,

        ArbSequenceHandle = 1250211,
        MaxNumSequences = 1250212,
        MinSequenceLength = 1250213,
        MaxSequenceLength = 1250214,
        MaxLoopCount = 1250215,

        ScriptToGenerate = 1150270,
        
        FileTransferBlockSize = 1150240,

        DataTransferBlockSize = 1150241,
        DataTransferMaximumBandwidth = 1150373,
        DirectDmaEnabled = 1150244,
        DirectDmaWindowSize = 1150245,
        DirectDmaWindowAddress = 1150274,
        
        StreamingWaveformName = 1150326,
        StreamingWaveformHandle = 1150324,
        StreamingSpaceAvailableInWaveform = 1150325,
        StreamingWriteTimeout = 1150409,

        DataTransferPreferredPacketSize = 1150374,
        DataTransferMaximumInFlightReads = 1150375,
        PciDmaOptimizationsEnabled = 1150362,
        
        OspEnabled = 1150246,
        /// <summary>
        /// Because OspIqRate and OspDataRate hold the same value, the comparison
        /// FgenPropertyId.OspIqRate == FgenPropertyId.OspDataRate is true.
        /// </summary>
        OspIqRate = 1150248,
        OspDataProcessingMode = 1150247,

        OspMode = 1150370,
        OspFrequencyShift = 1150371,
        OspCarrierEnabled = 1150249,
        OspCarrierFrequency = 1150250,
        OspCarrierPhaseI = 1150251,
        OspCarrierPhaseQ = 1150252,
        OspCompensateForFilterGroupDelay = 1150389,
        OspFirFilterType = 1150253,
        OspFirFilterEnabled = 1150255,
        OspFirFilterInterpolation = 1150256,
        OspCicFilterEnabled = 1150257,
        OspCicFilterInterpolation = 1150258,
        /// <summary>
        /// These four codes are named after the RootRaisedCosine, RaisedCosine, Flat and Gaussian
        /// shapes of OspFirFilterType.
        /// </summary>
        OspFirFilterRootRaisedCosineAlpha = 1150259,
        OspFirFilterRaisedCosineAlpha = 1150260,
        OspFirFilterFlatPassband = 1150261,
        OspFirFilterGaussianBt = 1150262,

        OspCicFilterGain = 1150263,

        OspPreFilterGainI = 1150264,
        OspPreFilterGainQ = 1150265,
        OspPreFilterOffsetI = 1150266,
        OspPreFilterOffsetQ = 1150267,

        /// <summary>
        /// Its namesake enum names only 0 (Error) and 2 (Disabled); the value 1 is not a named
        /// member there.
        /// </summary>
        OspOverflowErrorReporting = 1150268,
        /// <summary>
        /// Named like the [Flags] OspOverflowStatus enum, where each stage owns one bit from 1
        /// &lt;&lt; 0 to 1 &lt;&lt; 11. For example, 0x30 in that enum combines FirFilterI (1
        /// &lt;&lt; 4) and FirFilterQ (1 &lt;&lt; 5).
        /// </summary>
        OspOverflowStatus = 1150269,

        P2PEnabled = 1150391,
        P2PDestinationChannels = 1150392,
        P2PEndpointSize = 1150393,
        P2PSpaceAvailableInEndpoint = 1150394,
        P2PMostSpaceAvailableInEndpoint = 1150395,
        P2PEndpointCount = 1150396,
        P2PDataTransferPermissionInterval = 1150400,
        P2PDataTransferPermissionInitialCredits = 1150408,
        P2PManualConfigurationEnabled = 1150397,
        P2PDataTransferPermissionAddress = 1150398,
        P2PDataTransferPermissionAddressType = 1150399,
        P2PEndpointWindowAddress = 1150401,
        P2PEndpointWindowAddressType = 1150402,
        P2PEndpointWindowSize = 1150403,
        P2PEndpointFullnessStartTriggerLevel = 1150410,
        P2PDoneNotificationAddress = 1150405,
        P2PDoneNotificationAddressType = 1150406,
        P2PDoneNotificationValue = 1150407,

        /// <summary>
        /// Shares its name with StandardWaveform, whose settings TypeConverter translates for the
        /// Ivi.Fgen types.
        /// </summary>
        FuncWaveform = 1250101,
        FuncAmplitude = 1250102,
        FuncDcOffset = 1250103,
        FuncStartPhase = 1250105,
        FuncDutyCycleHigh = 1250106,

        SyncDutyCycleHigh = 1150105,

        SyncOutOutputTerminal = 1150330,

        FuncFrequency = 1250104,

        FuncBufferSize = 1150238,
        FuncMaxBufferSize = 1150239,

        FreqListHandle = 1150208,
        MaxNumFreqLists = 1150209,
        MinFreqListLength = 1150210,
        MaxFreqListLength = 1150211,
        MinFreqListDuration = 1150212,
        MaxFreqListDuration = 1150213,
        FreqListDurationQuantum = 1150214,

        /// <summary>
        /// ReferenceClockSource (1150113) and RefClockSource (1250002) look alike but carry
        /// different codes. They are two separate properties, not an alias pair.
        /// </summary>
        ReferenceClockSource = 1150113,
        RefClockFrequency = 1150107,
        ExportedReferenceClockOutputTerminal = 1150321,
        ExportedOnboardReferenceClockOutputTerminal = 1150322,
        
        ArbSampleRate = 1250204,
        ClockMode = 1150110,

        SampleClockSource = 1150112,
        ExportedSampleClockOutputTerminal = 1150320,
        ExportedSampleClockDivisor = 1150219,

        SampleClockTimebaseSource = 1150367,
        SampleClockTimebaseRate = 1150368,
        ExportedSampleClockTimebaseOutputTerminal = 1150329,
        ExportedSampleClockTimebaseDivisor = 1150230,

        ExternalSampleClockMultiplier = 1150376,

        SampleClockAbsoluteDelay = 1150231,

        OscillatorPhaseDacValue = 1150232,

        ExternalClockDelayBinaryValue = 1150233,

        MarkerEventOutputTerminal = 1150312,

        /// <summary>
        /// The output-behavior, pulse-width-units and delay-units codes share name parts with
        /// OutputBehavior, PulseWidthUnits and DelayUnits, whose settings start at 101 rather than
        /// 0.
        /// </summary>
        MarkerEventOutputBehavior = 1150342,
        MarkerEventPulsePolarity = 1150313,
        MarkerEventPulseWidth = 1150340,
        MarkerEventPulseWidthUnits = 1150341,
        MarkerEventToggleInitialState = 1150343,
        MarkerEventDelay = 1150354,
        MarkerEventDelayUnits = 1150355,

        AllMarkerEventsLiveStatus = 1150344,
        MarkerEventLiveStatus = 1150345,
        AllMarkerEventsLatchedStatus = 1150349,
        MarkerEventLatchedStatus = 1150350,

        DataMarkerEventDataBitNumber = 1150337,
        DataMarkerEventLevelPolarity = 1150338,
        DataMarkerEventOutputTerminal = 1150339,

        ReadyForStartEventOutputTerminal = 1150310,
        ReadyForStartEventLevelActiveLevel = 1150311,
        ReadyForStartEventLiveStatus = 1150348,

        StartedEventOutputTerminal = 1150314,
        StartedEventOutputBehavior = 1150331,
        StartedEventLevelActiveLevel = 1150316,
        StartedEventPulsePolarity = 1150318,
        StartedEventPulseWidthUnits = 1150333,
        StartedEventPulseWidth = 1150335,
        StartedEventDelay = 1150356,
        StartedEventDelayUnits = 1150357,
        StartedEventLatchedStatus = 1150352,

        DoneEventOutputTerminal = 1150315,
        DoneEventOutputBehavior = 1150332,
        DoneEventLevelActiveLevel = 1150317,
        DoneEventPulsePolarity = 1150319,
        DoneEventPulseWidthUnits = 1150334,
        DoneEventPulseWidth = 1150336,
        DoneEventDelay = 1150358,
        DoneEventDelayUnits = 1150359,
        DoneEventLatchedStatus = 1150351,

        TriggerMode = 1150108,
        BurstCount = 1250350,
        
        /// <summary>
        /// Shares its name with TriggerType, whose None, DigitalEdge, DigitalLevel and SoftwareEdge
        /// settings run from 101 to 104.
        /// </summary>
        StartTriggerType = 1150280,
        DigitalEdgeStartTriggerSource = 1150281,
        DigitalEdgeStartTriggerEdge = 1150282,
        ExportedStartTriggerOutputTerminal = 1150283,

        ScriptTriggerType = 1150290,
        DigitalEdgeScriptTriggerSource = 1150291,
        DigitalEdgeScriptTriggerEdge = 1150292,
        DigitalLevelScriptTriggerSource = 1150293,
        DigitalLevelScriptTriggerActiveLevel = 1150294,
        ExportedScriptTriggerOutputTerminal = 1150295,

        /// <summary>
        /// Named like BusType, whose settings run from 0 (Invalid) to 6 (Pxie).
        /// </summary>
        BusType = 1150215,
        MemorySize = 1150242,
        SerialNumber = 1150243,
        MarkerEventsCount = 1150271,
        DataMarkerEventsCount = 1150273,
        ScriptTriggersCount = 1150272,

        VideoWaveformType = 1150216,

        FilterCorrectionFrequency = 1150104,

        /// <summary>
        /// TriggerSource (1250302) is a code of its own, distinct from the digital edge and digital
        /// level trigger source codes above.
        /// </summary>
        TriggerSource = 1250302,

        Synchronization = 1150111,

        IdQueryResponse = 1150001,

        GainDacValue = 1150223,
        OffsetDacValue = 1150224,
        OscillatorFreqDacValue = 1150225,

        CalAdcInput = 1150227,
        PreAmplifierAttenuation = 1150228,
        PostAmplifierAttenuation = 1150229,

        Cache = 1050004,
        RangeCheck = 1050002,
        /// <summary>
        /// QueryInstrumentStatus and QueryAlrirenStatus hold equal values, so a switch over
        /// FgenPropertyId cannot list both as case labels: the compiler rejects them as duplicates.
        /// The same holds for every pair of members with equal values.
        /// </summary>
        QueryInstrumentStatus = 1050003,
        RecordCoercions = 1050006,
        Simulate = 1050005,
        InterchangeCheck = 1050021,
        SpecificDriverDescription = 1050514,
        SpecificDriverPrefix = 1050302,
        SpecificDriverVendor = 1050513,
        SpecificDriverRevision = 1050551,
        SpecificDriverClassSpecMajorVersion = 1050515,
        SpecificDriverClassSpecMinorVersion = 1050516,
        SupportedInstrumentModels = 1050327,
        GroupCapabilities = 1050401,
        ChannelCount = 1050203,
        InstrumentManufacturer = 1050511,
        InstrumentModel = 1050512,
        InstrumentFirmwareRevision = 1050510,
        ModuleRevision = 1150390,
        IoResourceDescriptor = 1050304,
        LogicalName = 1050305,
        DriverSetup = 1050007,
        QueryAlrirenStatus = 1050003,
        DeferUpdate = 1050051,
        ReturnDeferredValues = 1050052,
        PrimaryError = 1050101,
        SecondaryError = 1050102,
        ErrorElaboration = 1050103,
        NumChannels = 1050203,
        SpecificPrefix = 1050302,
        VisaRmSession = 1050321,
        IoSession = 1050322,
        EngineMajorVersion = 1050501,
        EngineMinorVersion = 1050502,
        DriverMajorVersion = 1050503,
        SpecificDriverMajorVersion = 1050503,
        DriverMinorVersion = 1050504,
        SpecificDriverMinorVersion = 1050504,
        DriverRevision = 1050551,
        EngineRevision = 1050553,
        /// <summary>
        /// OspDataRate at the end of this group repeats OspIqRate's value. As a result, the enum
        /// has fewer distinct codes than it has members.
        /// </summary>
        UpdateClockSource = 1150106,
        ActualArbSampleRate = 1150109,
        DaqmxTask = 1150221,
        OspDataRate = 1150248,
        
        /// <summary>
        /// RefClockSource is a separate code from ReferenceClockSource, so neither member can
        /// replace the other.
        /// </summary>
        RefClockSource = 1250002,
        OperationMode = 1250005,
        CycleCount = 1250350
    }
}
