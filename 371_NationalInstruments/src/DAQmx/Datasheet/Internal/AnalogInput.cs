/*
 * Exposes an analog-input device datasheet as typed, read-only properties over a JSON token.
 * Nearly every property passes its own name, via nameof, as the key to the base helpers
 * GetAttributeValue, GetAttributeEnumValue or GetAttributeEnumValues, and returns the converted
 * result. No value is cached here, so each access repeats the lookup. InternalChannelNames walks
 * the measurement token directly, and the two dictionary properties turn JSON arrays of objects
 * into keyed maps. Construction only forwards arguments to the base, and the two overrides at the
 * end return constant key strings.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
    /// <summary>
    /// Declares no fields of its own; every property gets its value through members of
    /// DeviceDatasheet, so this class holds no state beyond what the base constructor sets up.
    /// </summary>
    internal sealed class AnalogInput : DeviceDatasheet, IAnalogInputDatasheet
    {
        /// <summary>
        /// Forwards all four arguments unchanged to the matching base constructor, including the
        /// accessory product identifier; no validation or extra setup happens in this class.
        /// </summary>
        public AnalogInput(JToken deviceToken, uint productIdentifier, string channel, uint accessoryProductIdentifier)
            : base(deviceToken, productIdentifier, channel, accessoryProductIdentifier)
        {
        }

        /// <summary>
        /// Overload without an accessory product identifier; it chains to the three-argument base
        /// constructor and adds nothing of its own, so any difference between the two overloads
        /// comes only from which base constructor runs.
        /// </summary>
        public AnalogInput(JToken deviceToken, uint productIdentifier, string channel)
            : base(deviceToken, productIdentifier, channel)
        {
        }

        /// <summary>
        /// Like every expression-bodied property here, this re-runs the lookup on each get. The key
        /// is the string nameof produces, here "RangeAttenuation", so renaming a property also
        /// renames the JSON attribute it reads, and the property name must match the datasheet key
        /// exactly.
        /// </summary>
        public double RangeAttenuation => GetAttributeValue<double>(nameof(RangeAttenuation));

        /// <summary>
        /// AnalogTriggersSupported, DigitalTriggersSupported and TimeTriggersSupported are three
        /// independent boolean keys; nothing in this class combines them or derives one from
        /// another.
        /// </summary>
        public bool AnalogTriggersSupported => GetAttributeValue<bool>(nameof(AnalogTriggersSupported));

        public bool BridgeConfigurationAffectsRange => GetAttributeValue<bool>(nameof(BridgeConfigurationAffectsRange));

        /// <summary>
        /// Array attributes are requested as a concrete array type and handed back through the
        /// IEnumerable interface. The element type passed to the helper, double here, decides the
        /// element type callers see.
        /// </summary>
        public IEnumerable<double> BridgeRanges => GetAttributeValue<double[]>(nameof(BridgeRanges));

        public IEnumerable<double> FullBridgeRanges => GetAttributeValue<double[]>(nameof(FullBridgeRanges));

        /// <summary>
        /// Unlike most single enum members in this class, this one goes through GetAttributeValue
        /// with the enum type rather than GetAttributeEnumValue, so its conversion is whatever
        /// GetAttributeValue does for that type argument.
        /// </summary>
        public UnitsPreScaled FullBridgeRangeUnits => GetAttributeValue<UnitsPreScaled>(nameof(FullBridgeRangeUnits));

        public IEnumerable<double> HalfBridgeRanges => GetAttributeValue<double[]>(nameof(HalfBridgeRanges));

        public UnitsPreScaled HalfBridgeRangeUnits => GetAttributeValue<UnitsPreScaled>(nameof(HalfBridgeRangeUnits));

        public IEnumerable<double> QuarterBridgeRanges => GetAttributeValue<double[]>(nameof(QuarterBridgeRanges));

        public UnitsPreScaled QuarterBridgeRangeUnits => GetAttributeValue<UnitsPreScaled>(nameof(QuarterBridgeRangeUnits));

        public double DefaultBridgeResistance => GetAttributeValue<double>(nameof(DefaultBridgeResistance));

        public IEnumerable<double> QuarterBridgeCompletionResistorValues => GetAttributeValue<double[]>(nameof(QuarterBridgeCompletionResistorValues));

        public bool CanConfigureBridgeResistance => GetAttributeValue<bool>(nameof(CanConfigureBridgeResistance));

        /// <summary>
        /// Single enum values here mostly use GetAttributeEnumValue, and enum sequences mostly use
        /// GetAttributeEnumValues. A new enum member normally follows the same pairing as its
        /// neighbours.
        /// </summary>
        public VoltageUnits1 DefaultVoltageUnit => GetAttributeEnumValue<VoltageUnits1>(nameof(DefaultVoltageUnit));

        public bool DigitalTriggersSupported => GetAttributeValue<bool>(nameof(DigitalTriggersSupported));

        public IEnumerable<double> DisplacementRange => GetAttributeValue<double[]>(nameof(DisplacementRange));

        /// <summary>
        /// MinimumRate, MaximumRate and the multi- and single-channel maxima are four separate
        /// keys; nothing here relates or orders them, so any consistency between them comes from
        /// the datasheet data itself.
        /// </summary>
        public double MinimumRate => GetAttributeValue<double>(nameof(MinimumRate));

        public double MaximumRate => GetAttributeValue<double>(nameof(MaximumRate));

        public double MaximumMultiChannelRate => GetAttributeValue<double>(nameof(MaximumMultiChannelRate));

        public double MaximumSingleChannelRate => GetAttributeValue<double>(nameof(MaximumSingleChannelRate));

        /// <summary>
        /// Unlike the other sequences, this one does not use an attribute helper; it reads the
        /// Properties section of the measurement token by hand and never returns null.
        /// </summary>
        public IEnumerable<string> InternalChannelNames
        {
            get
            {
                // MeasurementToken comes from the base class. Indexing a JToken by a property name
                // it lacks yields null, which is why the result is tested before indexing deeper;
                // indexing a null reference would throw.
                var propertiesToken = MeasurementToken["Properties"];
                if (propertiesToken == null)
                {
                    // A missing Properties section is treated as having no internal channels, so
                    // callers get an empty sequence instead of null and can enumerate without a
                    // check.
                    return Enumerable.Empty<string>();
                }

                // The null-conditional covers a missing InternalChannels entry the same way.
                // Values<string>() is lazy, so each child is converted to string only when the
                // caller enumerates. Example: "InternalChannels": ["x", "y"] yields "x" then "y",
                // in array order.
                return propertiesToken["InternalChannels"]?.Values<string>() ?? Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// This flag only reports the datasheet entry; no code in this class orders rate reads or
        /// writes based on it, so any caller that cares must consult it itself.
        /// </summary>
        public bool RequiresSetMinRateBeforeGetMaxRate => GetAttributeValue<bool>(nameof(RequiresSetMinRateBeforeGetMaxRate));

        /// <summary>
        /// Reads the key "PhysicalChannels" through the generic helper; PhysicalChannelsKey at the
        /// bottom is a separate override returning "Channels", and it is not the key this property
        /// passes.
        /// </summary>
        public IEnumerable<string> PhysicalChannels => GetAttributeValue<string[]>(nameof(PhysicalChannels));

        public IEnumerable<string> SupportedDigitalReferenceTerminals => GetAttributeValue<string[]>(nameof(SupportedDigitalReferenceTerminals));

        public IEnumerable<string> SupportedDigitalStartTerminals => GetAttributeValue<string[]>(nameof(SupportedDigitalStartTerminals));

        public IEnumerable<string> SupportedAnalogTerminals => GetAttributeValue<string[]>(nameof(SupportedAnalogTerminals));

        /// <summary>
        /// Enum sequences come back as IEnumerable of the enum type; the element type given to
        /// GetAttributeEnumValues, ACExcitWireMode here, is the only thing that differs between
        /// such members.
        /// </summary>
        public IEnumerable<ACExcitWireMode> SupportedACExcitationWireModes => GetAttributeEnumValues<ACExcitWireMode>(nameof(SupportedACExcitationWireModes));

        public bool SupportsSensorPower => GetAttributeValue<bool>(nameof(SupportsSensorPower));

        public double SensorPowerMinValue => GetAttributeValue<double>(nameof(SensorPowerMinValue));

        public double SensorPowerMaxValue => GetAttributeValue<double>(nameof(SensorPowerMaxValue));

        public IEnumerable<SensorPowerType> SupportedSensorPowerTypes => GetAttributeEnumValues<SensorPowerType>(nameof(SupportedSensorPowerTypes));
        
        public IEnumerable<SensorPowerCfg> SupportedSensorPowerCfgs => GetAttributeEnumValues<SensorPowerCfg>(nameof(SupportedSensorPowerCfgs));

        public SensorPowerCfg DefaultSensorPowerCfg => GetAttributeEnumValue<SensorPowerCfg>(nameof(DefaultSensorPowerCfg));

        public SensorPowerType DefaultSensorPowerType => GetAttributeEnumValue<SensorPowerType>(nameof(DefaultSensorPowerType));

        public double DefaultSensorPowerVoltage => GetAttributeValue<double>(nameof(DefaultSensorPowerVoltage));

        public IEnumerable<ADCTimingMode> SupportedADCTimingModes => GetAttributeEnumValues<ADCTimingMode>(nameof(SupportedADCTimingModes));

        public ADCTimingMode DefaultADCTimingMode => GetAttributeEnumValue<ADCTimingMode>(nameof(DefaultADCTimingMode));

        /// <summary>
        /// Typed uint[], unlike the double[] ranges around it, so the helper must produce unsigned
        /// integers for this key.
        /// </summary>
        public IEnumerable<uint> ADCCustomTimingModeRange => GetAttributeValue<uint[]>(nameof(ADCCustomTimingModeRange));

        public IEnumerable<BridgeConfiguration1> SupportedBridgeConfigurations => GetAttributeEnumValues<BridgeConfiguration1>(nameof(SupportedBridgeConfigurations));

        public IEnumerable<CurrentShuntResistorLocation1> SupportedShuntResistorLocations => GetAttributeEnumValues<CurrentShuntResistorLocation1>(nameof(SupportedShuntResistorLocations));

        public IEnumerable<double> ChargeRanges => GetAttributeValue<double[]>(nameof(ChargeRanges));

        public IEnumerable<ChargeUnits> SupportedChargeUnits => GetAttributeEnumValues<ChargeUnits>(nameof(SupportedChargeUnits));

        public ChargeUnits DefaultChargeUnit => GetAttributeEnumValue<ChargeUnits>(nameof(DefaultChargeUnit));

        /// <summary>
        /// The chop, shunt calibration and shunt element flags and lists from here to
        /// SupportedShuntElementLocations are separate keys; nothing here checks, for example, that
        /// the source or resistance lists are empty when calibration is unsupported.
        /// </summary>
        public bool SupportsChopEnable => GetAttributeValue<bool>(nameof(SupportsChopEnable));

        public bool SupportsShuntCalibration => GetAttributeValue<bool>(nameof(SupportsShuntCalibration));

        public bool SupportsShuntCalibrationSourceConfiguration => GetAttributeValue<bool>(nameof(SupportsShuntCalibrationSourceConfiguration));

        public bool SupportsShuntCalibrationResistanceConfiguration => GetAttributeValue<bool>(nameof(SupportsShuntCalibrationResistanceConfiguration));

        public IEnumerable<ShuntCalSelect> SupportedShuntCalibrationSelectValues => GetAttributeEnumValues<ShuntCalSelect>(nameof(SupportedShuntCalibrationSelectValues));

        public IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationSources => GetAttributeEnumValues<BridgeShuntCalSource>(nameof(SupportedBridgeShuntCalibrationSources));

        public IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationASources => GetAttributeEnumValues<BridgeShuntCalSource>(nameof(SupportedBridgeShuntCalibrationASources));

        public IEnumerable<BridgeShuntCalSource> SupportedBridgeShuntCalibrationBSources => GetAttributeEnumValues<BridgeShuntCalSource>(nameof(SupportedBridgeShuntCalibrationBSources));

        public IEnumerable<double> SupportedShuntCalibrationResistances => GetAttributeValue<double[]>(nameof(SupportedShuntCalibrationResistances));

        public IEnumerable<double> SupportedShuntCalibrationAResistances => GetAttributeValue<double[]>(nameof(SupportedShuntCalibrationAResistances));

        public IEnumerable<double> SupportedShuntCalibrationBResistances => GetAttributeValue<double[]>(nameof(SupportedShuntCalibrationBResistances));

        public IEnumerable<ShuntElementLocation> SupportedShuntElementLocations => GetAttributeEnumValues<ShuntElementLocation>(nameof(SupportedShuntElementLocations));

        public IEnumerable<double> CurrentRanges => GetAttributeValue<double[]>(nameof(CurrentRanges));

        public IEnumerable<CJCSource1> SupportedCJCSources => GetAttributeEnumValues<CJCSource1>(nameof(SupportedCJCSources));

        /// <summary>
        /// IEPE and non-IEPE current excitation sources are read from two distinct keys, and the
        /// matching internal excitation values below are two more keys; this class pairs none of
        /// them.
        /// </summary>
        public IEnumerable<ExcitationSource> SupportedIepeCurrentExcitationSources => GetAttributeEnumValues<ExcitationSource>(nameof(SupportedIepeCurrentExcitationSources));

        public IEnumerable<ExcitationSource> SupportedNonIepeCurrentExcitationSources => GetAttributeEnumValues<ExcitationSource>(nameof(SupportedNonIepeCurrentExcitationSources));

        public IEnumerable<double> SupportedInternalCurrentExcitationValues => GetAttributeValue<double[]>(nameof(SupportedInternalCurrentExcitationValues));

        public IEnumerable<double> SupportedInternalIepeCurrentExcitationValues => GetAttributeValue<double[]>(nameof(SupportedInternalIepeCurrentExcitationValues));

        public IEnumerable<double> SupportedInternalVoltageExcitationValues => GetAttributeValue<double[]>(nameof(SupportedInternalVoltageExcitationValues));

        public IEnumerable<double> VoltageExcitationFrequencyRange => GetAttributeValue<double[]>(nameof(VoltageExcitationFrequencyRange));

        public double VoltageExcitationFrequencyInterval => GetAttributeValue<double>(nameof(VoltageExcitationFrequencyInterval));

        public IEnumerable<double> SupportedInternalSensorPowerExcitationValues => GetAttributeValue<double[]>(nameof(SupportedInternalSensorPowerExcitationValues));

        public IEnumerable<AIMeasurementType> SupportedMeasurementTypes => GetAttributeEnumValues<AIMeasurementType>(nameof(SupportedMeasurementTypes));

        public AIMeasurementType DefaultMeasurementType => GetAttributeEnumValue<AIMeasurementType>(nameof(DefaultMeasurementType));

        public IEnumerable<RTDType1> SupportedRtdTypes => GetAttributeEnumValues<RTDType1>(nameof(SupportedRtdTypes));

        public IEnumerable<ResistanceConfiguration> SupportedResistanceResistanceConfigurationTypes => GetAttributeEnumValues<ResistanceConfiguration>(nameof(SupportedResistanceResistanceConfigurationTypes));

        public IEnumerable<ResistanceConfiguration> SupportedRtdResistanceConfigurationTypes => GetAttributeEnumValues<ResistanceConfiguration>(nameof(SupportedRtdResistanceConfigurationTypes));

        /// <summary>
        /// CanConfigureCoupling, CouplingApiDisabledCoupling and the coupling lists are independent
        /// lookups; no logic here chooses a coupling from the capability flag.
        /// </summary>
        public bool CanConfigureCoupling => GetAttributeValue<bool>(nameof(CanConfigureCoupling));

        public Coupling1 CouplingApiDisabledCoupling => GetAttributeEnumValue<Coupling1>(nameof(CouplingApiDisabledCoupling));

        public IEnumerable<Coupling1> SupportedCouplings => GetAttributeEnumValues<Coupling1>(nameof(SupportedCouplings));

        public Coupling1 DefaultVoltageCoupling => GetAttributeEnumValue<Coupling1>(nameof(DefaultVoltageCoupling));

        public IEnumerable<Coupling1> SupportedChargeCouplings => GetAttributeEnumValues<Coupling1>(nameof(SupportedChargeCouplings));

        public IEnumerable<double> RtdResistanceRanges => GetAttributeValue<double[]>(nameof(RtdResistanceRanges));

        public IEnumerable<double> RtdRanges => GetAttributeValue<double[]>(nameof(RtdRanges));

        /// <summary>
        /// The default ranges for RTD, thermistor and thermocouple are read as double[] sequences,
        /// not single numbers, in the same way as the per-type thermocouple ranges below.
        /// </summary>
        public IEnumerable<double> DefaultRtdRange => GetAttributeValue<double[]>(nameof(DefaultRtdRange));

        public IEnumerable<double> DefaultThermistorRange => GetAttributeValue<double[]>(nameof(DefaultThermistorRange));

        public IEnumerable<double> DefaultThermocoupleRange => GetAttributeValue<double[]>(nameof(DefaultThermocoupleRange));

        /// <summary>
        /// One key per thermocouple letter, each fetched on its own; supporting another type means
        /// adding a property whose name equals its JSON key.
        /// </summary>
        public IEnumerable<double> JThermocoupleRange => GetAttributeValue<double[]>(nameof(JThermocoupleRange));

        public IEnumerable<double> KThermocoupleRange => GetAttributeValue<double[]>(nameof(KThermocoupleRange));

        public IEnumerable<double> NThermocoupleRange => GetAttributeValue<double[]>(nameof(NThermocoupleRange));

        public IEnumerable<double> RThermocoupleRange => GetAttributeValue<double[]>(nameof(RThermocoupleRange));

        public IEnumerable<double> SThermocoupleRange => GetAttributeValue<double[]>(nameof(SThermocoupleRange));

        public IEnumerable<double> TThermocoupleRange => GetAttributeValue<double[]>(nameof(TThermocoupleRange));

        public IEnumerable<double> BThermocoupleRange => GetAttributeValue<double[]>(nameof(BThermocoupleRange));

        public IEnumerable<double> EThermocoupleRange => GetAttributeValue<double[]>(nameof(EThermocoupleRange));

        public double DefaultShuntValue => GetAttributeValue<double>(nameof(DefaultShuntValue));

        public IEnumerable<double> ThermistorRanges => GetAttributeValue<double[]>(nameof(ThermistorRanges));

        public IEnumerable<double> ThermocoupleRanges => GetAttributeValue<double[]>(nameof(ThermocoupleRanges));

        public IEnumerable<double> VoltageRangesForCurrentRanges => GetAttributeValue<double[]>(nameof(VoltageRangesForCurrentRanges));

        public IEnumerable<StrainGageBridgeType1> SupportedStrainBridgeConfigurations => GetAttributeEnumValues<StrainGageBridgeType1>(nameof(SupportedStrainBridgeConfigurations));

        public IEnumerable<ThermocoupleType1> SupportedThermocoupleTypes => GetAttributeEnumValues<ThermocoupleType1>(nameof(SupportedThermocoupleTypes));

        public IEnumerable<SampleTimingType> SupportedTimingTypes => GetAttributeEnumValues<SampleTimingType>(nameof(SupportedTimingTypes));

        public IEnumerable<ExcitationSource> SupportedVoltageExcitationSources => GetAttributeEnumValues<ExcitationSource>(nameof(SupportedVoltageExcitationSources));

        public IEnumerable<ExcitationSource> SupportedSensorPowerExcitationSources => GetAttributeEnumValues<ExcitationSource>(nameof(SupportedSensorPowerExcitationSources));

        public IEnumerable<VoltageUnits1> SupportedVoltageUnits => GetAttributeEnumValues<VoltageUnits1>(nameof(SupportedVoltageUnits));

        public bool TerminalConfigurationAffectsRange => GetAttributeValue<bool>(nameof(TerminalConfigurationAffectsRange));

        /// <summary>
        /// From here, each measurement kind has a Supported sequence and a Default single value.
        /// They are paired only by naming; no code here checks that the default appears among the
        /// supported values.
        /// </summary>
        public IEnumerable<AccelUnits2> SupportedAccelerometerUnits => GetAttributeEnumValues<AccelUnits2>(nameof(SupportedAccelerometerUnits));

        public AccelUnits2 DefaultAccelerometerUnit => GetAttributeEnumValue<AccelUnits2>(nameof(DefaultAccelerometerUnit));

        public IEnumerable<AccelSensitivityUnits1> SupportedAccelerometerSensitivityUnits => GetAttributeEnumValues<AccelSensitivityUnits1>(nameof(SupportedAccelerometerSensitivityUnits));

        public AccelSensitivityUnits1 DefaultAccelerometerSensitivityUnit => GetAttributeEnumValue<AccelSensitivityUnits1>(nameof(DefaultAccelerometerSensitivityUnit));

        public IEnumerable<BridgeUnits> SupportedBridgeUnits => GetAttributeEnumValues<BridgeUnits>(nameof(SupportedBridgeUnits));

        public BridgeUnits DefaultBridgeUnit => GetAttributeEnumValue<BridgeUnits>(nameof(DefaultBridgeUnit));

        public IEnumerable<ForceUnits> SupportedBridgeForceUnits => GetAttributeEnumValues<ForceUnits>(nameof(SupportedBridgeForceUnits));

        public ForceUnits DefaultBridgeForceUnit => GetAttributeEnumValue<ForceUnits>(nameof(DefaultBridgeForceUnit));

        public IEnumerable<PressureUnits> SupportedBridgePressureUnits => GetAttributeEnumValues<PressureUnits>(nameof(SupportedBridgePressureUnits));

        public PressureUnits DefaultBridgePressureUnit => GetAttributeEnumValue<PressureUnits>(nameof(DefaultBridgePressureUnit));

        public IEnumerable<StrainUnits1> SupportedBridgeStrainUnits => GetAttributeEnumValues<StrainUnits1>(nameof(SupportedBridgeStrainUnits));

        public StrainUnits1 DefaultBridgeStrainUnit => GetAttributeEnumValue<StrainUnits1>(nameof(DefaultBridgeStrainUnit));

        public IEnumerable<TorqueUnits> SupportedBridgeTorqueUnits => GetAttributeEnumValues<TorqueUnits>(nameof(SupportedBridgeTorqueUnits));

        public TorqueUnits DefaultBridgeTorqueUnit => GetAttributeEnumValue<TorqueUnits>(nameof(DefaultBridgeTorqueUnit));
        
        public IEnumerable<CurrentUnits1> SupportedCurrentUnits => GetAttributeEnumValues<CurrentUnits1>(nameof(SupportedCurrentUnits));

        public CurrentUnits1 DefaultCurrentUnit => GetAttributeEnumValue<CurrentUnits1>(nameof(DefaultCurrentUnit));

        public IEnumerable<LengthUnits2> SupportedLvdtUnits => GetAttributeEnumValues<LengthUnits2>(nameof(SupportedLvdtUnits));

        public LengthUnits2 DefaultLvdtUnit => GetAttributeEnumValue<LengthUnits2>(nameof(DefaultLvdtUnit));

        public IEnumerable<AngleUnits1> SupportedRvdtUnits => GetAttributeEnumValues<AngleUnits1>(nameof(SupportedRvdtUnits));

        public AngleUnits1 DefaultRvdtUnit => GetAttributeEnumValue<AngleUnits1>(nameof(DefaultRvdtUnit));

        public IEnumerable<ForceUnits1> SupportedDynamicForceUnits => GetAttributeEnumValues<ForceUnits1>(nameof(SupportedDynamicForceUnits));

        public ForceUnits1 DefaultDynamicForceUnit => GetAttributeEnumValue<ForceUnits1>(nameof(DefaultDynamicForceUnit));

        public IEnumerable<ForceIEPESensorSensitivityUnits> SupportedDynamicForceSensitivityUnits => GetAttributeEnumValues<ForceIEPESensorSensitivityUnits>(nameof(SupportedDynamicForceSensitivityUnits));

        public ForceIEPESensorSensitivityUnits DefaultDynamicForceSensitivityUnit => GetAttributeEnumValue<ForceIEPESensorSensitivityUnits>(nameof(DefaultDynamicForceSensitivityUnit));

        public IEnumerable<LengthUnits2> SupportedProximityProbeUnits => GetAttributeEnumValues<LengthUnits2>(nameof(SupportedProximityProbeUnits));

        public LengthUnits2 DefaultProximityProbeUnit => GetAttributeEnumValue<LengthUnits2>(nameof(DefaultProximityProbeUnit));

        public IEnumerable<EddyCurrentProxProbeSensitivityUnits> SupportedProximityProbeSensitvityUnits => GetAttributeEnumValues<EddyCurrentProxProbeSensitivityUnits>(nameof(SupportedProximityProbeSensitvityUnits));

        public EddyCurrentProxProbeSensitivityUnits DefaultProximityProbeSensitivityUnit => GetAttributeEnumValue<EddyCurrentProxProbeSensitivityUnits>(nameof(DefaultProximityProbeSensitivityUnit));

        public IEnumerable<SoundPressureUnits1> SupportedSoundPressureUnits => GetAttributeEnumValues<SoundPressureUnits1>(nameof(SupportedSoundPressureUnits));

        public SoundPressureUnits1 DefaultSoundPressureUnit => GetAttributeEnumValue<SoundPressureUnits1>(nameof(DefaultSoundPressureUnit));

        public IEnumerable<SoundPressureUnits1> SupportedSoundPressureSensitivityUnits => GetAttributeEnumValues<SoundPressureUnits1>(nameof(SupportedSoundPressureSensitivityUnits));

        public SoundPressureUnits1 DefaultSoundPressureSensitivityUnit => GetAttributeEnumValue<SoundPressureUnits1>(nameof(DefaultSoundPressureSensitivityUnit));

        public IEnumerable<ResistanceUnits1> SupportedResistanceUnits => GetAttributeEnumValues<ResistanceUnits1>(nameof(SupportedResistanceUnits));

        public ResistanceUnits1 DefaultResistanceUnit => GetAttributeEnumValue<ResistanceUnits1>(nameof(DefaultResistanceUnit));

        public IEnumerable<TemperatureUnits1> SupportedTemperatureUnits => GetAttributeEnumValues<TemperatureUnits1>(nameof(SupportedTemperatureUnits));

        public TemperatureUnits1 DefaultTemperatureUnit => GetAttributeEnumValue<TemperatureUnits1>(nameof(DefaultTemperatureUnit));

        public IEnumerable<VelocityUnits> SupportedVelocityUnits => GetAttributeEnumValues<VelocityUnits>(nameof(SupportedVelocityUnits));

        public VelocityUnits DefaultVelocityUnit => GetAttributeEnumValue<VelocityUnits>(nameof(DefaultVelocityUnit));

        public IEnumerable<VelocityIEPESensorSensitivityUnits> SupportedVelocitySensitivityUnits => GetAttributeEnumValues<VelocityIEPESensorSensitivityUnits>(nameof(SupportedVelocitySensitivityUnits));

        public VelocityIEPESensorSensitivityUnits DefaultVelocitySensitivityUnit => GetAttributeEnumValue<VelocityIEPESensorSensitivityUnits>(nameof(DefaultVelocitySensitivityUnit));

        public IEnumerable<InputTermCfg> SupportedTerminalConfigurations => GetAttributeEnumValues<InputTermCfg>(nameof(SupportedTerminalConfigurations));

        public IEnumerable<ResistanceConfiguration> SupportedThermistorResistanceConfigurations => GetAttributeEnumValues<ResistanceConfiguration>(nameof(SupportedThermistorResistanceConfigurations));

        public IEnumerable<double> VoltageRanges => GetAttributeValue<double[]>(nameof(VoltageRanges));

        public IEnumerable<double> IepeVoltageRanges => GetAttributeValue<double[]>(nameof(IepeVoltageRanges));

        public IEnumerable<double> ResistanceRanges => GetAttributeValue<double[]>(nameof(ResistanceRanges));

        /// <summary>
        /// IsSlowModule, SlowSamplePeriod and PollInterval are separate lookups, and the period and
        /// interval are returned as read, with no unit conversion in this class.
        /// </summary>
        public bool IsSlowModule => GetAttributeValue<bool>(nameof(IsSlowModule));

        public double SlowSamplePeriod => GetAttributeValue<double>(nameof(SlowSamplePeriod));

        public double PollInterval => GetAttributeValue<double>(nameof(PollInterval));

        public IEnumerable<double> SupportedLowpassFilterCutoffs => GetAttributeValue<double[]>(nameof(SupportedLowpassFilterCutoffs));

        public bool TimeTriggersSupported => GetAttributeValue<bool>(nameof(TimeTriggersSupported));

        /// <summary>
        /// Another enum read through GetAttributeValue rather than GetAttributeEnumValue, so it
        /// uses the same conversion path as the plain values.
        /// </summary>
        public InputTermCfg DefaultTerminalConfiguration => GetAttributeValue<InputTermCfg>(nameof(DefaultTerminalConfiguration));

        /// <summary>
        /// Ranges are exposed for exactly two terminal configurations, differential and RSE, each
        /// under its own key; no other configuration has a property of this form here.
        /// </summary>
        public IEnumerable<double> RangesByTerminalConfigurationDifferential => GetAttributeValue<double[]>(nameof(RangesByTerminalConfigurationDifferential));

        public IEnumerable<double> RangesByTerminalConfigurationRSE => GetAttributeValue<double[]>(nameof(RangesByTerminalConfigurationRSE));

        public IEnumerable<double> SupportedTimebaseRates => GetAttributeValue<double[]>(nameof(SupportedTimebaseRates));

        /// <summary>
        /// SupportsFilterEnable, DefaultFilterEnableValue and FilterMustBeEnabled are read
        /// independently; this class does not reconcile them, for example a required filter whose
        /// default is disabled.
        /// </summary>
        public bool SupportsFilterEnable => GetAttributeValue<bool>(nameof(SupportsFilterEnable));

        public bool DefaultFilterEnableValue => GetAttributeValue<bool>(nameof(DefaultFilterEnableValue));

        public bool FilterMustBeEnabled => GetAttributeValue<bool>(nameof(FilterMustBeEnabled));

        public bool SupportsFilterFrequency => GetAttributeValue<bool>(nameof(SupportsFilterFrequency));

        public bool SupportsFilterOrder => GetAttributeValue<bool>(nameof(SupportsFilterOrder));

        /// <summary>
        /// Filter orders are uint[] while their sample-rate divisors are double[]; each comes from
        /// a different key, and nothing here pairs the two sequences by index.
        /// </summary>
        public IEnumerable<uint> BrickwallFilterOrders => GetAttributeValue<uint[]>(nameof(BrickwallFilterOrders));

        public IEnumerable<double> BrickwallFilterSampleRateDivisors => GetAttributeValue<double[]>(nameof(BrickwallFilterSampleRateDivisors));

        public IEnumerable<uint> CombFilterOrders => GetAttributeValue<uint[]>(nameof(CombFilterOrders));

        public IEnumerable<double> CombFilterSampleRateDivisors => GetAttributeValue<double[]>(nameof(CombFilterSampleRateDivisors));

        public IEnumerable<uint> ButterworthFilterOrders => GetAttributeValue<uint[]>(nameof(ButterworthFilterOrders));

        public IEnumerable<double> ButterworthSampleClockTimebaseMultipliers => GetAttributeValue<double[]>(nameof(ButterworthSampleClockTimebaseMultipliers));

        public IEnumerable<double> ButterworthCutoffFrequencies => GetAttributeValue<double[]>(nameof(ButterworthCutoffFrequencies));

        public IEnumerable<double> ButterworthCutOffFrequencyRanges => GetAttributeValue<double[]>(nameof(ButterworthCutOffFrequencyRanges));

        public bool ButterworthFilterCutoffFrequencyDependsOnTimebase => GetAttributeValue<bool>(nameof(ButterworthFilterCutoffFrequencyDependsOnTimebase));

        public bool SupportsFilterResponse => GetAttributeValue<bool>(nameof(SupportsFilterResponse));

        /// <summary>
        /// An enum array requested through GetAttributeValue, not GetAttributeEnumValues, so its
        /// elements follow that helper's conversion for FilterResponse1[].
        /// </summary>
        public IEnumerable<FilterResponse1> SupportedFilterResponses => GetAttributeValue<FilterResponse1[]>(nameof(SupportedFilterResponses));

        public FilterResponse1 DefaultFilterResponse => GetAttributeValue<FilterResponse1>(nameof(DefaultFilterResponse));

        public IEnumerable<double> SupportedDiscreteFilterFrequencies => GetAttributeValue<double[]>(nameof(SupportedDiscreteFilterFrequencies));

        public IEnumerable<double> SupportedHardwareDefinedFilterCutoffs => GetAttributeValue<double[]>(nameof(SupportedHardwareDefinedFilterCutoffs));

        public bool SupportsPerChannelFilterSettings => GetAttributeValue<bool>(nameof(SupportsPerChannelFilterSettings));

        public bool SupportsPowerFaultDetection => GetAttributeValue<bool>(nameof(SupportsPowerFaultDetection));

        public bool SupportsCurrentThresholdDetection => GetAttributeValue<bool>(nameof(SupportsCurrentThresholdDetection));

        public bool SimultaneousSamplingSupported => GetAttributeValue<bool>(nameof(SimultaneousSamplingSupported));

        /// <summary>
        /// Builds a map from excitation value to the bridge ranges valid at that excitation, from a
        /// JSON array of objects rather than from a flat attribute.
        /// </summary>
        public IDictionary<double, IEnumerable<double>> BridgeRangesForExcitationValue
        {
            get
            {
                // Fetched as a raw JArray so each element can be taken apart by field name below
                // instead of being converted as a whole.
                var bridgeRangesToken = GetAttributeValue<JArray>(nameof(BridgeRangesForExcitationValue));
                // Early exit for an empty array; ToDictionary on an empty array would also give an
                // empty dictionary, so this only skips the projection step.
                if (!bridgeRangesToken.Any())
                {
                    return new Dictionary<double, IEnumerable<double>>();
                }

                // Each element needs an Excitation number and a Ranges array. Example:
                // [{"Excitation": 2.5, "Ranges": [0.01, 0.1]}, {"Excitation": 10, "Ranges":
                // [0.002]}] gives keys 2.5 and 10. Two elements with the same excitation make
                // ToDictionary throw ArgumentException, and keys match only on exact double
                // equality. Range values are a lazy Select, converted again on each enumeration.
                return bridgeRangesToken.ToDictionary(
                    obj => obj["Excitation"].Value<double>(),
                    obj => obj["Ranges"].Value<JArray>()
                        .Select(x => x.Value<double>()));
            }
        }

        /// <summary>
        /// Same shape and steps as BridgeRangesForExcitationValue, but keyed by measurement type
        /// and reading Cutoffs instead of Ranges.
        /// </summary>
        public IDictionary<AIMeasurementType, IEnumerable<double>> SupportedLowpassFilterCutoffsForMeasurementType
        {
            get
            {
                var cutoffsToken = GetAttributeValue<JArray>(nameof(SupportedLowpassFilterCutoffsForMeasurementType));
                if (!cutoffsToken.Any())
                {
                    return new Dictionary<AIMeasurementType, IEnumerable<double>>();
                }

                // MeasurementType is read as uint and cast to AIMeasurementType; a C# enum cast
                // accepts any number, including one with no named member. Example:
                // {"MeasurementType": n, "Cutoffs": [1000, 5000]} maps (AIMeasurementType)n to
                // those two cutoffs, and a repeated type throws from ToDictionary.
                return cutoffsToken.ToDictionary(
                    obj => (AIMeasurementType)obj["MeasurementType"].Value<uint>(),
                    obj => obj["Cutoffs"].Value<JArray>()
                        .Select(x => x.Value<double>()));
            }
        }

        /// <summary>
        /// A separate key from ADCCustomTimingModeRange; this class does not link the convert rates
        /// to the custom timing mode values.
        /// </summary>
        public IEnumerable<double> ADCConvertRateForCustomTimingModes => GetAttributeValue<double[]>(nameof(ADCConvertRateForCustomTimingModes));

        /// <summary>
        /// An enum array read through GetAttributeValue with AutoZeroType1[], like
        /// SupportedFilterResponses, rather than through GetAttributeEnumValues.
        /// </summary>
        public IEnumerable<AutoZeroType1> SupportedAutoZeroModes => GetAttributeValue<AutoZeroType1[]>(nameof(SupportedAutoZeroModes));

        public bool SupportsHwTeds => GetAttributeValue<bool>(nameof(SupportsHwTeds));
        
        /// <summary>
        /// Overrides the base member with the constant "AI", so every instance reports the same key
        /// regardless of the constructor arguments.
        /// </summary>
        protected override string MeasurementTokenKey => "AI";

        /// <summary>
        /// Overrides the base member with "Channels". This is not the "PhysicalChannels" key that
        /// the PhysicalChannels property passes, so the two strings are not interchangeable.
        /// </summary>
        protected override string PhysicalChannelsKey => "Channels";
    }
}
