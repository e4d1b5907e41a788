using NationalInstruments.CBSCommon;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System;
using System.Linq;
using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// Contains the common TEDS sensor parameters parsed from the TEDS provider for IEPE sensors.
    /// </summary>
    public class TedsIepeSensitivityParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TedsIepeSensitivityParameters"/> class.
        /// </summary>
        public TedsIepeSensitivityParameters(double value, string units)
        {
            Value = value;
            Units = units;
        }

        /// <summary>
        /// Sensitivity parameter. Corresponds to the "Sensor Sensitivity" TEDS PROP descriptor
        /// and the "Physical Measurand" PROP descriptor. The former defines the value of the sensitivity,
        /// while the latter defines its units.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// TEDS units descriptor, found as the "Physical Measurand" TEDS PROP descriptor. Can be converted
        /// to a viable <see cref="MeasurementValueFormatter.Unit"/> via TedsDataConverter.
        /// </summary>
        public string Units { get; }
    }

    /// <summary>
    /// Contains the common TEDS sensor parameters parsed from the TEDS provider for Differential Transformer Configuration sensors.
    /// </summary>
    public class TedsDifferentialTransformerConfigurationParameters
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="TedsDifferentialTransformerConfigurationParameters"/> class.
        /// </summary>
        public TedsDifferentialTransformerConfigurationParameters(double excitationValueNominal, 
            double excitationValueMax, 
            double excitationFrequency)
        {
            ExcitationValueNominal = excitationValueNominal;
            ExcitationValueMax = excitationValueMax;
            ExcitationFrequency = excitationFrequency;
        }

        /// <summary>
        /// Excitation amplitude value. Corresponds to the "Excitation Level" TEDS PROP descriptor
        /// and should always be in volts rms.
        /// </summary>
        public double ExcitationValueNominal { get; }

        /// <summary>
        /// The maximum AC excitation level, according to the "Maximum Excitation Current/Voltage"
        /// TEDS PROP descriptor.
        /// </summary>
        public double ExcitationValueMax { get; }

        /// <summary>
        /// Excitation frequency, found as the "Excitation Frequency" TEDS PROP descriptor.
        /// </summary>
        public double ExcitationFrequency { get; }
    }

    /// <summary>
    /// Contains the common TEDS sensor parameters parsed from the TEDS provider for RTD sensors.
    /// </summary>
    public class TedsRtdConfigurationParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TedsRtdConfigurationParameters"/> class.
        /// </summary>
        public TedsRtdConfigurationParameters(double r0,
            double coefficientA, double coefficientB, double coefficientC,
            double excitationValueNominal, double excitationValueMax)
        {
            R0 = r0;
            CoefficientA = coefficientA;
            CoefficientB = coefficientB;
            CoefficientC = coefficientC;
            ExcitationValueNominal = excitationValueNominal;
            ExcitationValueMax = excitationValueMax;
        }

        /// <summary>
        /// RTD R0 resistance. Corresponds to the "Sensor RTD Nominal Resistance" TEDS PROP descriptor.
        /// </summary>
        public double R0 { get; }

        /// <summary>
        /// RTD coefficient A for Callendar-Van Dusen resistance-to-temperature conversion.
        /// </summary>
        public double CoefficientA { get; }

        /// <summary>
        /// RTD coefficient B for Callendar-Van Dusen resistance-to-temperature conversion.
        /// </summary>
        public double CoefficientB { get; }

        /// <summary>
        /// RTD coefficient C for Callendar-Van Dusen resistance-to-temperature conversion.
        /// </summary>
        public double CoefficientC { get; }

        /// <summary>
        /// Excitation current amplitude. Corresponds to the "Nominal Sensing Current" TEDS PROP descriptor
        /// and should always be in amps.
        /// </summary>
        public double ExcitationValueNominal { get; }

        /// <summary>
        /// The maximum AC excitation current level, according to the "Maximum Excitation Current/Voltage" TEDS PROP descriptor.
        /// </summary>
        public double ExcitationValueMax { get; }
    }

    /// <summary>
    /// Defines the range for a TEDS channel expressed in TEDS specific units.
    /// </summary>
    public class TedsRangeAndUnits
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TedsRangeAndUnits"/> class.
        /// </summary>
        /// <param name="minimum">The minimum input value for the channel.</param>
        /// <param name="maximum">The maximum input value for the channel.</param>
        /// <param name="tedsUnitsString">The units of the range in their TEDS specific string representation.</param>
        public TedsRangeAndUnits(double minimum, double maximum, string tedsUnitsString)
        {
            Minimum = minimum;
            Maximum = maximum;
            TedsUnits = tedsUnitsString;
        }

        /// <summary>
        /// The minimum input value for the channel.
        /// </summary>
        public double Minimum { get; }

        /// <summary>
        /// The maximum input value for the channel.
        /// </summary>
        public double Maximum { get; }

        /// <summary>
        /// The units of this range in their TEDS specific string units representation. 
        /// This is not as flexible as DAQmx units converting from these strings could
        /// cause additional conversions.
        /// </summary>
        public string TedsUnits { get; }
    }

    /// <summary>
    /// Contains parameters for thermocouple sensor configuration parsed from the TEDS information.
    /// </summary>
    public class TedsThermocoupleConfigurationParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TedsThermocoupleConfigurationParameters"/> class.
        /// </summary>
        public TedsThermocoupleConfigurationParameters(ThermocoupleType thermocoupleType, CjcSource cjcSource)
        {
            this.ThermocoupleType = thermocoupleType;
            this.CjcSource = cjcSource;
        }

        /// <summary>
        /// The <see cref="ThermocoupleType"/>.
        /// </summary>
        public ThermocoupleType ThermocoupleType { get; }

        /// <summary>
        /// The <see cref="CjcSource"/>.
        /// </summary>
        public CjcSource CjcSource { get; }
    }

    /// <summary>
    /// Contains parameters for strain gage sensor configuration parsed from the TEDS information.
    /// </summary>
    public class TedsStrainGageConfigurationParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TedsStrainGageConfigurationParameters"/> class.
        /// </summary>
        public TedsStrainGageConfigurationParameters(TedsGageType gageType, double gageFactor, double poissonCoefficient)
        {
            GageType = gageType;
            GageFactor = gageFactor;
            PoissonCoefficient = poissonCoefficient;
        }

        /// <summary>
        /// Strain gage resistor configuration.
        /// </summary>
        public TedsGageType GageType { get; }

        /// <summary>
        /// Strain gage factor value.
        /// </summary>
        public double GageFactor { get; }

        /// <summary>
        /// Poisson's ratio for strain gage elements in the bridge measurement.
        /// </summary>
        public double PoissonCoefficient { get; }
    }

    /// <summary>
    /// Contains parameters for bridge sensor configuration parsed from the TEDS information.
    /// </summary>
    public class TedsBridgeConfigurationParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TedsBridgeConfigurationParameters"/> class.
        /// </summary>
        public TedsBridgeConfigurationParameters(BridgeConfiguration bridgeConfiguration,
            double bridgeResistance,
            double excitationValueNominal,
            double excitationValueMin,
            double excitationValueMax)
        {
            this.BridgeConfiguration = bridgeConfiguration;
            BridgeResistance = bridgeResistance;
            ExcitationValueNominal = excitationValueNominal;
            ExcitationValueMin = excitationValueMin;
            ExcitationValueMax = excitationValueMax;
        }

        /// <summary>
        /// Bridge configuration of the sensor.
        /// </summary>
        public BridgeConfiguration BridgeConfiguration { get; }

        /// <summary>
        /// Resistance of a single element in the bridge measurement.
        /// </summary>
        public double BridgeResistance { get; }

        /// <summary>
        /// Bridge voltage excitation nominal value in volts.
        /// </summary>
        public double ExcitationValueNominal { get; }

        /// <summary>
        /// Minimum supported bridge voltage excitation.
        /// </summary>
        public double ExcitationValueMin { get; }

        /// <summary>
        /// Maximum supported bridge voltage excitation.
        /// </summary>
        public double ExcitationValueMax { get; }
    }

    /// <summary>
    /// Validates and applies bridge configuration parameters from TEDS information to a channel.
    /// </summary>
    public static class TedsBridgeConfigurationParametersExtensions
    {
        /// <summary>
        /// Tolerance, in the same units as the resistor values, for matching the sensor's bridge
        /// resistance to an available completion resistor; for example 350.05 matches 350 but 350.2
        /// does not.
        /// </summary>
        private const double MaxQuarterBridgeCompletionResistorVariance = 0.1;

        /// <summary>
        /// Determines whether the specified bridge configuration parameters can be configured on the analog input channel.
        /// </summary>
        public static TedsConfigurationStatus CanConfigureChannel(
            this TedsBridgeConfigurationParameters bridgeConfigurationParameters,
            AnalogInputChannelModel analogInputChannelModel)
        {
            // Ensure the supported bridge configuration is available
            var supportedBridgeConfigurations = BridgeInputModel.BridgeConfigurationConverter.ConvertAndFilterValuesFromDriver(
                    analogInputChannelModel.Datasheet.SupportedBridgeConfigurations);

            // The driver's list is converted and filtered first, so configurations the converter
            // drops count as unsupported.
            if (!supportedBridgeConfigurations.Contains(bridgeConfigurationParameters.BridgeConfiguration))
            {
                return TedsConfigurationStatusFactory.ForPropertyValueUnsupportedByChannelConfiguration(
                    LocalizedStrings.BridgeConfiguration,
                    bridgeConfigurationParameters.BridgeConfiguration.GetLocalizedString());
            }

            // For QuarterBridge, ensure a matching completion resistor is available
            if (bridgeConfigurationParameters.BridgeConfiguration == BridgeConfiguration.QuarterBridge &&
                !analogInputChannelModel.Datasheet.QuarterBridgeCompletionResistorValues.Any(
                    r => Math.Abs(r - bridgeConfigurationParameters.BridgeResistance) < MaxQuarterBridgeCompletionResistorVariance))
            {
                // Quarter bridge needs an internal completion resistor within the tolerance of the
                // sensor's element resistance, otherwise the bridge cannot be completed.
                return TedsConfigurationStatusFactory.ForPropertyValueUnsupportedByChannelConfiguration(
                    LocalizedStrings.BridgeResistance,
                    bridgeConfigurationParameters.BridgeResistance);
            }

            // Ensure the tedsExcitationValue is contained with the upper and the lower bounds of the excitation range
            if (!analogInputChannelModel.Datasheet.SupportedInternalVoltageExcitationValues.Any(
                v => v >= bridgeConfigurationParameters.ExcitationValueMin && v <= bridgeConfigurationParameters.ExcitationValueMax))
            {
                // Passes if any supported excitation lies in [min, max], inclusive; for example
                // with min 2 and max 5, supported values {2.5, 10} succeed because 2.5 fits.
                return TedsConfigurationStatusFactory.ForPropertyRangeUnsupportedByChannelConfiguration(
                    LocalizedStrings.ExcitationValue,
                    bridgeConfigurationParameters.ExcitationValueMin,
                    bridgeConfigurationParameters.ExcitationValueMax,
                    MeasurementValueFormatter.Unit.Volts);
            }
            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <summary>
        /// Configures the channel with the specified bridge configuration parameters.
        /// </summary>
        public static void ConfigureChannel(
            this TedsBridgeConfigurationParameters bridgeConfigurationParameters,
            AnalogInputChannelModel analogInputChannelModel)
        {
            // Configure the bridge parameters
            var inputModelAsBridgeInputModel = (BridgeInputModel)analogInputChannelModel.InputModel;
            // The casts assume the channel was already switched to a bridge input and sensor
            // model; otherwise they throw InvalidCastException.
            var bridgeSensorModel = (BridgeSensorModel)analogInputChannelModel.SensorModel;

            bridgeSensorModel.BridgeConfiguration = bridgeConfigurationParameters.BridgeConfiguration;

            // Only configure the bridge completion resistance for BridgeConfiguration.QuarterBridge -- all other values have no use
            if (bridgeConfigurationParameters.BridgeConfiguration == BridgeConfiguration.QuarterBridge)
            {
                // Uses the same tolerance as CanConfigureChannel, so First finds a resistor
                // whenever that check passed against the same values; the stored value is the
                // channel's resistor, not the sensor's.
                bridgeSensorModel.BridgeResistance = inputModelAsBridgeInputModel.QuarterBridgeCompletionResistorValues.First(
                    r => Math.Abs(r - bridgeConfigurationParameters.BridgeResistance) < MaxQuarterBridgeCompletionResistorVariance);
            }
            else
            {
                // For other configurations the sensor's element resistance is stored as it is.
                bridgeSensorModel.BridgeResistance = bridgeConfigurationParameters.BridgeResistance;
            }

            // Pick the supported excitation value closest to the nominal value within the upper and lower bounds
            var voltageExcitationModel = (VoltageExcitationModel)inputModelAsBridgeInputModel.ExcitationModel;
            // Sorts by distance to nominal, then takes the first in range; with nominal 3, bounds
            // [2, 5] and values {2.5, 3.3, 10} it picks 3.3. First throws if nothing is in range,
            // so CanConfigureChannel must pass first.
            var excitationValue = voltageExcitationModel.SupportedInternalExcitationValues.OrderBy(
                    v => Math.Abs(v - bridgeConfigurationParameters.ExcitationValueNominal))
                .First(v => v <= bridgeConfigurationParameters.ExcitationValueMax &&
                            v >= bridgeConfigurationParameters.ExcitationValueMin);

            voltageExcitationModel.ExcitationValue = excitationValue;
        }
    }
}
