/*
 * Models a DAQmx thermocouple channel. It keeps the cold-junction compensation (CJC) source and
 * temperature as UI property values and maps the model's enums to driver enums through fixed
 * converters. It also creates the driver channel with the thermocouple type and physical units
 * taken from the configuration mediator. The supported electrical range is one range per
 * thermocouple type, looked up in a fixed table. Configuration copied from another channel is
 * checked first by CanReceiveConfiguration, which rejects non-thermocouple sources and CJC sources
 * this card lacks. ReceiveConfiguration then copies the CJC values before the base class copies
 * the rest.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DAQmx.SystemDesigner;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Provides a model representing a DAQmx's Thermocouple input.
    /// </summary>
    public sealed class ThermocoupleInputModel : AnalogInputModel
    {
        #region Xml Constants


        private const string LocalName        = ModelElementNames.ThermocoupleInput;
        #endregion Xml Constants

        #region Static Field Declarations

        /// <summary>
        /// A symbol for the CjcSource property.
        /// </summary>
        public static readonly PropertySymbol CjcSourceSymbol = UIModel.ExposePropertySymbol<ThermocoupleInputModel>(nameof(CjcSource), CjcSource.BuiltIn);

        /// <summary>
        /// A symbol for the CjcTemperature property.
        /// </summary>
        public static readonly PropertySymbol CjcTemperatureSymbol = UIModel.ExposePropertySymbol<ThermocoupleInputModel>(nameof(CjcTemperature), default(double));
        #endregion Static Field Declarations

        #region Constants
        /// <summary>
        /// The name of the CjcSource property.
        /// </summary>
        public const string CjcSourceName = nameof(CjcSource);

        /// <summary>
        /// The name of the CjcTemperature property.
        /// </summary>
        public const string CjcTemperatureName = nameof(CjcTemperature);
        #endregion Constants

        #region Private Fields

        /// <summary>
        /// The fixed range for each thermocouple type, all in degrees Celsius. A type missing from
        /// this table makes the SupportedElectricalRanges lookup throw KeyNotFoundException.
        /// </summary>
        internal readonly IDictionary<ThermocoupleType, ValueAndUnit<Range<double>>> RangeForThermocoupleType = new Dictionary<ThermocoupleType, ValueAndUnit<Range<double>>>
        {
            [ThermocoupleType.B] = new ValueAndUnit<Range<double>>(new Range<double>(250, 1820), Unit.DegreesCelsius),
            [ThermocoupleType.E] = new ValueAndUnit<Range<double>>(new Range<double>(-200, 1000), Unit.DegreesCelsius),
            [ThermocoupleType.J] = new ValueAndUnit<Range<double>>(new Range<double>(-210, 1200), Unit.DegreesCelsius),
            [ThermocoupleType.K] = new ValueAndUnit<Range<double>>(new Range<double>(-200, 1372), Unit.DegreesCelsius),
            [ThermocoupleType.N] = new ValueAndUnit<Range<double>>(new Range<double>(-200, 1300), Unit.DegreesCelsius),
            [ThermocoupleType.R] = new ValueAndUnit<Range<double>>(new Range<double>(-50, 1768), Unit.DegreesCelsius),
            [ThermocoupleType.S] = new ValueAndUnit<Range<double>>(new Range<double>(-50, 1768), Unit.DegreesCelsius),
            [ThermocoupleType.T] = new ValueAndUnit<Range<double>>(new Range<double>(-200, 400), Unit.DegreesCelsius)
        };

        #endregion Private Fields

        #region Driver Value Converters

        private const int CustomScaleTemperatureUnits = 10065;

        /// <summary>
        /// Converts each model thermocouple type to the driver member of the same letter.
        /// </summary>
        private static readonly DriverValueConverter<ThermocoupleType, ThermocoupleType1> _thermocoupleTypeConverter = new DriverValueConverter<ThermocoupleType, ThermocoupleType1>(new Dictionary<ThermocoupleType, ThermocoupleType1>
            {
                { ThermocoupleType.B, ThermocoupleType1.B },
                { ThermocoupleType.E, ThermocoupleType1.E },
                { ThermocoupleType.J, ThermocoupleType1.J },
                { ThermocoupleType.K, ThermocoupleType1.K },
                { ThermocoupleType.N, ThermocoupleType1.N },
                { ThermocoupleType.R, ThermocoupleType1.R },
                { ThermocoupleType.S, ThermocoupleType1.S },
                { ThermocoupleType.T, ThermocoupleType1.T },
            });

        /// <summary>
        /// The model names differ from the driver's: Constant maps to ConstantValue and Sensor maps
        /// to Channel.
        /// </summary>
        private static readonly DriverValueConverter<CjcSource, CJCSource1> _cjcSourceConverter = new DriverValueConverter<CjcSource, CJCSource1>(new Dictionary<CjcSource, CJCSource1>
            {
                { Model.CjcSource.BuiltIn, CJCSource1.BuiltIn },
                { Model.CjcSource.Constant, CJCSource1.ConstantValue },
                { Model.CjcSource.Sensor, CJCSource1.Channel }
            });

        /// <summary>
        /// The relative Celsius unit is mapped to the raw CustomScaleTemperatureUnits value cast to
        /// TemperatureUnits. The other four units map to named members.
        /// </summary>
        internal static readonly DriverValueConverter<Unit, TemperatureUnits> TemperatureDriverUnitConverter = new DriverValueConverter<Unit, TemperatureUnits>(
            new Dictionary<Unit, TemperatureUnits>
            {
                { Unit.DegreesCelsius, TemperatureUnits.DegreesC },
                { Unit.DegreesFahrenheit, TemperatureUnits.DegreesF },
                { Unit.DegreesRankine, TemperatureUnits.DegreesR },
                { Unit.Kelvin, TemperatureUnits.Kelvins },
                { Unit.DegreesCRelative, (TemperatureUnits)CustomScaleTemperatureUnits }
            });

        #endregion Driver Value Converters

        /// <summary>
        /// Private, so instances come only from Create, which also runs Initialize.
        /// </summary>
        private ThermocoupleInputModel()
        {
        }

        /// <summary>
        /// Casts the base mediator, so it throws InvalidCastException unless CreateMediator
        /// produced the thermocouple mediator.
        /// </summary>
        internal new IThermocoupleConfigurationMediator ConfigurationMediator => (IThermocoupleConfigurationMediator) base.ConfigurationMediator;

        /// <inheritdoc/>
        public override Unit DefaultElectricalUnits => ConfigurationMediator.PhysicalUnits;

        /// <inheritdoc/>
        public override IUnitConverter ElectricalUnitConverter => TemperatureUnitConverter.Instance;

        /// <inheritdoc/>
        public override IEnumerable<ValueAndUnit<Range<double>>> SupportedElectricalRanges => new List<ValueAndUnit<Range<double>>>
        {
            RangeForThermocoupleType[ConfigurationMediator.ThermocoupleType]
        };

        /// <summary>
        /// Gets or sets the CjcSource property.
        /// </summary>
        public CjcSource CjcSource
        {
            // Falls back to the symbol's default, BuiltIn, when no value has been set.
            get { return ImmediateValueOrDefault<CjcSource>(CjcSourceSymbol); }
            set { SetOrReplaceImmediateValue(CjcSourceSymbol, value); }
        }
        
        /// <summary>
        /// An <see cref="IEnumerable{CjcSource}"/> consisting of supported CJC sources by this card.
        /// </summary>
        public IEnumerable<CjcSource> SupportedCjcSources => GetSupportedCjcSources(Datasheet);

        /// <summary>
        /// Keeps only driver CJC sources that the converter can map back, then removes Sensor, so
        /// Sensor is never offered. For example, a datasheet reporting BuiltIn, ConstantValue and
        /// Channel yields BuiltIn and Constant.
        /// </summary>
        internal static IEnumerable<CjcSource> GetSupportedCjcSources(IAnalogInputDatasheet datasheet)
        {
            var list = _cjcSourceConverter.ConvertAndFilterValuesFromDriver(datasheet.SupportedCJCSources).ToList();
            list.Remove(Model.CjcSource.Sensor);
            return list;
        }

        /// <summary>
        /// Gets or sets the CjcTemperature property.
        /// </summary>
        public double CjcTemperature
        {
            // The symbol's default is 0, but InitializeDefaults sets 25.0 for new models.
            get { return ImmediateValueOrDefault<double>(CjcTemperatureSymbol); }
            set { SetOrReplaceImmediateValue(CjcTemperatureSymbol, value); }
        }

        /// <summary>
        /// Gets the XML name of the channel in the element section of FGLZ file
        /// </summary>
        public override XName XmlElementName => XName.Get(LocalName, ProviderConstants.XmlNamespace);

        /// <summary>
        /// Creates an instance of DAQmxThermocoupleInputModel either from a deserialized project (by FlexLogger) or programmatically from the 
        /// factory method
        /// </summary>
        /// <param name="info">The element create info required to initialize this object.</param>
        /// <returns>A new instance instance of <see cref="ThermocoupleInputModel"/> instance.</returns>
        [XmlParserFactoryMethod(ModelElementNames.ThermocoupleInput, ProviderConstants.XmlNamespace)]
        public static ThermocoupleInputModel Create(IElementCreateInfo info)
        {
            var model = new ThermocoupleInputModel();
            model.Initialize(info);
            return model;
        }

        /// <summary>
        /// Supplies the thermocouple-specific mediator that the ConfigurationMediator property
        /// casts to.
        /// </summary>
        internal override IConfigurationMediator CreateMediator(Channel.InputChannelModel channel) => new ThermocoupleConfigurationMediator(channel);

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
            // Prefers the built-in CJC source. Constant is assigned otherwise, even when the card
            // does not list Constant either.
            if (SupportedCjcSources.Contains(Model.CjcSource.BuiltIn))
            {
                CjcSource = Model.CjcSource.BuiltIn;
            }
            else
            {
                CjcSource = Model.CjcSource.Constant;
            }

            CjcTemperature = 25.0;
        }

        /// <summary>
        /// Checks run in order: wrong model type gives a hidden error; a CJC source this card does
        /// not support gives an error naming the CjcSource property; only then are the base class
        /// checks applied.
        /// </summary>
        internal override ConfigurationStatus CanReceiveConfiguration(InputModel otherInputModel, string userAlias, SensorModel copiedSensorModel)
        {
            var thermocoupleInputModel = otherInputModel as ThermocoupleInputModel;
            if (thermocoupleInputModel == null)
            {
                return ConfigurationStatus.HiddenConfigurationError;
            }
            if (!SupportedCjcSources.Contains(thermocoupleInputModel.CjcSource))
            {
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias, LocalizedStrings.CjcSource);
            }
            return base.CanReceiveConfiguration(otherInputModel, userAlias, copiedSensorModel);
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            // A direct cast, so a non-thermocouple model throws InvalidCastException here.
            // CanReceiveConfiguration is where that case is turned into a status instead.
            var thermocoupleInputModel = (ThermocoupleInputModel) otherInputModel;

            CjcSource = thermocoupleInputModel.CjcSource;
            CjcTemperature = thermocoupleInputModel.CjcTemperature;
            base.ReceiveConfiguration(otherInputModel);
        }

        internal override void SetHardwareRange(IDaqTask task, string channelName)
        {
            // Converts the model's range into the electrical unit, then writes the maximum and
            // minimum to the named channel.
            var elecRange = ConvertToElectricalUnit(ElectricalRange);
            task.SetAIMax(channelName, elecRange.Value.Maximum);
            task.SetAIMin(channelName, elecRange.Value.Minimum);
        }

        /// <summary>
        /// Left empty, so range values read back from the task do not change this model's
        /// electrical range.
        /// </summary>
        protected override void UpdateElectricalRangeFromTask(double rangeMinimum, double rangeMaximum) { }

        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;
        /// <inheritdoc/>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // Built once and cached. Later reads return the same list of the base names plus
                // the two CJC property names.
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        CjcSourceName,
                        CjcTemperatureName
                    };
                }

                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<NationalInstruments.Hmi.Core.SystemReflection.IMetadataItem> MetadataItems => new List<NationalInstruments.Hmi.Core.SystemReflection.IMetadataItem>(base.MetadataItems)
        {
            MetadataItem.FromPropertySymbol(this, CjcSourceSymbol),
            MetadataItem.FromPropertySymbol(this, CjcTemperatureSymbol)
        };

        /// <summary>
        /// Configures daqmx specific measurements for a DAQ task.
        /// </summary>
        /// <param name="task">The driver task to configure.</param>
        /// <param name="physicalChannel">The physical channel to be configured.</param>
        /// <param name="nameToAssignToChannel">The name to assign to the channel.</param>
        /// <param name="scaleName">The name of the scale the channel will use.</param>
        internal sealed override void ConfigureAnalogInputChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel, string scaleName)
        {
            // The type and units come from the mediator, while the CJC source and temperature come
            // from this model's own properties.
            var thermocoupleType = _thermocoupleTypeConverter.ConvertValueToDriver(ConfigurationMediator.ThermocoupleType);
            var cjcSource = _cjcSourceConverter.ConvertValueToDriver(CjcSource);
            var units = TemperatureDriverUnitConverter.ConvertValueToDriver(ConfigurationMediator.PhysicalUnits);
            // Uses the mediator's unscaled actual limits. CreateAIThrmcplChan takes the minimum
            // before the maximum.
            var maximumRange = ConfigurationMediator.UnscaledActualMaximum;
            var minimumRange = ConfigurationMediator.UnscaledActualMinimum;
            task.CreateAIThrmcplChan(physicalChannel, nameToAssignToChannel, minimumRange, maximumRange, units, thermocoupleType, cjcSource, CjcTemperature, scaleName);
        }
    }
}
