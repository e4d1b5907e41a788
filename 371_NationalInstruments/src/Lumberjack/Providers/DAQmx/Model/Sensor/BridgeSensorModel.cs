using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// This type is the model representation of the Bridge Sensor type.
    /// </summary>
    public class BridgeSensorModel : RangeSensorModel, IElectricalRangeUpdatingPropertyOwner
    {

        /// <summary>
        /// Bridge sensor default resistance value is set to 350 in the CBS implementation. The description
        /// does not specify any default value. Keeping as it is to support backwards compatibility
        /// </summary>
        private const double DefaultBridgeResistance = 350.0;

        /// <summary>
        /// MetadataItem and Description name for Bridge Resistance. 
        /// Value stored for this metadata item represents the resistance associated with each bridge member (in ohms).
        /// </summary>
        public const string BridgeResistanceName = "BridgeResistance";

        /// <summary>
        /// MetadataItem and Description name for Bridge Configuration  
        /// Value stored for this metadata item represents the wiring topology of the strain gauges involved in the measurement.
        /// </summary>
        public const string BridgeConfigurationName = "BridgeConfiguration";

        /// <summary>
        /// MetadataItem and Description name for Bridge Offset represents the amount of bridge offset to subtract from the acquired bridge output.
        /// </summary>
        public const string InitialBridgeOffsetName = "InitialBridgeOffset";

        /// <summary>
        /// MetadataItem and Description name for Bridge Offset Calibration Timestamp  
        /// Value stored for this metadata item represents the time that bridge was last offset nulled.
        /// </summary>
        public const string BridgeOffsetCalibrationTimestampName = "BridgeOffsetCalibrationTimestamp";

        /// <summary>
        /// Metadata item name for results of shunt calibration.
        /// Value stores the result of shunt calibration.
        /// </summary>
        public const string CalculatedShuntGainName = "CalculatedShuntGain";

        /// <summary>
        /// Metadata item name for shunt calibration results.
        /// Value stores the calibration result has been applied on the channel.
        /// </summary>
        public const string AppliedShuntGainName = "AppliedShuntGain";

        /// <summary>
        /// Metadata item name for timestamp of the shunt calibration.
        /// Value stores the time that shunt calibration was last performed.
        /// </summary>
        public const string AppliedShuntTimestampName = "AppliedShuntTimestamp";

        /// <summary>
        /// Valid range for shunt gain adjustment value.
        /// </summary>
        internal static Range<double> ShuntGainAdjustmentRange { get; }
            = new Range<double>(0.5, 1.5);

        /// <summary>
        /// All valid Bridge Configurations
        /// </summary>
        internal static readonly IEnumerable<BridgeConfiguration> BridgeConfigurationDefaultOrder
            = new List<BridgeConfiguration>(){
                BridgeConfiguration.QuarterBridge,
                BridgeConfiguration.HalfBridge,
                BridgeConfiguration.FullBridge
            };

        /// <summary>
        /// Maps every configuration, None included, to its display string, so a model still at the
        /// unset default of None has a label.
        /// </summary>
        internal static readonly IReadOnlyDictionary<BridgeConfiguration, string> BridgeConfigurationAndLocalizedStrings =
            new Dictionary<BridgeConfiguration, string>()
            {
                { BridgeConfiguration.None, LocalizedStrings.None },
                { BridgeConfiguration.QuarterBridge, LocalizedStrings.QuarterBridge },
                { BridgeConfiguration.HalfBridge, LocalizedStrings.HalfBridge },
                { BridgeConfiguration.FullBridge, LocalizedStrings.FullBridge }
            };

        /// <summary>
        /// Metadata item for Bridge resistance.
        /// </summary>
        public static readonly PropertySymbol BridgeResistanceSymbol =
            ExposePropertySymbol<BridgeSensorModel>(BridgeResistanceName, DefaultBridgeResistance);

        /// <summary>
        /// Metadata item for Bridge configuration.
        /// </summary>
        public static readonly PropertySymbol BridgeConfigurationSymbol =
            ExposePropertySymbol<BridgeSensorModel>(BridgeConfigurationName, BridgeConfiguration.None);
        
        /// <summary>
        /// Metadata item for Bridge Offset.
        /// </summary>
        public static readonly PropertySymbol InitialBridgeOffsetSymbol = ExposePropertySymbol<BridgeSensorModel>(
                 nameof(InitialBridgeOffset),
                 0.0,
                 serializer: PropertyExpressionSerializer.StaticInstance,
                 attributes: PropertySymbolAttributes.PersistedInFileOnly);

        /// <summary>
        /// Metadata item for Last time that the bridge was nulled.
        /// </summary>
        public static readonly PropertySymbol BridgeOffsetCalibrationTimestampSymbol = ExposePropertySymbol<BridgeSensorModel>(
                 nameof(BridgeOffsetCalibrationTimestamp),
                 DateTimeExtensions.InvalidDateTime,
                 serializer: PropertyExpressionSerializer.StaticInstance,
                 attributes: PropertySymbolAttributes.PersistedInFileOnly);

        /// <summary>
        /// Metadata item for shunt calibration result.
        /// </summary>
        public static readonly PropertySymbol CalculatedShuntGainSymbol = ExposeFieldPropertySymbol<BridgeSensorModel>(
            nameof(CalculatedShuntGain),
            double.NaN,
            m => ((BridgeSensorModel)m).CalculatedShuntGain,
            (m, v) => ((BridgeSensorModel)m).CalculatedShuntGain = (double)v,
            serializer: PropertyExpressionSerializer.StaticInstance,
            attributes: PropertySymbolAttributes.BrowsableForTransaction | PropertySymbolAttributes.PersistedInFileOnly);

        /// <summary>
        /// Metadata item for applied shunt gain.
        /// </summary>
        public static readonly PropertySymbol AppliedShuntGainSymbol =
            ExposePropertySymbol<BridgeSensorModel>(AppliedShuntGainName, double.NaN,
            serializer: PropertyExpressionSerializer.StaticInstance,
            attributes: PropertySymbolAttributes.PersistedInFileOnly);

        /// <summary>
        /// Metadata item for applied shunt timestamp.
        /// </summary>
        public static readonly PropertySymbol AppliedShuntTimestampSymbol =
            ExposePropertySymbol<BridgeSensorModel>(AppliedShuntTimestampName, DateTimeExtensions.InvalidDateTime,
            serializer: PropertyExpressionSerializer.StaticInstance,
            attributes: PropertySymbolAttributes.PersistedInFileOnly);

        /// <summary>
        /// LocalName of xml element.
        /// </summary>
        private const string LocalName = "BridgeSensor";

        /// <summary>
        /// Category associated with the shunt calibration setting status for the bridge sensor.
        /// </summary>
        public const string ShuntCalibrationCategory = "DAQShuntCalibrationCategory";

        /// <summary>
        /// Cached value of property changes that we need to generate events for.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        /// <summary>
        /// Backing field rather than a stored property value, so a transaction can restore it; NaN
        /// means no shunt calibration result is pending.
        /// </summary>
        private double _calculatedShuntGain = double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="BridgeSensorModel"/> class.
        /// </summary>
        protected BridgeSensorModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(LocalName, Constants.XmlNamespace);
            }
        }

        /// <summary>
        /// Returns a list of properties that, if changed, can impact metadata items.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // Built once and cached, because the base list and the names added here do not
                // change per instance.
                if (_propertiesCausingMetadataItemsChange == null)
                {
                    _propertiesCausingMetadataItemsChange = new List<string>(base.PropertiesCausingMetadataItemsChange)
                    {
                        BridgeResistanceName,
                        BridgeConfigurationName,
                        BridgeOffsetCalibrationTimestampName,
                        InitialBridgeOffsetName,
                        AppliedShuntTimestampName,
                        AppliedShuntGainName
                    };
                }
                return _propertiesCausingMetadataItemsChange;
            }
        }

        /// <summary>
        /// Gets a list of properties that will impact the electrical range.
        /// </summary>
        public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange
        {
            get
            {
                // A new array is returned on each call, so callers may keep or alter it without
                // touching the model.
                return new[]
                {
                    BridgeConfigurationName,
                    BridgeResistanceName,
                    InitialBridgeOffsetName,
                    AppliedShuntGainName
                };
            }
        }

        /// <summary>
        /// Gets an object containing a properly correlated MeasurementType, Configuration, Connections, and Category.
        /// </summary>
        internal IBridgeConfigurationMediator ConfigurationMediator => (IBridgeConfigurationMediator)base.ConfigurationMediator;

        /// <summary>
        /// Gets the resistance of the bridge strain gauges participating in the measurement.
        /// The value is the resistance associated with each bridge member (in ohms).
        /// </summary>
        public double BridgeResistance
        {
            get
            {
                return ImmediateValueOrDefault<double>(BridgeResistanceSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(BridgeResistanceSymbol, value);
            }
        }

        /// <summary>
        /// Gets the wiring topology of the strain gauges involved in the measurement.
        /// </summary>
        public BridgeConfiguration BridgeConfiguration
        {
            get
            {
                return ImmediateValueOrDefault<BridgeConfiguration>(BridgeConfigurationSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(BridgeConfigurationSymbol, value);
            }
        }

        /// <summary>
        /// Gets the bridge offset to be subtracted from the acquired bridge output.
        /// </summary>
        public double InitialBridgeOffset
        {
            get
            {
                return ImmediateValueOrDefault<double>(InitialBridgeOffsetSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(InitialBridgeOffsetSymbol, value);
            }
        }

        /// <summary>
        /// Gets the unit type of InitialBridgeOffset
        /// </summary>
        public Unit InitialBridgeOffsetUnits => DAQmxUnitsExtensions.StrainElectricalMeasurementUnits;

        /// <summary>
        /// Gets the last time that the bridge was nulled.
        /// </summary>
        public DateTime BridgeOffsetCalibrationTimestamp
        {
            get
            {
                return ImmediateValueOrDefault<DateTime>(BridgeOffsetCalibrationTimestampSymbol);
            }
            private set
            {
                SetOrReplaceImmediateValue(BridgeOffsetCalibrationTimestampSymbol, value);
            }
        }

        /// <summary>
        /// Gets the value of result of shunt calibration.
        /// </summary>
        public double CalculatedShuntGain
        {
            get
            {
                return _calculatedShuntGain;
            }

            internal set
            {
                // The old and new gains are enlisted with the transaction so an undo or redo can
                // put the field back; the callback writes only for reasons other than Commit and
                // Rollback.
                TransactionRecruiter.EnlistPropertyItem(this, CalculatedShuntGainName, _calculatedShuntGain, value,
            (double gain, TransactionItemCallbackReason reason) =>
            {
                if (reason != TransactionItemCallbackReason.Committed && reason != TransactionItemCallbackReason.Cancel)
                {
                    _calculatedShuntGain = gain;
                }
            }, TransactionHints.Visual);

                // Set directly as well, so the new gain is readable at once, before the
                // transaction completes.
                _calculatedShuntGain = value;
            }
        }

        /// <summary>
        /// Gets the value of applied shunt gain.
        /// </summary>
        public double AppliedShuntGain
        {
            get
            {
                return ImmediateValueOrDefault<double>(AppliedShuntGainSymbol);
            }
            private set
            {
                SetOrReplaceImmediateValue(AppliedShuntGainSymbol, value);
            }
        }

        /// <summary>
        /// Gets the value by which range and scaling should be adjusted due to shunt calibration
        /// </summary>
        public double EffectiveShuntGainAdjustmentValue
        {
            get
            {
                // NaN means no gain has been applied, so the factor is 1.0 and range and scaling
                // stay unchanged.
                return (double.IsNaN(AppliedShuntGain) ? 1.0 : AppliedShuntGain);
            }
        }

        /// <summary>
        /// Gets the timestamp of shunt calibration.
        /// </summary>
        public DateTime AppliedShuntTimestamp
        {
            get
            {
                return ImmediateValueOrDefault<DateTime>(AppliedShuntTimestampSymbol);
            }
            private set
            {
                SetOrReplaceImmediateValue(AppliedShuntTimestampSymbol, value);
            }
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();

            // Picks the first of Quarter, Half and Full bridge that the mediator supports. First
            // throws if none of them is supported, so the mediator must offer at least one.
            BridgeConfiguration = BridgeConfigurationDefaultOrder
                .First(bc => ConfigurationMediator.SupportedBridgeConfigurations.Contains(bc));
        }

        /// <summary>
        /// Enumerate through metadata items that should be reported
        /// </summary>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                IList<IMetadataItem> metadataItems = new List<IMetadataItem>(base.MetadataItems)
                {
                    MetadataItem.FromPropertySymbol(this, BridgeResistanceSymbol),
                    MetadataItem.FromPropertySymbol(this, BridgeConfigurationSymbol),
                    MetadataItem.FromPropertySymbol(this, InitialBridgeOffsetSymbol)
                };

                // The timestamp is reported only once the bridge has been nulled; the offset value
                // itself is always reported, 0.0 by default.
                if (BridgeOffsetCalibrationTimestamp.IsValid())
                {
                    metadataItems.Add(new MetadataItem(
                        Core.Resources.MetadataItemNames_LanguageInvariant.BridgeOffsetCalibrationTimestamp,
                        BridgeOffsetCalibrationTimestamp,
                        SolvaNia.Timestamp));
                }

                // Gain and timestamp are reported together, keyed on the timestamp, so a gain with
                // no valid timestamp is not reported.
                if (AppliedShuntTimestamp.IsValid())
                {
                    metadataItems.Add(new MetadataItem(
                        Core.Resources.MetadataItemNames_LanguageInvariant.AppliedShuntGain,
                        AppliedShuntGain,
                        SolvaNia.Double));

                    metadataItems.Add(new MetadataItem(
                        Core.Resources.MetadataItemNames_LanguageInvariant.AppliedShuntTimestamp,
                        AppliedShuntTimestamp,
                        SolvaNia.Timestamp));
                }

                return metadataItems;
            }
        }

        /// <summary>
        /// Used to get the pending channels for the changed property
        /// </summary>
        /// <param name="propertyName">Name of property that was changed</param>
        /// <param name="context">The reconfig context.</param>
        public override void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            // A change to the applied shunt timestamp alone produces no pending channels; the gain
            // beside it is still handled by the base.
            if (propertyName == AppliedShuntTimestampName)
                return;

            base.GetPendingChannelsForPropertyChanged(propertyName, context);
        }

        internal void RequestOffsetNullCalibration()
        {
            ScaleModel.CalibrationRequestOperation = CalibrationRequestOperation.OffsetNullCalibration;
        }

        internal void RequestShuntCalibration()
        {
            ScaleModel.CalibrationRequestOperation = CalibrationRequestOperation.ShuntCalibration;
        }

        /// <inheritdoc/>
        internal override void ConfigureCalibrationRequest(ICalibrationRequestBuilder calibrationRequestBuilder, double sampleRate)
        {
            // The operation is read before the base call, so the branches below act on the request
            // made before the base runs.
            var operation = ScaleModel.CalibrationRequestOperation;
            base.ConfigureCalibrationRequest(calibrationRequestBuilder, sampleRate);

            if (operation == CalibrationRequestOperation.OffsetNullCalibration)
            {
                (ulong calibrationTimeoutFS, double measureTimeOut) = ScaleModel.GetCalibrationRequestParameters(sampleRate);
                calibrationRequestBuilder.AddBridgeOffsetNullCalibrationRequest(
                    ConfigurationMediator.UserAlias,
                    calibrationTimeoutFS,
                    measureTimeOut);
            }

            // Offset null and shunt are separate checks, and only one operation is held at a time,
            // so at most one request is added per call.
            if (operation == CalibrationRequestOperation.ShuntCalibration)
            {
                (ulong calibrationTimeoutFS, double measureTimeOut) = ScaleModel.GetCalibrationRequestParameters(sampleRate);
                calibrationRequestBuilder.AddBridgeShuntCalibrationRequest(
                    ConfigurationMediator.UserAlias,
                    SetShuntCalibrationResistanceCommand.ShuntResistance,
                    SetShuntCalibrationLocationCommand.ShuntElementLocation,
                    SetShuntCalibrationSourceCommand.ShuntCalibrationSource,
                    calibrationTimeoutFS,
                    measureTimeOut);
            }
        }

        internal override void CompleteCalibrationRequest(double? result)
        {
            // A null result adds nothing to the model, but the base is still called so the request
            // completes.
            if (result != null)
            {
                var operation = ScaleModel.CalibrationRequestOperation;
                if (operation == CalibrationRequestOperation.OffsetNullCalibration)
                {
                    SetBridgeOffsetValueAndUpdateTimestamp(result.Value);
                }

                if (operation == CalibrationRequestOperation.ShuntCalibration)
                {
                    // The shunt result is only stored as calculated; it affects range and scaling
                    // only after ApplyCalculatedShuntGain copies it to the applied gain.
                    CalculatedShuntGain = result.Value;
                }
            }

            base.CompleteCalibrationRequest(result);
        }

        internal override bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            // A gain outside 0.5 to 1.5 is reported as an error; NaN, meaning no result yet, is
            // not.
            if (HasCalculatedShuntGain && !IsCalculatedShuntGainInRange)
            {
                context.ReportMessage(
                    originatingSource,
                    ShuntCalibrationCategory,
                    originatingSource,
                    0,
                    LocalizedStrings.InvalidCalculatedShuntGain,
                    MessageSeverity.Error,
                    "NI.Sensor",
                    false,
                    "SetConfigurationErrorIfNeeded");
            }

            return base.SetConfigurationErrorIfNeeded(originatingSource, context);
        }

        internal bool HasBeenBridgeOffset
        {
            get
            {
                return BridgeOffsetCalibrationTimestamp.IsValid();
            }
        }

        internal bool HasCalculatedShuntGain
        {
            get
            {
                return !double.IsNaN(CalculatedShuntGain);
            }
        }

        internal bool HasAppliedShuntGain
        {
            get
            {
                return !double.IsNaN(AppliedShuntGain);
            }
        }

        internal bool IsCalculatedShuntGainInRange
        {
            get
            {
                return ShuntGainAdjustmentRange.Contains(CalculatedShuntGain);
            }
        }

        internal void ClearCalculatedShuntGain()
        {
            CalculatedShuntGain = double.NaN;
        }

        internal void ClearAppliedShuntGainAndTimestamp()
        {
            AppliedShuntGain = double.NaN;
            AppliedShuntTimestamp = DateTimeExtensions.InvalidDateTime;
        }

        internal void ApplyCalculatedShuntGain()
        {
            // With no calculated gain there is nothing to apply, and the applied gain and
            // timestamp stay as they are.
            if (double.IsNaN(CalculatedShuntGain))
                return;

            AppliedShuntGain = CalculatedShuntGain;
            // The timestamp is in UTC and marks the applied gain as valid for the metadata that is
            // reported.
            AppliedShuntTimestamp = DateTime.UtcNow;
        }

        internal void SetBridgeOffsetValueAndUpdateTimestamp(double value)
        {
            InitialBridgeOffset = value;
            // The value is written before the timestamp, so the timestamp never marks an offset
            // that has not been stored.
            BridgeOffsetCalibrationTimestamp = DateTime.UtcNow;
        }

        internal void ClearBridgeOffsetValueAndTimestamp()
        {
            InitialBridgeOffset = 0;
            // The offset goes back to 0 and the timestamp to invalid, which together mean the
            // bridge has not been nulled.
            BridgeOffsetCalibrationTimestamp = DateTimeExtensions.InvalidDateTime;
        }

        /// <summary>
        /// Returns the electrical range, after removing the effect of applied nulled offset and scaled shunt values.
        /// </summary>
        internal ValueAndUnit<Range<double>> GetElectricalRangeWithoutOffset()
        {
            // The offset can be added only when its units share base units with the electrical
            // units; otherwise null is returned and no range is given.
            if (InitialBridgeOffsetUnits.GetBaseUnits() != ConfigurationMediator.ElectricalUnits.GetBaseUnits())
            {
                return null;
            }

            var offsetValueInCurrentElectricalUnit = PrefixUnitConverter.Instance.Convert(
                InitialBridgeOffsetUnits,
                ConfigurationMediator.ElectricalUnits,
                InitialBridgeOffset);

            // Divides out the applied gain and adds the offset back. For example, a maximum of 2.0
            // with gain 0.8 and offset 0.1 gives 2.0 / 0.8 + 0.1 = 2.6.
            var electricalMinimum = ElectricalMinimum / EffectiveShuntGainAdjustmentValue + offsetValueInCurrentElectricalUnit;
            var electricalMaximum = ElectricalMaximum / EffectiveShuntGainAdjustmentValue + offsetValueInCurrentElectricalUnit;

            return new ValueAndUnit<Range<double>>(
                new Range<double>(electricalMinimum, electricalMaximum),
                ConfigurationMediator.ElectricalUnits);
        }

        /// <summary>
        /// Gets Bridge Offset CalibrationDetails collection.
        /// </summary>
        internal CalibrationDetails BridgeOffsetCalibrationDetails
        {
            get
            {
                return new CalibrationDetails(
                    LocalizedStrings.NullOffset_ToolbarLabel,
                    LocalizedStrings.BridgeOffset,
                    InitialBridgeOffset,
                    InitialBridgeOffsetUnits.ToAbbreviation(),
                    BridgeOffsetCalibrationTimestamp);
            }
        }

        /// <summary>
        /// Gets Shunt Calibration CalibrationDetails collection.
        /// </summary>
        internal CalibrationDetails ShuntCalibrationDetails
        {
            get
            {
                return new CalibrationDetails(
                    LocalizedStrings.ShuntCalibration,
                    LocalizedStrings.GainAdjustmentFactor,
                    AppliedShuntGain,
                    AppliedShuntTimestamp);
            }
        }

        /// <summary>
        /// Create a <see cref="BridgeSensorModel"/> from the provided element create information.
        /// </summary>
        /// <param name="info">Information about the element which is being constructed from an xml file.</param>
        /// <returns>Newly created BridgeSensorModel object.</returns>
        [XmlParserFactoryMethod(LocalName, Constants.XmlNamespace)]
        public static BridgeSensorModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so models are built through this factory, which the
            // XML parser calls when it reads a BridgeSensor element.
            var bridgeSensorModel = new BridgeSensorModel();
            bridgeSensorModel.Initialize(info);
            return bridgeSensorModel;
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Details come from one shared provider instance; other service types go to the base.
            if (typeof(T) == typeof(IDetailsProvider))
                return new QueryResult<T>(BridgeSensorDetailsProvider.Instance as T);

            return base.QueryService<T>();
        }
    }
}
