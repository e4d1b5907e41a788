/*
 * Describes a current measurement, through either the device's internal shunt or an external shunt
 * resistor, as a model that can be shown to the user and saved as XML. The user's shunt location
 * drives everything else. It decides whether the offered ranges come from the datasheet's current
 * ranges in amps or from its voltage ranges in volts. Volt ranges are turned into amps by dividing
 * by the mediator's shunt resistance. When a DAQmx task is built, the location, terminal
 * configuration, unscaled limits and shunt value are passed to the driver, and excitation is set
 * on the new channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Model of a Current shunt or a Current sensor to expose to user as well as serialize.
    /// </summary>
    public sealed class CurrentInputModel : AnalogInputModel
    {
        /// <summary>
        /// Maps each of the two model shunt locations to its driver enum value. It is used in both
        /// directions: to send the user's choice to the task, and to turn the datasheet's driver
        /// locations into model values.
        /// </summary>
        private static readonly DriverValueConverter<CurrentShuntResistorLocation, CurrentShuntResistorLocation1> _currentShuntResistorLocationConverter =
            new DriverValueConverter<CurrentShuntResistorLocation, CurrentShuntResistorLocation1>(
                new Dictionary<CurrentShuntResistorLocation, CurrentShuntResistorLocation1>()
                {
                    { CurrentShuntResistorLocation.Internal, CurrentShuntResistorLocation1.Internal },
                    { CurrentShuntResistorLocation.External, CurrentShuntResistorLocation1.External }
                });

        private const string LocalName = "DAQmxCurrentInput";

        /// <summary>
        /// ShuntResistorLocation PropertySymbol
        /// </summary>
        public static readonly PropertySymbol ShuntResistorLocationSymbol =
            UIModel.ExposePropertySymbol <CurrentInputModel>(ShuntResistorLocationName, CurrentShuntResistorLocation.Internal);

        /// <summary>
        /// ShuntResistorLocation backing field name, used when serializing this model.
        /// </summary>
        public const string ShuntResistorLocationName = "ShuntResistorLocation";

        /// <summary>
        /// Filled on first read of PropertiesCausingMetadataItemsChange and reused after that.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        private CurrentInputModel()
        {
        }

        /// <inheritdoc/>
        internal new ICurrentConfigurationMediator ConfigurationMediator
        {
            // Direct cast, so a mediator that is not an ICurrentConfigurationMediator throws here
            // rather than yielding null. CreateMediator supplies a CurrentConfigurationMediator.
            get { return (ICurrentConfigurationMediator)base.ConfigurationMediator; }
        }

        /// <inheritdoc/>
        public override Unit DefaultElectricalUnits
        {
            get { return Unit.Amps; }
        }

        /// <inheritdoc/>
        public override IUnitConverter ElectricalUnitConverter
        {
            get { return PrefixUnitConverter.Instance; }
        }

        /// <inheritdoc/>
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges
        {
            get
            {
                IEnumerable<ValueAndUnit<Range<double>>> supportedRanges;
                Unit defaultUnit;

                // If the shunt resistor is not internal, the range should be in voltage. The conversion happens in software
                if (ShuntResistorLocation == CurrentShuntResistorLocation.Internal)
                {
                    defaultUnit = Unit.Amps;
                    // Internal shunt: the datasheet's current ranges, read as amps.
                    supportedRanges = RangeInputModel.UnflattenRanges(Datasheet.CurrentRanges, defaultUnit);
                }
                else
                {
                    defaultUnit = Unit.Volts;
                    // External shunt: voltage ranges in volts, later converted to amps through
                    // ConvertToAmpsIfNeeded.
                    supportedRanges = RangeInputModel.UnflattenRanges(GetVoltageRangesForCurrentShunt(), defaultUnit);
                }

                // The open range keeps the unit chosen above, so an external-shunt model still
                // offers a volts range.
                if (!supportedRanges.Any())
                {
                    // Add -infinity, infinity to allow the user to set the range to custom range
                    supportedRanges = RangeInputModel.UnflattenRanges(
                        new[] { Double.NegativeInfinity, Double.PositiveInfinity },
                        defaultUnit);
                }

                return supportedRanges;
            }
        }

        /// <summary>
        /// Prefers the datasheet's voltage ranges meant for current measurement. If that list is
        /// empty, it falls back to the general voltage ranges.
        /// </summary>
        private IEnumerable<double> GetVoltageRangesForCurrentShunt()
        {
            if (!Datasheet.VoltageRangesForCurrentRanges.Any())
            {
                return Datasheet.VoltageRanges;
            }

            return Datasheet.VoltageRangesForCurrentRanges;
        }

        /// <summary>
        /// Gets the default internal shunt value that the datasheet contains for the selected sensor.
        /// </summary>
        public double DefaultInternalShuntValue
        {
            get { return Datasheet.DefaultShuntValue; }
        }

        /// <summary>
        /// Gets or sets the shunt resistor location the user has selected in the UI.
        /// </summary>
        public CurrentShuntResistorLocation ShuntResistorLocation
        {
            get { return ImmediateValueOrDefault<CurrentShuntResistorLocation>(ShuntResistorLocationSymbol); }
            set { SetOrReplaceImmediateValue(ShuntResistorLocationSymbol, value); }
        }

        /// <summary>
        /// Gets a list of supported shunt resistor locations.
        /// </summary>
        public IEnumerable<CurrentShuntResistorLocation> SupportedShuntResistorLocations
        {
            get
            {
                // Driver locations from the datasheet become model values. ToList gives a fresh
                // list on every read.
                return _currentShuntResistorLocationConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedShuntResistorLocations).ToList();
            }
        }

        /// <summary>
        /// Gets The root XML name that this model is serialized to.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(LocalName, DAQmxChannelModel.ChannelModelNamespace); }
        }

        /// <summary>
        /// Registers Create as the parser for elements with the same local name and namespace that
        /// XmlElementName writes, so a saved model is read back through this class.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, DAQmxChannelModel.ChannelModelNamespace)]
        public static CurrentInputModel Create(IElementCreateInfo info)
        {
            // The constructor is private, so Create is the only way to build the model, and it
            // always runs Initialize.
            CurrentInputModel model = new CurrentInputModel();
            model.Initialize(info);
            return model;
        }

        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel)
        {
            return new CurrentConfigurationMediator(channel);
        }

        internal override void InitializeDefaults()
        {
            // Set before the base defaults, so any base default derived from
            // SupportedElectricalRanges, which branches on the location, sees the mediator's
            // default location.
            ShuntResistorLocation = ConfigurationMediator.DefaultShuntResistorLocation;
            base.InitializeDefaults();
        }

        /// <summary>
        /// Converts the specified ValueAndUnit to have its electrical unit.
        /// </summary>
        protected override ValueAndUnit<Range<double>> ConvertToElectricalUnit(ValueAndUnit<Range<double>> range)
        {
            // Volts are turned into amps first; the base conversion then works on an amps range.
            ValueAndUnit<Range<double>> convertedValue = ConvertToAmpsIfNeeded(range);
            return base.ConvertToElectricalUnit(convertedValue);
        }

        /// <summary>
        /// Converts the specified range to Amps if it is currently expressed in Volts.
        /// </summary>
        /// <param name="range">Specified range.</param>
        /// <returns>Converted range in Amps if needed.</returns>
        private ValueAndUnit<Range<double>> ConvertToAmpsIfNeeded(ValueAndUnit<Range<double>> range)
        {
            // Inline function. Converts the value from Volts to Amps.
            // Conversion: V = I*R --> I = V/R
            double VoltsToAmps(double value)
            {
                return value / ConfigurationMediator.ShuntResistorValue;
            }

            // Prefixes are stripped before comparing, so a range in mV still counts as Volts and
            // one in mA as Amps.
            Unit rangeUnits = range.Unit.GetBaseUnits();
            Unit configuredUnits = ElectricalUnits.GetBaseUnits();

            // Only a volts range on a model configured for amps is converted; every other pair is
            // returned unchanged.
            if (rangeUnits != Unit.Volts || configuredUnits != Unit.Amps)
            {
                return range;
            }

            // Keeps the range's prefix. For example, -500..500 mV with a 100 ohm shunt becomes
            // -5..5 mA, which is -0.005..0.005 A.
            Unit ampsUnit = Unit.Amps | range.Unit.GetPrefix();
            return new ValueAndUnit<Range<double>>(
                new Range<double>(
                    VoltsToAmps(range.Value.Minimum),
                    VoltsToAmps(range.Value.Maximum)),
                ampsUnit);
        }

        internal override void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // All inputs are read from the model and mediator before the channel is created. The
            // limits are the unscaled ones, because scaling is left to scaleName.
            var shuntResistorLocation = _currentShuntResistorLocationConverter.ConvertValueToDriver(ShuntResistorLocation);
            var driverInputConfiguration = TerminalConfigurationConverter.ConvertValueToDriver(TerminalConfiguration);
            double maximum = ConfigurationMediator.UnscaledActualMaximum;
            double minimum = ConfigurationMediator.UnscaledActualMinimum;
            double shuntResistance = ConfigurationMediator.ShuntResistorValue;

            task.CreateAICurrentChan(
                physicalChannel,
                nameToAssignToChannel,
                driverInputConfiguration,
                minimum,
                maximum,
                NationalInstruments.DAQmx.Api.Internal.CurrentUnits2.Amps,
                shuntResistorLocation,
                shuntResistance,
                scaleName);

            // Excitation refers to the channel by the name given above, so it must follow
            // CreateAICurrentChan.
            ExcitationModel.ConfigureAnalogInputChannel(task, nameToAssignToChannel);
        }

        /// <inheritdoc/>
        public override IReadOnlyList<String> PropertiesCausingMetadataItemsChange
        {
            get
            {
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    // Base properties plus the shunt location, because changing the location
                    // changes the metadata items listed below.
                    _propertiesCausingMetadataItemsChange =
                        new List<String>(base.PropertiesCausingMetadataItemsChange)
                        {
                            ShuntResistorLocationName
                        };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                // Builds a new list on each read: the base items plus one item for the shunt
                // location.
                return new List<IMetadataItem>(base.MetadataItems)
                {
                    MetadataItem.FromPropertySymbol(this, CurrentInputModel.ShuntResistorLocationSymbol),
                };
            }
        }
    }
}
