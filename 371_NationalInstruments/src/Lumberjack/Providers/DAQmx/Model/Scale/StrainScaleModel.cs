/*
 * Holds a strain scale's gage factor, gage type and Poisson ratio as persisted dynamic properties,
 * and converts readings between electrical units (volts with any prefix) and physical units
 * (microstrain with any prefix). The configuration mediator supplies the channel's units, bridge
 * settings and strain scale parameters. ConfigureScale uses them to build a scale chain on a JSON
 * configuration builder. ApplyScale and ReverseScale use them to convert single values through the
 * native DAQmx scaling library. InitializeDefaults fills in the gage factor and Poisson ratio, and
 * takes the gage type from the strain sensor of the enclosing input channel when there is one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    /// <summary>
    /// Strain Scale configuration model.
    /// </summary>
    public sealed class StrainScaleModel : ScaleModel
    {
        private const string LocalName = nameof(StrainScaleModel);
        /// <summary>
        /// Assigned by InitializeDefaults, which replaces the NaN symbol default of GageFactor.
        /// </summary>
        private const double DefaultGageFactor = 2.0;
        /// <summary>
        /// Assigned by InitializeDefaults, which replaces the NaN symbol default of PoissonRatio.
        /// </summary>
        private const double DefaultPoissonRatio = 0.3;
        /// <summary>
        /// Clearing the top eight bits of a Unit lets ApplyStrainScale and ReverseScale compare a
        /// unit against Volts or MicroStrain whatever those bits hold.
        /// </summary>
        private const int UnitWithoutPrefixMask = 0x00FFFFFF;

        /// <summary>
        /// Hides the base mediator behind a cast, so using a mediator that does not implement
        /// IStrainConfigurationMediator throws InvalidCastException on first access.
        /// ConfigureScale, ApplyScale and ReverseScale all read from it.
        /// </summary>
        internal IStrainConfigurationMediator ConfigurationMediator => (IStrainConfigurationMediator)base.ConfigurationMediator;

        #region Symbol Names

        /// <summary>
        /// The <see cref="GageFactorSymbol"/> name.
        /// </summary>
        public const string GageFactorName = nameof(GageFactor);

        /// <summary>
        /// The <see cref="GageTypeSymbol"/> name.
        /// </summary>
        public const string GageTypeName = nameof(GageType);

        /// <summary>
        /// The <see cref="PoissonRatioSymbol"/> name.
        /// </summary>
        public const string PoissonRatioName = nameof(PoissonRatio);

        #endregion

        /// <summary>
        /// Property symbol for <see cref="GageFactor"/>.
        /// </summary>
        public static readonly PropertySymbol GageFactorSymbol = ExposePropertySymbol<StrainScaleModel>(GageFactorName, double.NaN);

        /// <summary>
        /// Property symbol for <see cref="GageType"/>.
        /// </summary>
        public static readonly PropertySymbol GageTypeSymbol = ExposePropertySymbol<StrainScaleModel>(GageTypeName, TedsGageType.SingleElement);

        /// <summary>
        /// Property symbol for <see cref="PoissonRatio"/>.
        /// </summary>
        public static readonly PropertySymbol PoissonRatioSymbol = ExposePropertySymbol<StrainScaleModel>(PoissonRatioName, double.NaN);

        // List of properties whose value changes need to be handled in this model.
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[]
            {
                GageFactorName,
                GageTypeName,
                PoissonRatioName
            };

        /// <summary>
        /// Get or set the gage factor.
        /// </summary>
        public double GageFactor
        {
            // Reads NaN until a value is stored, for example by InitializeDefaults.
            get => ImmediateValueOrDefault<double>(GageFactorSymbol);
            set => SetOrReplaceImmediateValue(GageFactorSymbol, value);
        }

        /// <summary>
        /// Get or set the gage type.
        /// </summary>
        public TedsGageType GageType
        {
            // Falls back to TedsGageType.SingleElement when nothing is stored or no strain sensor
            // set it.
            get => ImmediateValueOrDefault<TedsGageType>(GageTypeSymbol);
            set => SetOrReplaceImmediateValue(GageTypeSymbol, value);
        }

        /// <summary>
        /// Get or set the Poisson ratio.
        /// </summary>
        public double PoissonRatio
        {
            // Reads NaN until a value is stored. It only appears in MetadataItems for the three
            // Poisson gage types.
            get => ImmediateValueOrDefault<double>(PoissonRatioSymbol);
            set => SetOrReplaceImmediateValue(PoissonRatioSymbol, value);
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxConstants.NamespaceString);

        /// <summary>
        /// Creates a <see cref="StrainScaleModel"/>.
        /// </summary>
        /// <param name="info">A logical object that signifies what element must be created.</param>
        /// <returns>The <see cref="StrainScaleModel"/> that was created.</returns>
        [XmlParserFactoryMethod(LocalName, DAQmxConstants.NamespaceString)]
        public static StrainScaleModel Create(IElementCreateInfo info)
        {
            var model = new StrainScaleModel();
            model.Initialize(info);
            return model;
        }

        /// <summary>
        /// Chains up to three scales on the same alias: electrical prefix to volts, then volts to
        /// microstrain, then microstrain to the physical prefix. It reads the units from the
        /// mediator, not from the electricalUnits and physicalUnits arguments.
        /// </summary>
        internal override void ConfigureScale(
            JsonScaleConfigurationBuilder configurationBuilder,
            string unscaledChannelAlias,
            Unit electricalUnits,
            IUnits physicalUnits)
        {
            var volts = Unit.Volts;
            // Ratio of one mediator electrical unit in volts. For millivolts, Convert(mV, V, 1)
            // gives 0.001, which becomes the slope of a zero-offset linear scale.
            double electricalPrefixRatio = PrefixUnitConverter.Instance.Convert(ConfigurationMediator.ElectricalUnits, volts, 1);
            // An exact comparison. When the electrical unit is plain volts the ratio is 1 and no
            // linear stage is added.
            if (electricalPrefixRatio != 1)
            {
                // If prefix ratio isn't 1 then conversion is needed
                configurationBuilder.ConfigureLinearScale(unscaledChannelAlias, electricalPrefixRatio, 0);
            }

            StrainGageBridgeType1 bridgeType = StrainInputModel.StrainGageBridgeTypeConverter.ConvertValueToDriver(ConfigurationMediator.StrainGageBridgeType);
            // Takes bridge resistance from the mediator but gage factor and Poisson ratio from
            // this model's own properties, whereas ApplyStrainScale uses the mediator's
            // StrainScaleParameters.
            configurationBuilder.ConfigureStrainScale(unscaledChannelAlias, bridgeType, ConfigurationMediator.BridgeResistance, 1.0, GageFactor, 0, 0, 1, PoissonRatio);

            var microStrain = Unit.MicroStrain;
            double physicalPrefixRatio = PrefixUnitConverter.Instance.Convert(microStrain, ConfigurationMediator.PhysicalUnits, 1);
            if (physicalPrefixRatio != 1)
            {
                // If prefix ratio isn't 1 then conversion is needed
                configurationBuilder.ConfigureLinearScale(unscaledChannelAlias, physicalPrefixRatio, 0);
            }
        }

        /// <summary>
        /// Sets the gage factor and Poisson ratio unconditionally. GageType is only changed when a
        /// strain sensor is found.
        /// </summary>
        internal override void InitializeDefaults()
        {
            GageFactor = DefaultGageFactor;
            PoissonRatio = DefaultPoissonRatio;

            // Returns quietly, leaving GageType unchanged, when there is no InputChannelModel
            // ancestor or its sensor is not a StrainSensorModel.
            var inputChannel = GetFirstAncestorOfType<InputChannelModel>();
            var strainSensor = inputChannel?.SensorModel as StrainSensorModel;
            if (strainSensor == null)
            {
                return;
            }

            // First() throws if the sensor reports no supported gage types.
            GageType = strainSensor.SupportedGageTypes.First();
        }

        /// <inheritdoc/>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

        /// <inheritdoc/>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                var result = new List<IMetadataItem>
                {
                    MetadataItem.FromPropertySymbol(this, GageFactorSymbol),
                    MetadataItem.FromPropertySymbol(this, GageTypeSymbol),
                };

                // Poisson ratio is offered only for gage types that use it. Because GageTypeName
                // is in the metadata-change list, changing the gage type affects this list.
                if (GageType == TedsGageType.TwoPoissonElements ||
                    GageType == TedsGageType.FourElementPoissonSameSign ||
                    GageType == TedsGageType.FourElementPoissonOppositeSign)
                {
                    result.Add(MetadataItem.FromPropertySymbol(this, PoissonRatioSymbol));
                }

                return result;
            }
        }

        /// <inheritdoc />
        public override double ApplyScale(double value)
        {
            // Converts from the mediator's electrical unit to its physical unit. For example,
            // millivolts to microstrain takes the native bridge path in ApplyStrainScale.
            return ApplyStrainScale(value, ConfigurationMediator.ElectricalUnits, ConfigurationMediator.PhysicalUnits);
        }

        /// <inheritdoc />
        public override double ReverseScale(double value)
        {
            // Calls the three-argument ReverseScale overload, going from physical units back to
            // electrical units.
            return ReverseScale(value, ConfigurationMediator.PhysicalUnits, ConfigurationMediator.ElectricalUnits);
        }

        /// <inheritdoc />
        protected override void CompleteCalibrationRequest(double result)
        {
        }

        /// <inheritdoc />
        public override void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
        {
            // Do nothing - microstrain is the only supported unit for this property model.
        }

        #region private methods

        /// <summary>
        /// Only a volts-family source with a microstrain-family target goes through the bridge
        /// equation. Every other unit pair gets a plain prefix conversion.
        /// </summary>
        internal double ApplyStrainScale(double fromValue, Unit fromUnit, Unit toUnit)
        {
            var scaleParameters = ConfigurationMediator.StrainScaleParameters;

            var volts = Unit.Volts;
            // Both units are masked with the same mask, one as int and one as Unit, so 5 mV and 5
            // V both match the Volts check.
            int fromUnitNoPrefix = ((int)fromUnit) & UnitWithoutPrefixMask;
            Unit toUnitNoPrefix = toUnit & (Unit)UnitWithoutPrefixMask;
            var microStrain = Unit.MicroStrain;
            if (fromUnitNoPrefix == (int)volts &&
                toUnitNoPrefix == microStrain)
            {
                // Normalises the input to volts before the native call. For example, 5 mV becomes
                // 0.005.
                double volts2 = PrefixUnitConverter.Instance.Convert(fromUnit, volts, fromValue);
                double value = 0;

                // The native call writes its result into value by reference and returns a status
                // code, which is passed to ThrowOnError together with Host.
                DAQmxException.ThrowOnError(
                    NativeMethods.DaqScalingLibrary_ConvertVoltsToStrain(
                        ref value,
                        volts2,
                        scaleParameters.BridgeType,
                        scaleParameters.PoissonRatio,
                        scaleParameters.GageResistance,
                        scaleParameters.LeadResistance,
                        scaleParameters.InitialVoltage,
                        scaleParameters.GageFactor,
                        scaleParameters.ShuntCalibrationGainAdjust,
                        scaleParameters.ExcitationVoltage),
                    Host);

                // The native result is in microstrain, so it is converted to the caller's prefixed
                // strain unit.
                return PrefixUnitConverter.Instance.Convert(microStrain, toUnit, value);
            }

            // Without the volts-to-microstrain pairing, no bridge math is applied and only the
            // prefix ratio changes the value.
            return PrefixUnitConverter.Instance.Convert(fromUnit, toUnit, fromValue);
        }

        /// <summary>
        /// Mirrors ApplyStrainScale with the roles swapped: microstrain-family input and
        /// volts-family output.
        /// </summary>
        internal double ReverseScale(double fromValue, Unit fromUnit, Unit toUnit)
        {
            var scaleParameters = ConfigurationMediator.StrainScaleParameters;
            var volts = Unit.Volts;

            int fromUnitNoPrefix = ((int)fromUnit) & UnitWithoutPrefixMask;
            Unit toUnitNoPrefix = toUnit & (Unit)UnitWithoutPrefixMask;
            var microStrain = Unit.MicroStrain;
            if (fromUnitNoPrefix == (int)microStrain &&
                toUnitNoPrefix == volts)
            {
                double value = 0;
                // Normalises the strain input to microstrain, the unit the native strain-to-volts
                // call is given.
                double microStrain2 = PrefixUnitConverter.Instance.Convert(fromUnit, microStrain, fromValue);
                DAQmxException.ThrowOnError(
                    NativeMethods.DaqScalingLibrary_ConvertStrainToVolts(
                        ref value,
                        microStrain2,
                        scaleParameters.BridgeType,
                        scaleParameters.PoissonRatio,
                        scaleParameters.GageResistance,
                        scaleParameters.LeadResistance,
                        scaleParameters.InitialVoltage,
                        scaleParameters.GageFactor,
                        scaleParameters.ShuntCalibrationGainAdjust,
                        scaleParameters.ExcitationVoltage),
                    Host);
                // The native result is in volts, so it is converted to the caller's prefixed
                // electrical unit.
                return PrefixUnitConverter.Instance.Convert(volts, toUnit, value);
            }

            return PrefixUnitConverter.Instance.Convert(fromUnit, toUnit, fromValue);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Requests for IDetailsProvider get the shared StrainScaleDetailsProvider instance.
            // All other service types are resolved by the base class.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(StrainScaleDetailsProvider.Instance as T);
            }

            return base.QueryService<T>();
        }

        #endregion
    }
}
