/*
 * Models a DAQmx bridge analog input. It picks hardware ranges from the datasheet by excitation
 * value and bridge configuration, converts them into the electrical units the user sees, and
 * creates the driver channel. SupportedElectricalRanges draws on GetHardwareRanges, while
 * ConvertToElectricalUnit maps ohm ranges to V/V through the bridge resistance, removes the
 * initial bridge offset and applies the shunt gain adjustment, then hands the result to the base
 * class. Bridge settings are read from the per-channel mediator that CreateMediator builds. The
 * MEF-exported provider decides which sensor, measurement and datasheet combinations get this
 * model.
 */
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// An input model representing a physical DAQmx Bridge Input Channel
    /// </summary>
    public class BridgeInputModel : AnalogInputModel
    {
        /// <summary>
        /// The same name and namespace feed both XmlElementName and the XmlParserFactoryMethod
        /// attribute on Create, so a saved element is parsed back into this type.
        /// </summary>
        private const string LocalName = "DAQmxBridgeInput";
        private const string XmlNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        /// <summary>
        /// Default constructor, only used for deserialization.
        /// </summary>
        protected BridgeInputModel()
        {
        }

        /// <summary>
        /// The excitation configuration for this input
        /// </summary>
        public new ExcitationApiModel ExcitationModel => base.ExcitationModel as ExcitationApiModel;

        /// <summary>
        /// The direct cast throws InvalidCastException if the base mediator is not a bridge
        /// mediator; CreateMediator supplying a BridgeConfigurationMediator is what keeps this cast
        /// valid.
        /// </summary>
        internal new IBridgeConfigurationMediator ConfigurationMediator => (IBridgeConfigurationMediator) base.ConfigurationMediator;

        /// <summary>
        /// Bridge readings default to millivolts, and prefix-only conversion is enough between the
        /// electrical units offered here.
        /// </summary>
        public override Unit DefaultElectricalUnits => Unit.Millivolts;

        public override IUnitConverter ElectricalUnitConverter => PrefixUnitConverter.Instance;

        /// <inheritdoc cref="RangeInputModel.SupportedElectricalRanges"/>
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges 
            => GetHardwareRanges();

        /// <summary>
        /// Bridge configurations supported for this task configuration.
        /// </summary>
        public IEnumerable<BridgeConfiguration> SupportedBridgeConfigurations =>
            BridgeConfigurationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedBridgeConfigurations);

        /// <summary>
        /// Each channel gets its own bridge mediator, which holds the bridge configuration,
        /// resistance, initial offset and shunt gain read throughout this class.
        /// </summary>
        internal override IConfigurationMediator CreateMediator(InputChannelModel channel)
        {
            return new BridgeConfigurationMediator(channel);
        }

        /// <summary>
        /// The supported constant bridge resistor values when the bridge configuration is quarter bridge.
        /// </summary>
        public IEnumerable<double> QuarterBridgeCompletionResistorValues =>
            Datasheet.QuarterBridgeCompletionResistorValues;

        /// <summary>
        /// The default Bridge Resistance value.
        /// </summary>
        public double DefaultBridgeResistance
        {
            get
            {
                // The datasheet default wins unless the bridge is quarter bridge, completion
                // resistors are listed, and the default is not exactly one of them. Example:
                // resistors {120, 350} with default 1000 give 120. Contains compares doubles
                // exactly.
                if (ConfigurationMediator.BridgeConfiguration == BridgeConfiguration.QuarterBridge
                    && QuarterBridgeCompletionResistorValues.Any()
                    && !QuarterBridgeCompletionResistorValues.Contains(Datasheet.DefaultBridgeResistance))
                {
                    return QuarterBridgeCompletionResistorValues.First();
                }
                return Datasheet.DefaultBridgeResistance;
            }
        }

        /// <summary>
        /// Returns true if this model supports shunt calibration
        /// </summary>
        public bool SupportsShuntCalibration => Datasheet.SupportsShuntCalibration;

        /// <summary>
        /// When the bridge configuration does not affect range, the order is excitation-specific
        /// ranges, then bridge ranges in volts, then voltage ranges in mV/V. Otherwise the list and
        /// unit for the current configuration are taken from the datasheet.
        /// </summary>
        private IEnumerable<ValueAndUnit<Range<double>>> GetHardwareRanges()
        {
            if (!Datasheet.BridgeConfigurationAffectsRange && Datasheet.BridgeRangesForExcitationValue.Any())
            {
                // Single throws unless exactly one excitation key lies within 0.001 of the current
                // excitation value. For example, 2.5 V matches a key of 2.5005 but not 2.502.
                return UnflattenRanges(Datasheet.BridgeRangesForExcitationValue.Single(e => Math.Abs(e.Key - ExcitationModel.ExcitationValue) < .001).Value,
                    Unit.Volts);
            }
            if (!Datasheet.BridgeConfigurationAffectsRange && Datasheet.BridgeRanges.Any())
            {
                return UnflattenRanges(Datasheet.BridgeRanges, Unit.Volts);
            }

            if (!Datasheet.BridgeConfigurationAffectsRange)
            {
                return UnflattenRanges(Datasheet.VoltageRanges, Unit.MillivoltsPerVolt);
            }

            // The unit for each configuration's ranges comes from the datasheet and is converted
            // to a model unit, so it can differ between quarter, half and full bridge.
            if (ConfigurationMediator.BridgeConfiguration == BridgeConfiguration.QuarterBridge)
            {
                var unit = UnitConverter.ConvertValueFromDriver(Datasheet.QuarterBridgeRangeUnits);
                return UnflattenRanges(Datasheet.QuarterBridgeRanges, unit);
            }

            if (ConfigurationMediator.BridgeConfiguration == BridgeConfiguration.HalfBridge)
            {
                var unit = UnitConverter.ConvertValueFromDriver(Datasheet.HalfBridgeRangeUnits);
                return UnflattenRanges(Datasheet.HalfBridgeRanges, unit);
            }

            if (ConfigurationMediator.BridgeConfiguration == BridgeConfiguration.FullBridge)
            {
                var unit = UnitConverter.ConvertValueFromDriver(Datasheet.FullBridgeRangeUnits);
                return UnflattenRanges(Datasheet.FullBridgeRanges, unit);
            }

            // A configuration of None, or any value not handled above, yields no ranges with
            // Unit.None.
            return UnflattenRanges(Enumerable.Empty<double>(), Unit.None);
        }

        protected override ValueAndUnit<Range<double>> ConvertToElectricalUnit(ValueAndUnit<Range<double>> range)
        {

            // Ohms are turned into V/V first, so the offset and gain below are applied to a V/V
            // range rather than to resistances.
            var convertOhmsToVoltsRange = ConvertFromOhmsToVoltsOverVoltsIfNeeded(range);
            ValueAndUnit<Range<double>> offsettedRange = OffsetElectricalRange(convertOhmsToVoltsRange);
            return base.ConvertToElectricalUnit(offsettedRange);
        }

        /// <summary>
        /// Converts a range from ohms to V/V if needed. The values are converted from ohms by using the Bridge Resistance, then the values are stored in V/V.
        /// </summary>
        protected ValueAndUnit<Range<double>> ConvertFromOhmsToVoltsOverVoltsIfNeeded(ValueAndUnit<Range<double>> range)
        {
            // Maps a resistance to a V/V ratio as R/(r+R) - 0.5 with R the bridge resistance. With
            // R = 350: r = 350 gives 0, r = 0 gives 0.5, r = 1050 gives -0.25. Negative r returns
            // 0.5, the same as r = 0.
            double OhmsToVoltsOverVolts(double resistance)
            {
                if (resistance < 0)
                {
                    return 0.5;
                }
                return ConfigurationMediator.BridgeResistance / (resistance + ConfigurationMediator.BridgeResistance) - .5;
            }

            var rangeUnit = range.Unit.GetBaseUnits();
            var electricalUnits = ElectricalUnits.GetBaseUnits();
            // Conversion happens only for an ohm range when the electrical units are volt-based;
            // any other range is returned unchanged.
            if (rangeUnit != Unit.Ohms || electricalUnits != Unit.Volts)
            {
                return range;
            }

            // The result keeps the range's prefix but swaps the base unit from ohms to volts.
            var toUnit = Unit.Volts | range.Unit.GetPrefix();
            
            double x1 = OhmsToVoltsOverVolts(range.Value.Minimum);
            double x2 = OhmsToVoltsOverVolts(range.Value.Maximum);
            // The ratio falls as resistance rises, so the endpoints come out reversed. With R =
            // 350 the range 0..1050 gives 0.5 and -0.25, which is reordered to -0.25..0.5.
            var min = Math.Min(x1, x2);
            var max = Math.Max(x1, x2);
            return new ValueAndUnit<Range<double>>(new Range<double>(min, max), toUnit);
        }

        private ValueAndUnit<Range<double>> OffsetElectricalRange(ValueAndUnit<Range<double>> range)
        {
            // Offset and gain only apply to volt-based electrical units; other ranges pass through
            // unchanged.
            if(ElectricalUnits.GetBaseUnits() != Unit.Volts) { return range; }

            // The offset is first converted into the range's own prefix so it can be subtracted
            // directly. Example: range -2..2 mV, offset 0.5 mV and scale 1.1 give (-2-0.5)*1.1 =
            // -2.75 and (2-0.5)*1.1 = 1.65.
            var initialBridgeOffset = PrefixUnitConverter.Instance.Convert(ConfigurationMediator.InitialBridgeOffset.Unit, 
                range.Unit, ConfigurationMediator.InitialBridgeOffset.Value);
            var scale = ConfigurationMediator.ShuntCalibrationGainAdjustment;
            var portalValueMinimum = (range.Value.Minimum - initialBridgeOffset) * scale;
            var portalValueMaximum = (range.Value.Maximum - initialBridgeOffset) * scale;
            return new ValueAndUnit<Range<double>>(new Range<double>(portalValueMinimum, portalValueMaximum), range.Unit);
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, XmlNamespace);

        /// <summary>
        /// Creates a new instance of BridgeInputModel from the XElement.
        /// </summary>
        /// <param name="info">ElementCreateInfo holding the parent element and file</param>
        /// <returns>BridgeInputModel</returns>
        [XmlParserFactoryMethod(LocalName, XmlNamespace)]
        public static new BridgeInputModel Create(IElementCreateInfo info)
        {
            // The parameterless constructor leaves all state to Initialize, which receives the
            // element info handed to the parser factory.
            var inputModel = new BridgeInputModel();
            inputModel.Initialize(info);
            return inputModel;
        }

        /// <summary>
        /// Converts the model's excitation source and bridge configuration to driver values and
        /// creates the channel from the mediator's unscaled limits in mV/V. Then it sets the
        /// initial ratio and shunt gain on that channel by name, so both setters must come after
        /// CreateAIBridgeChan.
        /// </summary>
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel,
            string nameToAssignToChannel, string scaleName)
        {
            var excitationSource = ExcitationApiModel.ExcitationTypeConverter.ConvertValueToDriver(ExcitationModel.ExcitationSource);
            var bridgeConfiguration = BridgeConfigurationConverter.ConvertValueToDriver(ConfigurationMediator.BridgeConfiguration);
            var maximumReading = ConfigurationMediator.UnscaledActualMaximum;
            var minimumReading = ConfigurationMediator.UnscaledActualMinimum;
            var bridgeResistance = ConfigurationMediator.BridgeResistance;
            // The offset is converted to unprefixed volts for the driver. For example, 0.5 with a
            // milli prefix becomes 0.0005.
            var bridgeInitialRatio = PrefixUnitConverter.Instance.Convert(ConfigurationMediator.InitialBridgeOffset.Unit, Unit.Volts, ConfigurationMediator.InitialBridgeOffset.Value);
            task.CreateAIBridgeChan(physicalChannel,
                nameToAssignToChannel,
                minimumReading,
                maximumReading,
                BridgeUnits.MillivoltsPerVolt,
                bridgeConfiguration,
                excitationSource,
                ExcitationModel.ExcitationValue,
                bridgeResistance,
                scaleName);
            task.SetAIBridgeInitialRatio(nameToAssignToChannel, bridgeInitialRatio);
            task.SetAIBridgeShuntCalGainAdjust(nameToAssignToChannel, ConfigurationMediator.ShuntCalibrationGainAdjustment);
        }

        /// <summary>
        /// A one-to-one map between model and driver bridge configurations, also used to filter the
        /// datasheet's supported configurations.
        /// </summary>
        internal static readonly DriverValueConverter<BridgeConfiguration, BridgeConfiguration1>
            BridgeConfigurationConverter = new DriverValueConverter<BridgeConfiguration, BridgeConfiguration1>(
                new Dictionary<BridgeConfiguration, BridgeConfiguration1>
                {
                    {BridgeConfiguration.None, BridgeConfiguration1.NoBridge},
                    {BridgeConfiguration.QuarterBridge, BridgeConfiguration1.QuarterBridge},
                    {BridgeConfiguration.HalfBridge, BridgeConfiguration1.HalfBridge},
                    {BridgeConfiguration.FullBridge, BridgeConfiguration1.FullBridge}
                });

        /// <summary>
        /// A one-to-one map of shunt element locations, from None and R1 to R4, onto the driver
        /// enum of the same name.
        /// </summary>
        internal static readonly DriverValueConverter<ShuntElementLocation, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation>
            ShuntElementLocationConverter = new DriverValueConverter<ShuntElementLocation, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation>(
                new Dictionary<ShuntElementLocation, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation>
                {
                    {ShuntElementLocation.None, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.None},
                    {ShuntElementLocation.R4, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.R4},
                    {ShuntElementLocation.R3, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.R3},
                    {ShuntElementLocation.R2, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.R2},
                    {ShuntElementLocation.R1, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.R1}
                });

        /// <summary>
        /// Built-in and user-provided shunt sources both select shunt A, while the accessory
        /// selects shunt B.
        /// </summary>
        internal static readonly DriverValueConverter<ShuntCalibrationSource, ShuntCalSelect>
            ShuntCalSelectConverter = new DriverValueConverter<ShuntCalibrationSource, ShuntCalSelect>(
                new Dictionary<ShuntCalibrationSource, ShuntCalSelect>
                {
                    {ShuntCalibrationSource.BuiltIn, ShuntCalSelect.A},
                    {ShuntCalibrationSource.Accessory, ShuntCalSelect.B},
                    {ShuntCalibrationSource.UserProvided, ShuntCalSelect.A},
                });

        /// <summary>
        /// The accessory source maps to the driver's built-in source and differs only in the shunt
        /// select above; user-provided keeps its own driver value.
        /// </summary>
        internal static readonly DriverValueConverter<ShuntCalibrationSource, BridgeShuntCalSource>
            ShuntCalSourceConverter = new DriverValueConverter<ShuntCalibrationSource, BridgeShuntCalSource>(
                new Dictionary<ShuntCalibrationSource, BridgeShuntCalSource>
                {
                    {ShuntCalibrationSource.BuiltIn, BridgeShuntCalSource.BuiltIn},
                    {ShuntCalibrationSource.Accessory, BridgeShuntCalSource.BuiltIn},
                    {ShuntCalibrationSource.UserProvided, BridgeShuntCalSource.UserProvided},
                });

        internal override ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, SensorModel copiedSensorModel)
        {
            // The copied sensor is expected to be a bridge sensor. A different type makes the cast
            // null, and the configuration is then rejected.
            var bridgeSensorModel = copiedSensorModel as BridgeSensorModel;
            // The copy is also rejected when the sensor's bridge configuration is not one this
            // hardware supports.
            if (bridgeSensorModel == null || !SupportedBridgeConfigurations.Contains(bridgeSensorModel.BridgeConfiguration))
            {
                // The error names the user alias and the bridge configuration property, so the
                // rejected setting can be reported.
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias, Resources.LocalizedStrings.BridgeConfiguration);
            }
            return base.CanReceiveConfiguration(otherInputModel, userAlias, copiedSensorModel);
        }
    }

    /// <summary>
    /// MEF export lets the input model framework discover this provider through
    /// IInputModelProvider.
    /// </summary>
    [Export(typeof(IInputModelProvider))]
    sealed class BridgeInputModelProvider : AnalogInputModelProvider
    {
        /// <summary>
        /// All four checks must pass: bridge sensor class, a physical measurement that bridge
        /// sensors support, bridge measurement support in the datasheet, and at least one bridge
        /// range.
        /// </summary>
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.Bridge)
            {
                return false;
            }
            if (!BridgeSensorModelProvider.SupportedPhysicalMeasurements.Contains(physicalMeasurement))
            {
                return false;
            }
            if (!datasheet.SupportedMeasurementTypes.Contains(AIMeasurementType.Bridge))
            {
                return false;
            }
            // A datasheet with an empty BridgeRanges list is rejected, even if it lists the other
            // range sets that GetHardwareRanges can use.
            if (!datasheet.BridgeRanges.Any())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creation goes through BridgeInputModel.Create, the same path used when parsing a saved
        /// element.
        /// </summary>
        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return BridgeInputModel.Create(info);
        }
    }
}
