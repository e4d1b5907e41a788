namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    // This type is an implementation detail.  It is used with our component, but clients should not use it.
    internal enum DCPowerPropertyId
    {
        /// <summary>
        /// Base and PowerSource both equal 1150000. Enum.ToString or a name lookup on that number
        /// may return either name, so compare by value, not by name.
        /// </summary>
        Base = 1150000,
        /// <summary>
        /// No member of this enum uses 1200000. It marks where the private range starts, and no
        /// public identifier may be placed at or after it by mistake.
        /// </summary>
        PrivateBase = 1200000,
        /// <summary>
        /// Identifiers fall into three numeric blocks: 1050xxx, 1150xxx and 1250xxx. The members
        /// are not sorted within or across blocks, so check for duplicates by value before adding a
        /// member. A repeated number compiles without error.
        /// </summary>
        RangeCheck = 1050002,
        QueryInstrumentStatus = 1050003,
        Cache = 1050004,
        Simulate = 1050005,
        RecordCoercions = 1050006,
        InterchangeCheck = 1050021,
        ChannelCount = 1050203,
        SpecificDriverPrefix = 1050302,
        SupportedInstrumentModels = 1050327,
        GroupCapabilities = 1050401,
        InstrumentManufacturer = 1050511,
        InstrumentModel = 1050512,
        InstrumentFirmwareRevision = 1050510,
        SpecificDriverRevision = 1050551,
        SpecificDriverVendor = 1050513,
        SpecificDriverDescription = 1050514,
        SpecificDriverClassSpecMajorVersion = 1050515,
        SpecificDriverClassSpecMinorVersion = 1050516,
        LogicalName = 1050305,
        IoResourceDescriptor = 1050304,
        DriverSetup = 1050007,
        /// <summary>
        /// Many settings come in related sets spread over distant numbers. For example,
        /// CurrentLimit is 1250005, CurrentLimitRange is 1150004 and CurrentLimitHigh is 1150187.
        /// Related settings cannot be found by numeric adjacency.
        /// </summary>
        SourceMode = 1150054,
        OutputFunction = 1150008,
        /// <summary>
        /// Every member at 1250xxx (OutputEnabled, VoltageLevel, CurrentLimit,
        /// CurrentLimitBehavior, OvpEnabled, OvpLimit) uses a numbering block distinct from the
        /// 1150xxx settings around it.
        /// </summary>
        OutputEnabled = 1250006,
        OutputConnected = 1150060,
        OutputResistance = 1150061,
        TransientResponse = 1150062,
        VoltageGainBandwidth = 1150067,
        VoltageCompensationFrequency = 1150068,
        VoltagePoleZeroRatio = 1150069,
        CurrentGainBandwidth = 1150070,
        CurrentCompensationFrequency = 1150071,
        CurrentPoleZeroRatio = 1150072,
        VoltageLevel = 1250001,
        CurrentLimit = 1250005,
        VoltageLevelRange = 1150005,
        CurrentLimitRange = 1150004,
        CurrentLimitBehavior = 1250004,
        VoltageLevelAutorange = 1150015,
        CurrentLimitAutorange = 1150016,
        /// <summary>
        /// The High and Low limit pairs are numbered 1150185–1150196 in a different order from
        /// their declarations. Voltage limits are 185/186 and current limits are 187/188, although
        /// current is declared first here.
        /// </summary>
        CurrentLimitHigh = 1150187,
        CurrentLimitLow = 1150188,
        CurrentLevel = 1150009,
        VoltageLimit = 1150010,
        CurrentLevelRange = 1150011,
        VoltageLimitRange = 1150012,
        CurrentLevelAutorange = 1150017,
        VoltageLimitAutorange = 1150018,
        VoltageLimitHigh = 1150185,
        VoltageLimitLow = 1150186,
        PulseVoltageLevel = 1150080,
        PulseCurrentLimit = 1150081,
        PulseBiasVoltageLevel = 1150082,
        PulseBiasCurrentLimit = 1150083,
        PulseVoltageLevelRange = 1150084,
        PulseCurrentLimitRange = 1150085,
        PulseCurrentLimitHigh = 1150193,
        PulseCurrentLimitLow = 1150194,
        PulseBiasCurrentLimitHigh = 1150195,
        PulseBiasCurrentLimitLow = 1150196,
        PulseCurrentLevel = 1150086,
        PulseVoltageLimit = 1150087,
        PulseBiasCurrentLevel = 1150088,
        PulseBiasVoltageLimit = 1150089,
        PulseCurrentLevelRange = 1150090,
        PulseVoltageLimitRange = 1150091,
        PulseVoltageLimitHigh = 1150189,
        PulseVoltageLimitLow = 1150190,
        PulseBiasVoltageLimitHigh = 1150191,
        PulseBiasVoltageLimitLow = 1150192,
        SourceDelay = 1150051,
        OverrangingEnabled = 1150007,
        OutputCapacitance = 1150014,
        SequenceLoopCount = 1150025,
        SequenceLoopCountIsFinite = 1150078,
        ComplianceLimitSymmetry = 1150184,
        SequenceStepDeltaTime = 1150198,
        SequenceStepDeltaTimeEnabled = 1150199,
        PulseBiasDelay = 1150092,
        PulseOnTime = 1150093,
        PulseOffTime = 1150094,
        OvpEnabled = 1250002,
        OvpLimit = 1250003,
        Sense = 1150013,
        AutoZero = 1150055,
        ApertureTime = 1150058,
        ApertureTimeUnits = 1150059,
        PowerLineFrequency = 1150020,
        SamplesToAverage = 1150003,
        FetchBacklog = 1150056,
        MeasureWhen = 1150057,
        ResetAverageBeforeMeasurement = 1150006,
        MeasureRecordLength = 1150063,
        MeasureRecordLengthIsFinite = 1150064,
        MeasureRecordDeltaTime = 1150065,
        DcNoiseRejection = 1150066,
        SelfCalibrationPersistence = 1150073,
        MeasureBufferSize = 1150077,
        /// <summary>
        /// Each trigger has a type, an input edge, an input terminal and an exported output
        /// terminal. These are numbered in blocks of four (for example, start is 1150021–1150024),
        /// but the sequence-advance block, at 1150026–1150029, precedes the source and measure
        /// blocks numerically.
        /// </summary>
        StartTriggerType = 1150021,
        DigitalEdgeStartTriggerEdge = 1150022,
        DigitalEdgeStartTriggerInputTerminal = 1150023,
        ExportedStartTriggerOutputTerminal = 1150024,
        SourceTriggerType = 1150030,
        DigitalEdgeSourceTriggerEdge = 1150031,
        DigitalEdgeSourceTriggerInputTerminal = 1150032,
        ExportedSourceTriggerOutputTerminal = 1150033,
        MeasureTriggerType = 1150034,
        DigitalEdgeMeasureTriggerEdge = 1150035,
        DigitalEdgeMeasureTriggerInputTerminal = 1150036,
        ExportedMeasureTriggerOutputTerminal = 1150037,
        SequenceAdvanceTriggerType = 1150026,
        DigitalEdgeSequenceAdvanceTriggerEdge = 1150027,
        DigitalEdgeSequenceAdvanceTriggerInputTerminal = 1150028,
        ExportedSequenceAdvanceTriggerOutputTerminal = 1150029,
        SourceCompleteEventOutputTerminal = 1150043,
        SourceCompleteEventPulsePolarity = 1150041,
        SourceCompleteEventPulseWidth = 1150042,
        MeasureCompleteEventOutputTerminal = 1150047,
        MeasureCompleteEventDelay = 1150046,
        MeasureCompleteEventPulsePolarity = 1150044,
        MeasureCompleteEventPulseWidth = 1150045,
        SequenceIterationCompleteEventOutputTerminal = 1150040,
        SequenceIterationCompleteEventPulsePolarity = 1150038,
        SequenceIterationCompleteEventPulseWidth = 1150039,
        SequenceEngineDoneEventOutputTerminal = 1150050,
        SequenceEngineDoneEventPulsePolarity = 1150048,
        SequenceEngineDoneEventPulseWidth = 1150049,
        ActiveAdvancedSequence = 1150074,
        ActiveAdvancedSequenceStep = 1150075,
        PulseTriggerType = 1150095,
        DigitalEdgePulseTriggerEdge = 1150096,
        DigitalEdgePulseTriggerInputTerminal = 1150097,
        ExportedPulseTriggerOutputTerminal = 1150098,
        PulseCompleteEventOutputTerminal = 1150099,
        PulseCompleteEventPulsePolarity = 1150100,
        PulseCompleteEventPulseWidth = 1150101,
        ReadyForPulseTriggerEventOutputTerminal = 1150102,
        ReadyForPulseTriggerEventPulsePolarity = 1150103,
        ReadyForPulseTriggerEventPulseWidth = 1150104,
        InterlockInputOpen = 1150105,
        PowerSource = 1150000,
        PowerSourceInUse = 1150001,
        AuxiliaryPowerSourceAvailable = 1150002,
        SupportOutputDma = 1150079,
        OcpErrorPercentage = 1150200,
    }
}
