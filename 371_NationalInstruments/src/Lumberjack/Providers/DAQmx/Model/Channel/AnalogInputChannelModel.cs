using Newtonsoft.Json.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CBSCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DateTimeExtensions = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.DateTimeExtensions;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// Represents a model for an analog input channel.
    /// </summary>
    public sealed class AnalogInputChannelModel : InputChannelModel
    {
        /// <summary>
        /// The symbol for the TedsScanRequested property.
        /// </summary>
        public static readonly PropertySymbol TedsScanRequestedSymbol =
            UIModel.ExposeNonPersistedFieldPropertySymbol<AnalogInputChannelModel>(
              TedsScanRequestedName,
              false,
              m => ((AnalogInputChannelModel)m).TedsScanRequested,
              (m, v) => ((AnalogInputChannelModel)m).TedsScanRequested = (bool)v);

        /// <summary>
        /// The symbol for the LastTedsScanTimestamp property.
        /// </summary>
        public static readonly PropertySymbol LastTedsScanTimestampSymbol =
            UIModel.ExposePropertySymbol<AnalogInputChannelModel>(
              LastTedsScanTimestampName,
              DateTimeExtensions.InvalidDateTime);

        /// <summary>
        /// The symbol for the DummyConfigurationAppliedForTedsScan property.
        /// </summary>
        public static readonly PropertySymbol DummyConfigurationAppliedForTedsScanSymbol =
            UIModel.ExposeNonPersistedPropertySymbol<AnalogInputChannelModel>(DummyConfigurationAppliedForTedsScanName, false);

        /// <summary>
        /// The symbol for the TedsScanError property.
        /// </summary>
        public static readonly PropertySymbol TedsScanErrorSymbol =
            UIModel.ExposeNonPersistedFieldPropertySymbol<AnalogInputChannelModel>(
              TedsScanErrorName,
              false,
              m => ((AnalogInputChannelModel)m).TedsScanError,
              (m, v) => ((AnalogInputChannelModel)m).TedsScanError = (bool)v);

        /// <summary>
        /// The name of the TedsScanRequested property.
        /// </summary>
        public const string TedsScanRequestedName = "TedsScanRequested";

        /// <summary>
        /// The name of the LastTedsScanTimestamp property.
        /// </summary>
        public const string LastTedsScanTimestampName = "LastTedsScanTimestamp";

        /// <summary>
        /// The name of the DummyConfigurationAppliedForTedsScan property.
        /// </summary>
        public const string DummyConfigurationAppliedForTedsScanName = "DummyConfigurationAppliedForTedsScan";

        /// <summary>
        /// The name of the TedsScanError property.
        /// </summary>
        public const string TedsScanErrorName = "TedsScanError";

        /// <summary>
        /// Used for both the XML element name and the parser factory method, so changing it stops
        /// saved files from loading.
        /// </summary>
        private const string LocalName = "AnalogInputChannel";
        private bool _tedsScanRequested;
        private bool _tedsScanError;
        /// <summary>
        /// Stays null when the datasheet reports no TEDS support at initialization, so every use
        /// must tolerate null.
        /// </summary>
        private TedsScanRequesterService _tedsScanRequesterService;

        /// <summary>
        /// The parameterless constructor serves the XML parser path, where state is restored from
        /// the file.
        /// </summary>
        private AnalogInputChannelModel()
        {
        }

        /// <summary>
        /// Analog input channels always produce double analog waveforms.
        /// </summary>
        private AnalogInputChannelModel(string userAlias, string source) : base(userAlias, source, SolvaNia.DoubleAnalogWaveform)
        {
        }

        /// <inheritdoc cref="Element.XmlElementName" />
        public override XName XmlElementName => XName.Get(LocalName, NamespaceNames.DAQmx);

        /// <inheritdoc cref="Element.ParsableNamespaceVersionCompatibility" />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility =>
            base.ParsableNamespaceVersionCompatibility.Concat(
            new[]
            {
              new ParsableNamespaceVersionCompatibility(NamespaceNames.DAQmx, NamespaceSchema.VersionZero)
            });

        /// <inheritdoc cref="InputChannelModel.Datasheet" />
        internal new IAnalogInputDatasheet Datasheet
        {
            // The cast holds because this model's datasheet always comes from
            // CreateAnalogInputDatasheet.
            get { return (IAnalogInputDatasheet)base.Datasheet; }
        }

        /// <inheritdoc cref="InputChannelModel.SupportsFiltering" />
        public override bool SupportsFiltering
        {
            get
            {
                // Once configured, the live input model decides filtering support; before that,
                // the static datasheet is used.
                if (Configured)
                {
                    return ((AnalogInputModel)InputModel).SupportsFiltering;
                }

                return Datasheet.SupportsFiltering();
            }
        }

        /// <inheritdoc cref="InputChannelModel.IsSlowModule" />
        public override bool IsSlowModule
        {
            get { return Datasheet.IsSlowModule; }
        }

        /// <summary>
        /// A value indicating whether the TEDS configuration is supported.
        /// True if either the single or multiple area HWTEDS feature are present on the device.
        /// </summary>
        public bool SupportsTeds
        {
            // The feature toggle enables TEDS even on hardware without hardware TEDS.
            get { return Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsScanForVirtualTedsEnabled || Datasheet.SupportsHwTeds; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether visit teds is requested.
        /// </summary>
        public bool TedsScanRequested
        {
            get
            {
                return _tedsScanRequested;
            }

            set
            {
                if (_tedsScanRequested != value)
                {
                    // The change is enlisted in the current transaction so undo and redo can
                    // replay it.
                    TransactionRecruiter
                        .EnlistPropertyItem(
                        this,
                        TedsScanRequestedName,
                        _tedsScanRequested,
                        value,
                        (request, reason) =>
                        {
                            // After a commit or an abort the request flag resets to false, so a
                            // scan request lasts only for one transaction.
                            if (reason == TransactionItemCallbackReason.Committed ||
                                reason == TransactionItemCallbackReason.Cancel)
                            {
                                _tedsScanRequested = false;
                                return;
                            }

                            // Undo and redo paths restore the requested value.
                            _tedsScanRequested = request;
                        },
                        TransactionHints.Visual);

                    // The field is set immediately as well, so readers inside the transaction see
                    // the new value.
                    _tedsScanRequested = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the last time visit TEDS was run.
        /// </summary>
        public DateTime LastTedsScanTimestamp
        {
            get
            {
                // Persisted through the property symbol; before any scan it holds InvalidDateTime.
                return ImmediateValueOrDefault<DateTime>(LastTedsScanTimestampSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(LastTedsScanTimestampSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether dummy configuration was applied for TEDS scan.
        /// </summary>
        public bool DummyConfigurationAppliedForTedsScan
        {
            // Not persisted, so it reads as false after reload.
            get { return ImmediateValueOrDefault<bool>(DummyConfigurationAppliedForTedsScanSymbol); }
            set { SetOrReplaceImmediateValue(DummyConfigurationAppliedForTedsScanSymbol, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether teds scan error.
        /// </summary>
        public bool TedsScanError
        {
            get
            {
                return _tedsScanError;
            }

            set
            {
                // Same one-transaction lifetime as TedsScanRequested: the error flag clears on
                // commit or abort.
                if (_tedsScanError != value)
                {
                    TransactionRecruiter
                        .EnlistPropertyItem(
                        this,
                        TedsScanErrorName,
                        _tedsScanError,
                        value,
                        (request, reason) =>
                        {
                            if (reason == TransactionItemCallbackReason.Committed ||
                                reason == TransactionItemCallbackReason.Cancel)
                            {
                                _tedsScanError = false;
                                return;
                            }

                            _tedsScanError = request;
                        },
                        TransactionHints.Visual);

                    _tedsScanError = value;
                }
            }
        }

        /// <summary>
        /// Creates an analog input channel model.
        /// </summary>
        /// <param name="info">Information that describes the element to create.</param>
        /// <returns>AnalogInputChannelModel.</returns>
        [XmlParserFactoryMethod(LocalName, NamespaceNames.DAQmx)]
        public static AnalogInputChannelModel Create(IElementCreateInfo info)
        {
            // Initialize must run before the element is returned; the parser path relies on it.
            var elem = new AnalogInputChannelModel();
            elem.Initialize(info);
            return elem;
        }

        /// <summary>
        /// Creates an analog input channel model.
        /// </summary>
        /// <param name="info">Information that describes the element to create.</param>
        /// <param name="userAlias">The associated device user alias.</param>
        /// <param name="source">Value of the source (or physical channel).</param>
        /// <returns>AnalogInputChannelModel</returns>
        public static AnalogInputChannelModel Create(IElementCreateInfo info, string userAlias, string source)
        {
            // The element is always initialized before it is handed out.
            var elem = new AnalogInputChannelModel(userAlias, source);
            elem.Initialize(info);
            return elem;
        }

        /// <inheritdoc cref="InputChannelModel.CreateDatasheet(HardwareIdentifier)" />
        internal override IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier)
        {
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogInputDatasheet(hardwareIdentifier);
        }

        /// <summary>
        /// Performs the actual work of determining whether two channels use compatible timing.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>bool.</returns>
        internal override bool IsCompatibleCore(InputChannelModel other)
        {
            // Any two analog input channels count as timing-compatible; other kinds never do.
            return other is AnalogInputChannelModel;
        }

        /// <inheritdoc cref="Element.CreateChannelService" />
        internal override IChannelService CreateChannelService()
        {
            return new AnalogInputChannelService(this);
        }

        /// <inheritdoc cref="InputChannelModel.OnPhysicalMeasurementOrSensorClassUpdated" />
        protected override void OnPhysicalMeasurementOrSensorClassUpdated()
        {
            base.OnPhysicalMeasurementOrSensorClassUpdated();

            // If the class changes, we need to throw away any teds.
            _tedsScanRequesterService?.ClearTedsState();
        }

        /// <summary>
        /// The requester service is created only here, so TEDS queries before model initialization
        /// find none.
        /// </summary>
        internal override void InitializeModelCore(ulong productIdentifier)
        {
            base.InitializeModelCore(productIdentifier);

            if (SupportsTeds)
            {
                _tedsScanRequesterService = new TedsScanRequesterService(this);
            }
        }

        internal override ConfigurationStatus ReceiveChannelConfigurationCore(InputChannelModel copiedChannel)
        {
            // The base copy runs first; TEDS properties are then stripped so copied sensor data
            // does not carry over detected TEDS values.
            var result = base.ReceiveChannelConfigurationCore(copiedChannel);

            // No auto detected TEDS on regular channel
            SensorModel.RemoveTedsPropertiesFromSensor();

            return result;
        }

        /// <inheritdoc cref="InputChannelModel.GetPendingChannelsForPropertyChanged(string, IReconfigureCuratorContext)"  />
        public override void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            // A TEDS scan request is handled here; every other property goes to the base class.
            if (propertyName == TedsScanRequestedName)
            {
                if (TedsScanRequested)
                {
                    // A scan needs both the requester registered and the channel marked for
                    // reconfiguration.
                    context.AddPendingRequestersToScanForTeds(_tedsScanRequesterService);
                    context.AddPendingChannelToModify(this);
                }
                else
                {
                    // Clearing the request on an unconfigured channel needs no reconfiguration.
                    if (Configured)
                    {
                        context.AddPendingChannelToModify(this);
                    }
                }
            }
            else
            {
                base.GetPendingChannelsForPropertyChanged(propertyName, context);
            }
        }

        /// <inheritdoc cref="IMetadataProvider.GetAllMetadata()" />
        public override IEnumerable<IMetadataItem> GetAllMetadata()
        {
            var result = new List<IMetadataItem>(base.GetAllMetadata());

            // The timestamp is reported only after a real scan, so the default invalid date never
            // reaches metadata.
            if (LastTedsScanTimestamp.IsValid())
            {
                result.Add(new MetadataItem(MetadataItemNames_LanguageInvariant.LastTedsScanTimestamp, LastTedsScanTimestamp, SolvaNia.Timestamp));
            }

            return result;
        }

        /// <inheritdoc cref="Element.QueryService{T}"/>
        public override QueryResult<T> QueryService<T>()
        {
            // The base result is computed first so the TEDS result can chain it as a fallback.
            var result = base.QueryService<T>();

            // When TEDS is supported but the service was never created, the result holds null.
            if (typeof(T) == typeof(ITedsScanRequester) && this.SupportsTeds)
            {
                return new QueryResult<T>(_tedsScanRequesterService as T, result);
            }

            if (typeof(T) == typeof(IDetailsProvider))
            {
                // The details provider replaces the base result instead of chaining it.
                return new QueryResult<T>(AnalogInputChannelDetailsProvider.Instance as T);
            }

            return result;
        }
    }
}
