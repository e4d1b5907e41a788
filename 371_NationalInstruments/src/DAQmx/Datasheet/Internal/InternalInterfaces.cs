/*
 * Declares read-only contracts that describe a data acquisition device's capabilities per
 * subsystem, plus the factory that produces them. IDatasheet holds identity and bus details. Each
 * of the six subsystem contracts (analog input and output, digital input and output, counter input
 * and output) lists IDatasheet among its bases, next to a subsystem base. A caller holds an
 * IDatasheetFactory, reads SupportedDevices, and passes a HardwareIdentifier to the matching
 * Create method to get one subsystem view. Consumers can change only one member,
 * UseDatasheetCache; every other member is a getter.
 */
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
    /// <summary>
    /// This is the common surface every subsystem datasheet inherits, so code that only needs
    /// terminals, slot, product or bus details can accept an IDatasheet without knowing the
    /// subsystem.
    /// </summary>
    internal interface IDatasheet
    {
        /// <summary>
        /// Terminal names as plain strings; subsystem contracts add narrower terminal members of
        /// their own, such as SupportedAnalogTerminals or the counter default terminals.
        /// </summary>
        IEnumerable<string> Terminals { get; }
        uint SlotNumber { get;}
        uint ProductIdentifier { get; }
        ProductCategory ProductCategory { get; }
        BusType BusType { get; }
        string DeviceLabel { get; }
        string DeviceName { get; }
        /// <summary>
        /// The fully qualified name binds StorageClass to the NationalInstruments.DAQmx.Internal
        /// namespace, whatever the Api.Internal using directive in this namespace brings into
        /// scope.
        /// </summary>
        NationalInstruments.DAQmx.Internal.StorageClass StorageClass { get; }
        bool IsBankDevice { get; }
        bool IsValid { get; }
        /// <summary>
        /// This is the only setter declared across these interfaces, so a caller can switch caching
        /// on a datasheet it already holds, while all other values stay read-only from the consumer
        /// side.
        /// </summary>
        bool UseDatasheetCache { get; set; }
    }

    /// <summary>
    /// SupportedDevices lists the known devices, and each Create method turns a HardwareIdentifier
    /// into one subsystem view. Eight creation methods cover six interfaces because counter input
    /// and counter output each get a second PFI-line variant.
    /// </summary>
    internal interface IDatasheetFactory
    {
        IEnumerable<DeviceDatasheet> SupportedDevices { get; }
        IAnalogInputDatasheet CreateAnalogInputDatasheet(HardwareIdentifier datasheetIdentifier);
        IAnalogOutputDatasheet CreateAnalogOutputDatasheet(HardwareIdentifier datasheetIdentifier);
        ICounterInputDatasheet CreateCounterInputDatasheet(HardwareIdentifier datasheetIdentifier);
        /// <summary>
        /// This returns the same ICounterInputDatasheet contract as CreateCounterInputDatasheet, so
        /// the two results cannot be told apart by type; the choice between them is made only at
        /// the call site.
        /// </summary>
        ICounterInputDatasheet CreateCounterInputPfiLineDatasheet(HardwareIdentifier datasheetIdentifier);
        ICounterOutputDatasheet CreateCounterOutputDatasheet(HardwareIdentifier datasheetIdentifier);
        /// <summary>
        /// Like the counter input pair, this PFI-line variant shares its return type with
        /// CreateCounterOutputDatasheet.
        /// </summary>
        ICounterOutputDatasheet CreateCounterOutputPfiLineDatasheet(HardwareIdentifier datasheetIdentifier);
        IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier datasheetIdentifier);
        IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier datasheetIdentifier);
    }

    /// <summary>
    /// This is the largest contract. It joins the analog base, the common members and analog filter
    /// capabilities with range tables, sets of supported enum values and their defaults for the
    /// sensor and measurement kinds below.
    /// </summary>
    internal interface IAnalogInputDatasheet : IAnalogDatasheet, IDatasheet, IAnalogFilterCapabilities
    {
        double RangeAttenuation { get; }
        bool AnalogTriggersSupported { get; }
        bool BridgeConfigurationAffectsRange { get; }
        IEnumerable<double> BridgeRanges { get; }
        IEnumerable<double> FullBridgeRanges { get; }
        UnitsPreScaled FullBridgeRangeUnits { get; }
        IEnumerable<double> HalfBridgeRanges { get; }
        UnitsPreScaled HalfBridgeRangeUnits { get; }
        IEnumerable<double> QuarterBridgeRanges { get; }
        UnitsPreScaled QuarterBridgeRangeUnits { get; }
        double DefaultBridgeResistance { get; }
        IEnumerable<double> QuarterBridgeCompletionResistorValues { get; }
        bool CanConfigureBridgeResistance { get; }
        /// <summary>
        /// Several Default members share the enum type of a Supported collection, such as
        /// DefaultVoltageUnit with SupportedVoltageUnits or DefaultADCTimingMode with
        /// SupportedADCTimingModes. A default can therefore be checked directly against its list.
        /// </summary>
        VoltageUnits1 DefaultVoltageUnit { get; }
        bool DigitalTriggersSupported { get; }
        IEnumerable<double> DisplacementRange { get; }
        /// <summary>
        /// Three separate rate limits are exposed (overall, multi-channel, single-channel), and
        /// callers pick the one that matches their channel count.
        /// </summary>
        double MaximumRate { get; }
        double MaximumMultiChannelRate { get; }
        double MaximumSingleChannelRate { get; }
        IEnumerable<string> InternalChannelNames { get; }
        /// <summary>
        /// This is a flag, not an enforced order: nothing in the interface stops a caller from
        /// reading a maximum rate first, so callers that honour it must check it themselves.
        /// </summary>
        bool RequiresSetMinRateBeforeGetMaxRate { get; }
        IEnumerable<string> SupportedDigitalReferenceTerminals { get; }
        IEnumerable<string> SupportedDigitalStartTerminals { get; }
        IEnumerable<string> SupportedAnalogTerminals { get; }
        IEnumerable<ACExcitWireMode> SupportedACExcitationWireModes { get; }
        bool SupportsSensorPower { get; }
        double SensorPowerMinValue { get; }
        double SensorPowerMaxValue { get; }
        IEnumerable<SensorPowerCfg> SupportedSensorPowerCfgs { get; }
        SensorPowerCfg DefaultSensorPowerCfg { get; }
        IEnumerable<SensorPowerType> SupportedSensorPowerTypes { get; }
        SensorPowerType DefaultSensorPowerType { get; }
        double DefaultSensorPowerVoltage { get; }
        IEnumerable<ADCTimingMode> SupportedADCTimingModes { get; }
        ADCTimingMode DefaultADCTimingMode { get; }
        IEnumerable<uint> ADCCustomTimingModeRange { get; }
        IEnumerable<BridgeConfiguration1> SupportedBridgeConfigurations { get; }
        IEnumerable<CurrentShuntResistorLocation1> SupportedShuntResistorLocations { get; }
        IEnumerable<double> ChargeRanges { get; }
        IEnumerable<ChargeUnits> SupportedChargeUnits { get; }
        ChargeUnits DefaultChargeUnit { get; }
        bool SupportsChopEnable { get; }
        bool SupportsShuntCalibration { get; }
        bool SupportsShuntCalibrationSourceConfiguration { get; }
        bool SupportsShuntCalibrationResistanceConfiguration { get; }
        IEnumerable<ShuntCalSelect> SupportedShuntCalibrationSelectValues { get; }
        IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationSources { get; }
        IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationASources { get; }
        IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationBSources { get; }
        IEnumerable<double> SupportedShuntCalibrationResistances { get; }
        IEnumerable<double> SupportedShuntCalibrationAResistances { get; }
        IEnumerable<double> SupportedShuntCalibrationBResistances { get; }
        IEnumerable<ShuntElementLocation> SupportedShuntElementLocations { get; }
        IEnumerable<CJCSource1> SupportedCJCSources { get; }
        IEnumerable<ExcitationSource> SupportedIepeCurrentExcitationSources { get; }
        IEnumerable<ExcitationSource> SupportedNonIepeCurrentExcitationSources{ get; }
        IEnumerable<double> SupportedInternalCurrentExcitationValues { get; }
        IEnumerable<double> SupportedInternalIepeCurrentExcitationValues { get; }
        IEnumerable<double> SupportedInternalVoltageExcitationValues { get; }
        IEnumerable<double> VoltageExcitationFrequencyRange { get; }
        double VoltageExcitationFrequencyInterval { get; }
        IEnumerable<double> SupportedInternalSensorPowerExcitationValues { get; }
        IEnumerable<AIMeasurementType> SupportedMeasurementTypes { get; }
        AIMeasurementType DefaultMeasurementType { get; }
        IEnumerable<RTDType1> SupportedRtdTypes { get; }
        IEnumerable<ResistanceConfiguration> SupportedResistanceResistanceConfigurationTypes { get; }
        IEnumerable<ResistanceConfiguration> SupportedRtdResistanceConfigurationTypes { get; }
        bool CanConfigureCoupling { get; }
        Coupling1 CouplingApiDisabledCoupling { get; }
        IEnumerable<Coupling1> SupportedCouplings { get; }
        Coupling1 DefaultVoltageCoupling { get; }
        IEnumerable<Coupling1> SupportedChargeCouplings { get; }
        IEnumerable<double> RtdResistanceRanges { get; }
        IEnumerable<double> RtdRanges { get; }
        /// <summary>
        /// These three defaults are sequences of doubles rather than single values, unlike scalar
        /// defaults such as DefaultShuntValue or DefaultBridgeResistance.
        /// </summary>
        IEnumerable<double> DefaultRtdRange { get; }
        IEnumerable<double> DefaultThermistorRange { get; }
        IEnumerable<double> DefaultThermocoupleRange { get; }
        /// <summary>
        /// Each letter thermocouple type gets its own range property, eight in all, alongside
        /// ThermocoupleRanges. Supporting another type means adding a property here and to every
        /// implementer.
        /// </summary>
        IEnumerable<double> JThermocoupleRange { get; }
        IEnumerable<double> KThermocoupleRange { get; }
        IEnumerable<double> NThermocoupleRange { get; }
        IEnumerable<double> RThermocoupleRange { get; }
        IEnumerable<double> SThermocoupleRange { get; }
        IEnumerable<double> TThermocoupleRange { get; }
        IEnumerable<double> BThermocoupleRange { get; }
        IEnumerable<double> EThermocoupleRange { get; }
        double DefaultShuntValue { get; }
        IEnumerable<double> ThermistorRanges { get; }
        IEnumerable<double> ThermocoupleRanges { get; }
        IEnumerable<double> VoltageRangesForCurrentRanges { get; }
        IEnumerable<StrainGageBridgeType1> SupportedStrainBridgeConfigurations { get; }
        IEnumerable<ThermocoupleType1> SupportedThermocoupleTypes { get; }
        IEnumerable<ExcitationSource> SupportedVoltageExcitationSources { get; }
        IEnumerable<ExcitationSource> SupportedSensorPowerExcitationSources { get; }
        IEnumerable<VoltageUnits1> SupportedVoltageUnits { get; }
        bool TerminalConfigurationAffectsRange { get; }
        IEnumerable<AccelUnits2> SupportedAccelerometerUnits { get; }
        AccelUnits2 DefaultAccelerometerUnit { get; }
        IEnumerable<AccelSensitivityUnits1> SupportedAccelerometerSensitivityUnits { get; }
        AccelSensitivityUnits1 DefaultAccelerometerSensitivityUnit { get; }
        IEnumerable<BridgeUnits> SupportedBridgeUnits { get; }
        BridgeUnits DefaultBridgeUnit { get; }
        IEnumerable<ForceUnits> SupportedBridgeForceUnits { get; }
        ForceUnits DefaultBridgeForceUnit { get; }
        IEnumerable<PressureUnits> SupportedBridgePressureUnits { get; }
        PressureUnits DefaultBridgePressureUnit { get; }
        IEnumerable<StrainUnits1> SupportedBridgeStrainUnits { get; }
        StrainUnits1 DefaultBridgeStrainUnit { get; }
        IEnumerable<TorqueUnits> SupportedBridgeTorqueUnits { get; }
        TorqueUnits DefaultBridgeTorqueUnit { get; }
        IEnumerable<LengthUnits2> SupportedLvdtUnits { get; }
        LengthUnits2 DefaultLvdtUnit { get; }
        IEnumerable<AngleUnits1> SupportedRvdtUnits { get; }
        AngleUnits1 DefaultRvdtUnit { get; }
        IEnumerable<ForceUnits1> SupportedDynamicForceUnits { get; }
        ForceUnits1 DefaultDynamicForceUnit { get; }
        IEnumerable<ForceIEPESensorSensitivityUnits> SupportedDynamicForceSensitivityUnits { get; }
        ForceIEPESensorSensitivityUnits DefaultDynamicForceSensitivityUnit { get; }
        IEnumerable<LengthUnits2> SupportedProximityProbeUnits { get; }
        LengthUnits2 DefaultProximityProbeUnit { get; }
        IEnumerable<EddyCurrentProxProbeSensitivityUnits> SupportedProximityProbeSensitvityUnits { get; }
        EddyCurrentProxProbeSensitivityUnits DefaultProximityProbeSensitivityUnit { get; }
        IEnumerable<SoundPressureUnits1> SupportedSoundPressureUnits { get; }
        SoundPressureUnits1 DefaultSoundPressureUnit { get; }
        IEnumerable<SoundPressureUnits1> SupportedSoundPressureSensitivityUnits { get; }
        SoundPressureUnits1 DefaultSoundPressureSensitivityUnit { get; }
        IEnumerable<ResistanceUnits1> SupportedResistanceUnits { get; }
        ResistanceUnits1 DefaultResistanceUnit { get; }
        IEnumerable<TemperatureUnits1> SupportedTemperatureUnits { get; }
        TemperatureUnits1 DefaultTemperatureUnit { get; }
        IEnumerable<VelocityUnits> SupportedVelocityUnits { get; }
        VelocityUnits DefaultVelocityUnit { get; }
        IEnumerable<VelocityIEPESensorSensitivityUnits> SupportedVelocitySensitivityUnits { get; }
        VelocityIEPESensorSensitivityUnits DefaultVelocitySensitivityUnit { get; }
        IEnumerable<InputTermCfg> SupportedTerminalConfigurations { get; }
        IEnumerable<ResistanceConfiguration> SupportedThermistorResistanceConfigurations { get; }
        IEnumerable<double> IepeVoltageRanges { get; }
        IEnumerable<double> ResistanceRanges { get; }
        /// <summary>
        /// SlowSamplePeriod and PollInterval are bare doubles, and the contract fixes no unit for
        /// them, so implementers and callers must agree on one.
        /// </summary>
        bool IsSlowModule { get; }
        double SlowSamplePeriod { get; }
        double PollInterval { get; }
        /// <summary>
        /// The IDictionary indexer throws KeyNotFoundException for a measurement type with no
        /// entry, so callers that may ask for an absent type should use TryGetValue.
        /// </summary>
        IDictionary<AIMeasurementType, IEnumerable<double>> SupportedLowpassFilterCutoffsForMeasurementType { get; }
        bool TimeTriggersSupported { get; }
        InputTermCfg DefaultTerminalConfiguration { get; }
        IEnumerable<double> RangesByTerminalConfigurationDifferential { get; }
        IEnumerable<double> RangesByTerminalConfigurationRSE { get; }
        IEnumerable<double> SupportedTimebaseRates { get; }
        bool SupportsPowerFaultDetection { get; }
        bool SupportsCurrentThresholdDetection { get; }
        bool SimultaneousSamplingSupported { get; }
        /// <summary>
        /// This is keyed by double, so a lookup needs an exactly equal excitation value unless the
        /// implementation supplies its own comparer. For example, a computed 2.4999999 will not
        /// find an entry stored under 2.5.
        /// </summary>
        IDictionary<double, IEnumerable<double>> BridgeRangesForExcitationValue { get; }
        IEnumerable<double> ADCConvertRateForCustomTimingModes { get; }
        IEnumerable<AutoZeroType1> SupportedAutoZeroModes { get; }
        bool SupportsHwTeds { get; }
    }

    /// <summary>
    /// This contract declares its own MaximumRate. IDatasheet carries no rate, so code that holds
    /// only an IDatasheet must cast to a subsystem interface to read one.
    /// </summary>
    internal interface IAnalogOutputDatasheet : IAnalogDatasheet, IDatasheet
    {
        IEnumerable<AOOutputChannelType> SupportedOutputTypes { get; }
        IEnumerable<VoltageUnits2> SupportedVoltageUnits { get; }
        VoltageUnits2 DefaultVoltageUnit { get; }
        double MaximumRate { get;  }
    }

    /// <summary>
    /// This is the intermediate base shared by digital input and digital output, so line lists,
    /// direction group size and sample-clock support are implemented once per digital datasheet.
    /// </summary>
    internal interface IDigitalDatasheet : IDatasheet
    {
        IEnumerable<string> PhysicalLines { get; }
        int LineDirectionGroupSize { get; }
        bool SupportsSampleClock { get; }
    }

    /// <summary>
    /// Listing IDatasheet again next to IDigitalDatasheet adds no members, because they already
    /// arrive through IDigitalDatasheet; an implementer supplies each IDatasheet member once.
    /// </summary>
    internal interface IDigitalInputDatasheet : IDigitalDatasheet, IDatasheet
    {
        double MaximumRate { get; }
        double MinimumRate { get; }
        /// <summary>
        /// ICounterInputDatasheet also declares SupportsDigitalFilter and
        /// CustomDigitalFilterMinimumPulseWidthRanges, but separately, so no common interface lets
        /// code handle digital and counter filters alike. Discrete widths exist only here.
        /// </summary>
        bool SupportsDigitalFilter { get; }
        IEnumerable<double> CustomDigitalFilterMinimumPulseWidthRanges { get; }
        IEnumerable<double> SupportedDiscreteDigitalFilterMinimumPulseWidths { get; }
    }

    internal interface IDigitalOutputDatasheet : IDigitalDatasheet, IDatasheet
    {
        double MaximumRate { get; }
    }

    /// <summary>
    /// This is the base for both counter directions. It adds size and timebase limits plus the PFI
    /// line and channel names. MaximumSize is unsigned while MaximumTimebase is a signed int.
    /// </summary>
    internal interface ICounterDatasheet : IDatasheet
    {
        uint MaximumSize { get; }
        int MaximumTimebase { get; }
        IEnumerable<string> PhysicalPfiLines { get; }
        IEnumerable<string> PhysicalChannels { get; }
    }

    /// <summary>
    /// Counter input shares IAnalogFilterCapabilities with analog input, so filter-handling code
    /// can take either datasheet through that one interface.
    /// </summary>
    internal interface ICounterInputDatasheet : ICounterDatasheet, IDatasheet, IAnalogFilterCapabilities
    {
        double MinimumRate { get; }
        string DutyCycleDefaultTerminal { get; }
        string EventCounterDefaultTerminal { get; }
        string FrequencyCounterDefaultTerminal { get; }
        string PulseWidthCounterDefaultTerminal { get; }
        /// <summary>
        /// Position decoding gets three default terminals (A, B, Z), while velocity gets only A and
        /// B.
        /// </summary>
        string PositionDefaultTerminalA { get; }
        string PositionDefaultTerminalB { get; }
        string PositionDefaultTerminalZ { get; }
        string VelocityDefaultTerminalA { get; }
        string VelocityDefaultTerminalB { get; }
        double AngularDefaultPulseRatio { get; }
        double LinearDefaultPulseRatio { get; }
        EncoderType2 EncoderDefaultDecodingType { get; }
        /// <summary>
        /// Eight defaults cover the grid of angular or linear, position or velocity, maximum or
        /// minimum, and each is a single double.
        /// </summary>
        double AngularPositionDefaultMaximumValue { get; }
        double LinearPositionDefaultMaximumValue { get; }
        double AngularVelocityDefaultMaximumValue { get; }
        double LinearVelocityDefaultMaximumValue { get; }
        double AngularPositionDefaultMinimumValue { get; }
        double LinearPositionDefaultMinimumValue { get; }
        double AngularVelocityDefaultMinimumValue { get; }
        double LinearVelocityDefaultMinimumValue { get; }
        IEnumerable<double> FrequencyRange { get; }
        IEnumerable<Edge1> SupportedActiveEdges { get; }
        IEnumerable<CountDirection1> SupportedCountDirections { get; }
        IEnumerable<SourceSelection> SupportedCountDirectionControlTypes { get; }
        /// <summary>
        /// This has the same name as the analog input member but uses CIMeasurementType, so a class
        /// implementing both interfaces must implement at least one of them explicitly.
        /// </summary>
        IEnumerable<CIMeasurementType> SupportedMeasurementTypes { get; }
        IEnumerable<SourceSelection> SupportedResetControlTypes { get; }
        IEnumerable<SampleTimingType> SupportedTimingTypes { get; }
        bool SupportsMultipleCounters { get; }
        CounterFrequencyMethod FrequencyMeasurementMethod { get; }
        IEnumerable<InputTermCfg> SupportedTerminalConfigurations { get; }
        /// <summary>
        /// The threshold and hysteresis members each pair support flags with a range and a default.
        /// The range is a sequence of doubles, and the default is one scalar.
        /// </summary>
        bool SupportsVoltageThreshold { get; }
        bool SupportsPerTerminalVoltageThreshold { get; }
        IEnumerable<double> VoltageThresholdRange { get; }
        double DefaultVoltageThreshold { get; }
        bool SupportsPerTerminalHysteresis { get; }
        IEnumerable<double> HysteresisRange { get; }
        double DefaultHysteresis { get; }
        IEnumerable<LogicLvlBehavior> SupportedLogicLevelBehaviors { get; }
        bool SupportsDigitalFilter { get; }
        IEnumerable<double> CustomDigitalFilterMinimumPulseWidthRanges { get; }
    }

    /// <summary>
    /// Counter output adds only one default terminal to the shared counter base; all its other
    /// capabilities come from ICounterDatasheet and IDatasheet.
    /// </summary>
    internal interface ICounterOutputDatasheet : ICounterDatasheet, IDatasheet
    {
        string PulseFrequencyOutDefaultTerminal { get; }
    }
}
