using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.CommonModel;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using LocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;
using NumericValueFormatter = NationalInstruments.CBSCommon.Controls.NumericValueFormatter;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Represents an excitation model that supports the capability to power sensors with a variable external voltage.
    /// </summary>
    public class PoweredSensorApiModel : ExcitationModel
    {
        /// <summary>
        /// Error category for sensor power excitation out of range errors that occur during configuration.
        /// </summary>
        public const string SensorPowerRangeErrorCategory = "DAQSensorPowerRangeErrorCategory";

        /// <summary>
        /// Local name.
        /// </summary>
        private const string LocalName = "PoweredSensorApiModel";

        /// <summary>
        /// Name of the Sensor Power Configuration property.
        /// </summary>
        public const string SensorPowerConfigurationName = "SensorPowerConfiguration";

        /// <summary>
        /// Symbol for the <see cref="SensorPowerConfiguration"/> property.
        /// </summary>
        public static readonly PropertySymbol SensorPowerConfigurationSymbol = ExposePropertySymbol<PoweredSensorApiModel>(SensorPowerConfigurationName,
            SensorPowerConfiguration.Disabled);

        /// <summary>
        /// Name of the Sensor Power Type property.
        /// </summary>
        public const string SensorPowerTypeName = "SensorPowerType";

        /// <summary>
        /// Symbol for the <see cref="SensorPowerType"/> property.
        /// </summary>
        public static readonly PropertySymbol SensorPowerTypeSymbol = ExposePropertySymbol<PoweredSensorApiModel>(SensorPowerTypeName,
            SensorPowerType.DC);

        /// <summary>
        /// Changing any of these properties alters the metadata items produced below.
        /// ExcitationValue is listed because the reported sensor power value is the clamped
        /// ActualExcitationValue, which follows the excitation value.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[]
        {
            SensorPowerConfigurationName,
            SensorPowerTypeName,
            ExcitationValueName, // analog input channels adjust SensorPowerVoltage accounting for hardware limitation, so we need to notify if this changes
        };

        // empty constructor required by SourceModel for deserialization
        private PoweredSensorApiModel() : base() { }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LocalName, Constants.XmlNamespace);

        /// <inheritdoc />
        public bool SupportsSensorPower => Datasheet.SupportsSensorPower;

        /// <inheritdoc />
        public double SensorPowerMinimumVoltage => (double)Datasheet.SensorPowerMinValue;

        /// <inheritdoc />
        public double SensorPowerMaximumVoltage => (double)Datasheet.SensorPowerMaxValue;

        /// <inheritdoc />
        public IEnumerable<SensorPowerConfiguration> SupportedSensorPowerConfigurations =>
            SensorPowerConfigurationValueConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedSensorPowerCfgs);

        /// <inheritdoc />
        public IEnumerable<SensorPowerType> SupportedSensorPowerTypes =>
            SensorPowerTypeValueConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedSensorPowerTypes);

        /// <inheritdoc />
        public SensorPowerConfiguration DefaultSensorPowerConfiguration => SensorPowerConfiguration.Disabled;

        /// <inheritdoc />
        public SensorPowerType DefaultSensorPowerType =>
            SensorPowerTypeValueConverter.ConvertValueFromDriver(Datasheet.DefaultSensorPowerType);

        /// <inheritdoc />
        public double DefaultSensorPowerVoltage => (double)Datasheet.DefaultSensorPowerVoltage;

        /// <inheritdoc />
        public override Unit ExcitationUnits => Unit.Volts;

        /// <inheritdoc />
        public SensorPowerConfiguration SensorPowerConfiguration
        {
            // Reads the immediate value, falling back to the symbol default (Disabled) when none
            // has been set.
            get => ImmediateValueOrDefault<SensorPowerConfiguration>(SensorPowerConfigurationSymbol);
            set => SetOrReplaceImmediateValue(SensorPowerConfigurationSymbol, value);
        }

        /// <inheritdoc />
        public SensorPowerType SensorPowerType
        {
            // Falls back to the symbol default (DC) when no immediate value has been set, not to
            // DefaultSensorPowerType from the datasheet.
            get => ImmediateValueOrDefault<SensorPowerType>(SensorPowerTypeSymbol);
            set => SetOrReplaceImmediateValue(SensorPowerTypeSymbol, value);
        }

        /// <inheritdoc />
        public double ActualExcitationValue
        {
            // Clamps the requested voltage into the datasheet range. For example, with a range of
            // 8 to 24 V, a request of 30 V yields 24 and a request of 5 V yields 8. The stored
            // ExcitationValue is never changed here.
            get
            {
                if (ExcitationValue < SensorPowerMinimumVoltage)
                {
                    return SensorPowerMinimumVoltage;
                }
                else if (ExcitationValue > SensorPowerMaximumVoltage)
                {
                    return SensorPowerMaximumVoltage;
                }

                return ExcitationValue;
            }
        }

        /// <summary>
        /// Registers this factory for the XML element name, so deserialization builds the model
        /// through the private constructor and then Initialize.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static new ExcitationModel Create(IElementCreateInfo info)
        {
            PoweredSensorApiModel ret = new PoweredSensorApiModel();
            ret.Initialize(info);
            return ret;
        }

        /// <summary>
        /// Returns success for the null model and for models of another type; only a
        /// PoweredSensorApiModel source is checked against this device's supported configurations
        /// and types.
        /// </summary>
        internal override ConfigurationStatus CanReceiveConfiguration(ExcitationModel otherModel, string userAlias)
        {
            if (otherModel == NullExcitationModel.Instance)
            {
                return ConfigurationStatus.ConfigurationSucceeded;
            }

            PoweredSensorApiModel otherApiModel = otherModel as PoweredSensorApiModel;
            if (otherApiModel == null)
            {
                return ConfigurationStatus.ConfigurationSucceeded;
            }

            // Check that the target device supports this configuration
            if (!SupportedSensorPowerConfigurations.Contains(otherApiModel.SensorPowerConfiguration))
            {
                // The source device's sensor power configuration is not supported on this model, so we cannot copy the configuration
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias, LocalizedStrings.SensorPower);
            }

            // The excitation voltage is not checked, because a value outside this device's range
            // is clamped when the channel is configured rather than rejected.
            if (!SupportedSensorPowerTypes.Contains(otherApiModel.SensorPowerType))
            {
                // The source device's sensor power type is not supported on this model, so we cannot copy the configuration
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(userAlias, LocalizedStrings.SensorPowerType);
            }

            // The sensor power configuration is valid. 
            // Even if the excitation limits are different we can still copy the configuration because we don't change the value.
            return ConfigurationStatus.ConfigurationSucceeded;
        }

        /// <summary>
        /// Assumes CanReceiveConfiguration was called first. The raw ExcitationValue is copied, not
        /// the clamped value, so the user's requested voltage is kept across devices.
        /// </summary>
        internal override void ReceiveConfiguration(ExcitationModel otherExcitationModel)
        {
            var otherApiModel = otherExcitationModel as PoweredSensorApiModel;
            if (otherApiModel == null) { return; }

            // Copy all configuration properties. We don't need to check support here, we have already validated in CanReceiveConfiguration().
            SensorPowerConfiguration = otherApiModel.SensorPowerConfiguration;
            SensorPowerType = otherApiModel.SensorPowerType;
            ExcitationValue = otherApiModel.ExcitationValue;
        }

        /// <summary>
        /// The configuration default is always Disabled, while the type and voltage defaults come
        /// from the datasheet.
        /// </summary>
        internal override void InitializeDefaults()
        {
            SensorPowerConfiguration = DefaultSensorPowerConfiguration;
            SensorPowerType = DefaultSensorPowerType;
            ExcitationValue = DefaultSensorPowerVoltage;
        }

        /// <inheritdoc />
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

        /// <inheritdoc />
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            // The sensor power value and type are reported only while power is not Disabled. The
            // value reported is the clamped ActualExcitationValue.
            get
            {
                var items = new List<IMetadataItem> { MetadataItem.FromPropertySymbol(this, SensorPowerConfigurationSymbol) };

                if (SensorPowerConfiguration != SensorPowerConfiguration.Disabled)
                {
                    var sensorPowerValueMetaDataItem = new MetadataItem(MetadataItemNames_LanguageInvariant.SensorPowerValue,
                                                                        ActualExcitationValue,
                                                                        ActualExcitationValue.GetValriTor());
                    items.Add(sensorPowerValueMetaDataItem);
                    items.Add(MetadataItem.FromPropertySymbol(this, SensorPowerTypeSymbol));
                }

                return items;
            }
        }

        /// <summary>
        /// A converter between the Sensor Power Configuration value in FlexLogger and the corresponding value in DAQmx.
        /// </summary>
        internal static readonly DriverValueConverter<SensorPowerConfiguration, NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg> SensorPowerConfigurationValueConverter =
            new DriverValueConverter<SensorPowerConfiguration, NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg>(new Dictionary<SensorPowerConfiguration, NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg>()
                {
                    { SensorPowerConfiguration.NoChange, NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg.NoChange },
                    { SensorPowerConfiguration.Enabled, NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg.Enabled },
                    { SensorPowerConfiguration.Disabled, NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg.Disabled },
                });

        /// <summary>
        /// A converter between the Sensor Power Type value in FlexLogger and the corresponding value in DAQmx.
        /// </summary>
        internal static readonly DriverValueConverter<SensorPowerType, NationalInstruments.DAQmx.Api.Internal.SensorPowerType> SensorPowerTypeValueConverter =
            new DriverValueConverter<SensorPowerType, NationalInstruments.DAQmx.Api.Internal.SensorPowerType>(new Dictionary<SensorPowerType, NationalInstruments.DAQmx.Api.Internal.SensorPowerType>()
                {
                    { SensorPowerType.DC, NationalInstruments.DAQmx.Api.Internal.SensorPowerType.DC },
                    { SensorPowerType.AC, NationalInstruments.DAQmx.Api.Internal.SensorPowerType.AC },
                    { SensorPowerType.BipolarDC, NationalInstruments.DAQmx.Api.Internal.SensorPowerType.BipolarDC },
                });

        /// <inheritdoc />
        internal override void ConfigureAnalogInputChannel(IDaqTask task, string nameToAssignToChannel)
        {
            // Each call converts the model enums to driver values; the converter maps only the
            // three listed members.
            SensorPowerCfg sensorPowerCfg = SensorPowerConfigurationValueConverter.ConvertValueToDriver(SensorPowerConfiguration);
            task.SetAISensorPowerCfg(nameToAssignToChannel, sensorPowerCfg);

            NationalInstruments.DAQmx.Api.Internal.SensorPowerType sensorPowerType = SensorPowerTypeValueConverter.ConvertValueToDriver(SensorPowerType);
            task.SetAISensorPowerType(nameToAssignToChannel, sensorPowerType);

            // Sends the clamped voltage, so the driver never receives a value outside the
            // datasheet range.
            task.SetAISensorPowerVoltage(nameToAssignToChannel, ActualExcitationValue);
        }

        /// <summary>
        /// Always returns false. An out-of-range voltage is only reported as a warning, since the
        /// value is coerced rather than blocking configuration. Nothing is reported while power is
        /// Disabled.
        /// </summary>
        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // if enabled and value is outside of specified power range, warn user that value will be coerced to min/max val
            if (SensorPowerConfiguration == SensorPowerConfiguration.Disabled ||
                (ExcitationValue <= SensorPowerMaximumVoltage && ExcitationValue >= SensorPowerMinimumVoltage))
            {
                return false;
            }
            // The message shows both the coerced value and the requested value, along with the
            // allowed range and the unit.
            string text = FormatErrorMessage(ExcitationValue, ActualExcitationValue);
            context.ReportMessage(originatingSource,
                                       SensorPowerRangeErrorCategory,
                                       originatingSource,
                                       0,
                                       text,
                                       MessageSeverity.Warning,
                                       "NI.Input");

            return false;
        }

        /// <summary>
        /// Formats the user friendly error text.
        /// </summary>
        private string FormatErrorMessage(double desired, double actual)
        {
            var formatter = new NumericValueFormatter();
            return string.Format(CultureInfo.CurrentCulture,
                          LocalizedStrings.SensorPowerRangeStringFormat,
                          formatter.FormatValue(actual),
                          formatter.FormatValue(desired),
                          SensorPowerMinimumVoltage,
                          SensorPowerMaximumVoltage,
                          ExcitationUnits.ToAbbreviation());
        }
    }
}
