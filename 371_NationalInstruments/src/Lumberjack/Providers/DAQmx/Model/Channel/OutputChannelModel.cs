/*
 * Models a DAQmx output channel whose physical generation picks an output model component from the
 * host's exported output model providers. Initialize creates the channel service.
 * InitializeModelCore must follow it to build the datasheet, initialize the output model and work
 * out which generations are supported, since the datasheet, the connector and compatibility checks
 * depend on it. Changing the generation rebuilds the output model and recomputes Configured.
 * Copying a configuration from another channel checks generation support, then moves the copied
 * channel's output model under this one. The class also reports mapping errors, queues itself for
 * reconfiguration on property changes, and serves lazily created channel and setpoint services.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Hmi.Core.Services;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using CoreStrings = NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    public abstract class OutputChannelModel : ConsumerSubsystemChannel, IReconfigureCurator, IChannelModel, IQueryService, IDAQProcessingElementInfo
    {
        /// <summary>
        /// Used both as the property symbol's name and in the output details provider's list of
        /// properties that affect the details text.
        /// </summary>
        public const string PhysicalGenerationName = "PhysicalGeneration";

        /// <summary>
        /// Defaults to None, which UpdateNonPersistedProperties treats as unconfigured.
        /// </summary>
        public static readonly PropertySymbol PhysicalGenerationSymbol =
            UIModel.ExposePropertySymbol<OutputChannelModel>(PhysicalGenerationName, PhysicalGeneration.None);

        /// <summary>
        /// The full name of the output that carries the value written to the channel (saved in its typed form, as the
        /// file mutation that introduced it writes it).
        /// </summary>
        public static readonly PropertySymbol AppliedValueFullNameSymbol =
            UIModel.ExposePropertySymbol<OutputChannelModel>(nameof(AppliedValueFullName), string.Empty, PropertyExpressionSerializer.StaticInstance);

        public string AppliedValueFullName
        {
            get { return ImmediateValueOrDefault<string>(AppliedValueFullNameSymbol); }
            set { SetOrReplaceImmediateValue(AppliedValueFullNameSymbol, value); }
        }

        /// <summary>
        /// Called twice by InitializeModelCore: once with a partial identifier to learn the slot
        /// number, then with the full identifier.
        /// </summary>
        internal abstract IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier);
        internal abstract bool IsCompatibleCore(OutputChannelModel other);

        /// <summary>
        /// Created lazily by QueryService; Initialize queries it, so DeviceName, ChannelName and
        /// ModuleModel rely on Initialize having run.
        /// </summary>
        private IChannelService _channelService;
        /// <summary>
        /// Created on the first ISetpointTarget query and reused afterwards.
        /// </summary>
        private OutputSetpointTarget _setpointTarget;
        /// <summary>
        /// Empty until InitializeModelCore runs, so before then VerifyPhysicalGenerationSupport
        /// rejects every source.
        /// </summary>
        private readonly List<PhysicalGeneration> _supportedGenerations =
            new List<PhysicalGeneration>();

        /// <summary>
        /// Unlike the other constructor, this leaves ResetValue unassigned.
        /// </summary>
        protected OutputChannelModel() { }

        protected OutputChannelModel(string userAlias, string source)
            : base(userAlias, source)
        {
            ResetValue = DefaultResetValue;
        }

        public override bool TimestampShouldGateTagUpdates => Restricted.FeatureToggles.PefSupervisorFeatureToggles.IsTimestampTagCallbacksEnabled;

        /// <summary>
        /// Assigned only in InitializeModelCore and null before that, which is why ConnectorNumber
        /// guards it.
        /// </summary>
        internal IDatasheet Datasheet
        {
            get;
            private set;
        }

        #region Specification

        public IEnumerable<PhysicalGeneration> SupportedPhysicalGenerations => _supportedGenerations;

        #endregion

        #region IDAQProcessingElementInfo

        DAQmxProcessingElementType IDAQProcessingElementInfo.ProcessingElementType => DAQmxProcessingElementType.DAQmx;

        #endregion
        /// <summary>
        /// Marks the channel unavailable and unconfigured, then queries IChannelService only so
        /// that the service gets created; the result is discarded.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            Available = false;
            Configured = false;
            QueryService<IChannelService>();
        }

        /// <summary>
        /// The first datasheet, built from the product id and channel name, supplies only the slot
        /// number that the channel service needs to resolve the full hardware identifier for the
        /// real datasheet. Datasheet must be set before the supported generations are computed,
        /// because every provider is asked IsSupported with it.
        /// </summary>
        internal void InitializeModelCore(ulong productIdentifier)
        {
            IDatasheet partialDatasheet = CreateDatasheet(new HardwareIdentifier((uint)productIdentifier, ChannelName));
            HardwareIdentifier hardwareIdentifier = _channelService.GetFullHardwareIdentifierForDatasheet(productIdentifier, partialDatasheet.SlotNumber);
            Datasheet = CreateDatasheet(hardwareIdentifier);

            // The reset value is passed as an unboxed double only when reset is enabled; otherwise
            // the output model initializes without one.
            if (ResetValueEnabled)
                OutputModel.InitializeModel(Datasheet, (double)(object)ResetValue);
            else
                OutputModel.InitializeModel(Datasheet);

            UpdateSupportedPhysicalGenerations();
            UpdateNonPersistedProperties();
        }

        public override bool IsUserVisible => true;

        public override bool IsResetValueSupported => true;

        /// <summary>
        /// For example, a generation of None makes Configured false, and any other generation makes
        /// it true.
        /// </summary>
        protected void UpdateNonPersistedProperties() => Configured = PhysicalGeneration != PhysicalGeneration.None;

        /// <summary>
        /// Swaps the output model for one matching the current PhysicalGeneration; if no provider
        /// supports it, the channel is left with none and OutputModel returns the null object.
        /// </summary>
        private void UpdateModel()
        {
            // Delete the current io model
            OutputModel physicalOutputModel = OutputModel;
            // The null object is never a component, so it is not removed.
            if (physicalOutputModel != NullOutputModel.Instance)
                RemoveComponent(physicalOutputModel);

            OutputModel outputModel = CreateOutputModel(PhysicalGeneration);

            if (outputModel == NullOutputModel.Instance)
                return;

            AddComponent(outputModel);
            // Unlike InitializeModelCore, no reset value is passed here; the new model gets its
            // datasheet and then its defaults.
            outputModel.InitializeModel(Datasheet);
            outputModel.InitializeDefaults();
        }

        private OutputModel CreateOutputModel(PhysicalGeneration physicalGeneration)
        {
            // When several providers support the generation, the first in export order wins.
            IOutputModelProvider outputModelProvider = Host
                                                        .GetSharedExportedValues<IOutputModelProvider>()
                                                        .FirstOrDefault(p => p.IsSupported(physicalGeneration, Datasheet));

            if (outputModelProvider == null)
                return NullOutputModel.Instance;

            var createInfo = new ElementCreateInfo(Host);
            return outputModelProvider.CreateModel(createInfo);
        }

        public string DeviceName => _channelService.DeviceName;

        public string ChannelName => _channelService.ChannelName;

        /// <summary>
        /// Falls back to slot 0 while no datasheet exists.
        /// </summary>
        public uint ConnectorNumber => Datasheet?.SlotNumber ?? 0;
        public ConnectorModel Connector => ModuleModel.GetConnector(ConnectorNumber);
        /// <summary>
        /// The setter is private; outside code changes the generation through
        /// UpdatePhysicalGeneration.
        /// </summary>
        public PhysicalGeneration PhysicalGeneration
        {
            get { return ImmediateValueOrDefault<PhysicalGeneration>(PhysicalGenerationSymbol); }
            private set { SetOrReplaceImmediateValue(PhysicalGenerationSymbol, value); }
        }

        /// <summary>
        /// SingleOrDefault throws if two output models are components; UpdateModel and
        /// ReceiveChannelConfigurationCore remove the old one before adding another, which keeps
        /// the count at one or zero.
        /// </summary>
        public OutputModel OutputModel =>
            Components.OfType<OutputModel>().SingleOrDefault() ?? (OutputModel)NullOutputModel.Instance;
        public DAQmxModuleModel ModuleModel => _channelService.ModuleModel;

        #region ICatalogConfigurationItem

        /// <summary>
        /// The row path comes from the parent adapter, so it needs that ancestor to exist.
        /// </summary>
        public override GroupRowPathData RowPath => ChannelAdapter.RowPath;

        #endregion

        #region IChannelModel

        /// <summary>
        /// The ancestor walk runs under the model read lock.
        /// </summary>
        ChannelAdapter IChannelModel.ChannelAdapter
        {
            get
            {
                using (AcquireModelReadLock())
                {
                    return GetFirstAncestorOfType<ChannelAdapter>();
                }
            }
        }

        /// <summary>
        /// Forwards to the base Available so that the interface and the base property share one
        /// value.
        /// </summary>
        bool IChannelModel.Available
        {
            get { return base.Available; }
            set { base.Available = value; }
        }

        /// <summary>
        /// Adding this because IChannelModel marks the ChannelAdapter as non-covariant.
        /// </summary>
        internal OutputChannelAdapter ChannelAdapter => (OutputChannelAdapter)((IChannelModel)this).ChannelAdapter;

        #endregion

        #region Convenience Path updating methods

        /// <summary>
        /// With updateChannel false only the stored value changes; the output model and Configured
        /// stay as they were, which ReceiveChannelConfigurationCore relies on because it supplies
        /// the output model itself.
        /// </summary>
        public void UpdatePhysicalGeneration(PhysicalGeneration physicalGeneration, bool updateChannel)
        {
            PhysicalGeneration = physicalGeneration;
            if (!updateChannel)
                return;

            UpdateModel();
            UpdateNonPersistedProperties();
        }

        #endregion

        #region OutputChannelModel specific implementation

        /// <summary>
        /// Reports an error only for a mapped channel whose mapped producer cannot serve as a
        /// source, attaching the unique id of SetMappedSourceAliasCommand; it returns true exactly
        /// when an error was reported.
        /// </summary>
        internal virtual bool SetConfigurationErrorIfNeeded(IMessageContext context)
        {
            if (!IsSetpointControlled && !MappedProducerCanBeUsedAsSource)
            {
                var errorMessage = GetMappingSourceErrorMessage();
                context.ReportMessage(this, "InvalidSourceErrorCategory", this, 0, errorMessage,
                      MessageSeverity.Error, SetMappedSourceAliasCommand.Instance.UniqueId);
                return true;
            }

            return false;
        }

        private string GetMappingSourceErrorMessage()
        {
            // An empty mapping gives the no-source text; otherwise the result is the
            // invalid-source label, ": " and the mapping's public name.
            if (string.IsNullOrEmpty(MappingFullName))
                return CoreStrings.NoSourceSelected;
            else
            {
                return string.Format(CultureInfo.CurrentCulture,
                                     "{0}: {1}",
                                     CoreStrings.InvalidSource,
                                     MappingFullName.GetPublicName());
            }
        }

        internal bool SupportsScaling => false;

        internal bool SupportsResampling => false;
        #endregion

        /// <summary>
        /// Once built, the list holds None, so a source with no generation passes the compatibility
        /// check. None can appear twice if a provider reports it as supported, which the Contains
        /// check tolerates.
        /// </summary>
        private void UpdateSupportedPhysicalGenerations()
        {
            _supportedGenerations.Clear();
            _supportedGenerations.Add(PhysicalGeneration.None);

            var outputModelProviders = Host.GetSharedExportedValues<IOutputModelProvider>();

            foreach (PhysicalGeneration physicalGeneration in Enum.GetValues(typeof(PhysicalGeneration)).Cast<PhysicalGeneration>())
            {
                if (outputModelProviders.Any(p => p.IsSupported(physicalGeneration, Datasheet)))
                {
                    _supportedGenerations.Add(physicalGeneration);
                }
            }
        }

        #region ICanAssignChannelConfiguration implementation

        internal ConfigurationStatus CanReassignChannelConfigurationCore(OutputChannelModel source)
        {
            // Compatibility comes down to whether this channel supports the source's physical
            // generation.
            return VerifyChannelsCompatible(source, false);
        }

        /// <summary>
        /// Copies generation, setpoint or mapping choice, and reset settings from the copied
        /// channel. It then moves the copied channel's output model under this channel,
        /// reinitialized with this channel's datasheet. An incompatible source returns the failing
        /// status before anything is changed.
        /// </summary>
        internal ConfigurationStatus ReceiveChannelConfigurationCore(OutputChannelModel copiedChannel)
        {
            var copiedOutputModel = copiedChannel.OutputModel;

            var verifyStatus = VerifyChannelsCompatible(copiedChannel, false);
            if (verifyStatus != ConfigurationStatus.ConfigurationSucceeded)
                return verifyStatus;

            // This property suppresses the channel updates
            copiedOutputModel.IgnoreValueUpdate = true;
            OutputModel.IgnoreValueUpdate = true;
            // The output model is not rebuilt here because the copied one replaces it below.
            UpdatePhysicalGeneration(copiedChannel.PhysicalGeneration, false);
            IsSetpointControlled = copiedChannel.IsSetpointControlled;
            // The mapping is copied only for mapped channels; a setpoint-controlled channel keeps
            // its current MappingFullName.
            if (!IsSetpointControlled)
            {
                MappingFullName = copiedChannel.MappingFullName;
            }

            ResetValueEnabled = copiedChannel.ResetValueEnabled;
            ResetValue = copiedChannel.ResetValue;

            if (ResetValueEnabled)
                copiedOutputModel.InitializeModel(Datasheet, (double)(object)ResetValue);
            else
                copiedOutputModel.InitializeModel(Datasheet);

            // The current model is removed before reparenting so that OutputModel never sees two
            // components.
            if (OutputModel != NullOutputModel.Instance)
                RemoveComponent(OutputModel);
            copiedOutputModel.ReparentUnder(this);

            // Update the name only if the channel's source has been changed (otherwise, it will contain the channel source)
            if (!copiedChannel.FullName.Contains(copiedChannel.Source))
            {
                // The active system manager turns the copied name into a valid, unique one, given
                // this channel's current name.
                FullName = Host.ActivePefSystemManager().GetValidAndUniqueFullName(copiedChannel.FullName, FullName);
            }

            // Configured is recomputed last, from the generation copied earlier.
            UpdateNonPersistedProperties();
            return ConfigurationStatus.ConfigurationSucceeded;
        }

        public ConfigurationStatus VerifyChannelsCompatible(IChannelModel source, bool checkElectricalRanges)
        {
            // Any source that is not an output channel gives a hidden configuration error rather
            // than a named one.
            if (!(source is OutputChannelModel outputChannelModel))
                return ConfigurationStatus.HiddenConfigurationError;

            return VerifyPhysicalGenerationSupport(outputChannelModel);
        }

        private ConfigurationStatus VerifyPhysicalGenerationSupport(OutputChannelModel source)
        {
            if (!SupportedPhysicalGenerations.Contains(source.PhysicalGeneration))
            {
                // The error names this channel's full name and the physical generation property.
                return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(FullName, LocalizedStrings.PhysicalGeneration);
            }

            return ConfigurationStatus.ConfigurationSucceeded;
        }

        #endregion

        #region IReconfigureCurator implementation

        /// <summary>
        /// Message collection changes are ignored. A change to Disabled or Available that leaves
        /// the channel enabled and available queues it for adding, and every other change also
        /// queues it for modifying; for example, Available becoming true on an enabled channel
        /// queues both.
        /// </summary>
        public void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            if (propertyName == MessageCollection.MessagesName)
                return;

            if (propertyName == "Disabled" ||
                propertyName == "Available")
            {
                if (!Disabled && Available)
                {
                    context.AddPendingChannelToAdd(this);
                }
            }

            context.AddPendingChannelToModify(this);
        }

        public void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context) { }

        public void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context) { }

        #endregion

        #region IQueryService Members

        /// <summary>
        /// The base result is always computed and wrapped. IChannelService and ISetpointTarget
        /// instances are created once, on first query, and the same objects are returned
        /// afterwards; other types get the base result unchanged.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            var result = base.QueryService<T>();
            if (typeof(T) == typeof(IChannelService))
            {
                if (_channelService == null)
                    _channelService = CreateChannelService();
                return new QueryResult<T>(_channelService as T, result);
            }
            if (typeof(T) == typeof(ISetpointTarget))
            {
                if (_setpointTarget == null)
                    _setpointTarget = new OutputSetpointTarget(this);
                return new QueryResult<T>(_setpointTarget as T, result);
            }

            return result;
        }

        /// <summary>
        /// Overridable so that a derived channel can supply its own service; the default wraps this
        /// channel.
        /// </summary>
        internal virtual IChannelService CreateChannelService()
        {
            return new OutputChannelService(this);
        }

        #endregion
    }
}
