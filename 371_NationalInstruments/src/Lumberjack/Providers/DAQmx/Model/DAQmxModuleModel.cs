/*
 * Models one DAQmx hardware module inside a hardware topology. It owns connector models and
 * channel subsystem models as components, and builds its channel adapter and channel lists from
 * the subsystems again on each read. Discovery builds the module out: AddDiscoveredHardware sets
 * the legacy-counter flag, refreshes or creates one connector per slot, refreshes or creates
 * channel subsystems through exported providers, fills them with channel adapters, reports
 * accessory messages, and registers the module as a configuration status observer;
 * RemoveDiscoveredHardware prunes unconfigured adapters and unregisters it. Accessory state lives
 * on connectors, so accessory changes and channel removals flow back to connectors and force
 * reconfiguration of the affected channels through the processing element controller, in scheduled
 * UI activities. Channel configurations can be collected as source-keyed text and checked against,
 * or applied to, the channels of another module.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// The model of a DAQmx module.
    /// </summary>
    [DebuggerDisplay("Module: {" + nameof(DeviceName) + "}")]
    public class DAQmxModuleModel : ModuleModel, IUIModelNameableService, IConfigurationStatusObserver
    {
        /// <summary>
        /// Used both by XmlElementName and by the factory attribute on Create, so the element name
        /// written on save and the one the parser maps to Create stay the same.
        /// </summary>
        private const string LocalName = "DAQmxModuleModel";

        /// <summary>
        /// Connectors are added through this collection, but reads go through Components in
        /// ConnectorModels rather than through this field.
        /// </summary>
        private readonly OwnerComponentSubsetCollection<UIModel> _connectors;
        /// <summary>
        /// Backing store for every subsystem-derived list below; AddChannelSubsystem is the only
        /// method here that adds to it.
        /// </summary>
        private readonly OwnerComponentSubsetCollection<ChannelSubsystemModel> _channelSubsystems;

        /// <summary>
        /// Read only by IsCompatible: on a PXIe bus, a module is compatible only if its device
        /// family is one of these three.
        /// </summary>
        internal IReadOnlyList<DeviceFamily> _pxiFamilySupportsChannelExpansion = new List<DeviceFamily>
        {
            DeviceFamily.PxieDevice,
            DeviceFamily.PxieModularInstrument,
            DeviceFamily.PxiModularInstrument
        };

        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize right after
        /// construction.
        /// </summary>
        private DAQmxModuleModel()
        {
            _connectors = new OwnerComponentSubsetCollection<UIModel>(this);
            _channelSubsystems = new OwnerComponentSubsetCollection<ChannelSubsystemModel>(this);
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, DAQmxProcessingElementModel.Namespace);

        /// <summary>
        /// The factory method to create a new instance of <see cref="DAQmxModuleModel"/>.
        /// </summary>
        /// <param name="info">describes how to create the element.</param>
        /// <returns>A newly created model.</returns>
        [XmlParserFactoryMethod(LocalName, DAQmxProcessingElementModel.Namespace)]
        public static DAQmxModuleModel Create(IElementCreateInfo info)
        {
            var resource = new DAQmxModuleModel();
            // Initialize must run before the model is used; the subset collections above already
            // exist by then.
            resource.Initialize(info);
            return resource;
        }

        /// <summary>
        /// Gets the <see cref="DAQmxChassisModelProxy"/> which this module is contained in.
        /// </summary>
        public DAQmxChassisModelProxy DAQmxChassisModelProxy => (DAQmxChassisModelProxy)ChassisModelProxy;

        /// <summary>
        /// Walks up the ancestors under a model read lock and yields null when the module has no
        /// DAQmxProcessingElementModel above it, which is why callers such as
        /// ReportAccessoryMessageIfNeeded and ForceReconfigureChannels check for null.
        /// </summary>
        internal DAQmxProcessingElementModel ProcessingElementModel
        {
            get
            {
                using (AcquireModelReadLock())
                {
                    return GetFirstAncestorOfType<DAQmxProcessingElementModel>();
                }
            }
        }

        /// <summary>
        /// A single subsystem is not shown as its own level; two or more are.
        /// </summary>
        internal bool ShowChannelSubsystems => ChannelSubsystems.Count > 1;

        /// <summary>
        /// ToList returns a copy, so callers that iterate it while subsystems are added or removed
        /// work on the snapshot from the moment of the read.
        /// </summary>
        internal IReadOnlyList<ChannelSubsystemModel> ChannelSubsystems => _channelSubsystems.ToList();

        internal IReadOnlyList<DigitalIOChannelSubsystemModel> DigitalIOChannelSubsystems =>
            _channelSubsystems.OfType<DigitalIOChannelSubsystemModel>().ToList();

        internal IReadOnlyList<AnalogInputChannelSubsystemModel> AnalogInputChannelSubsystems =>
            _channelSubsystems.OfType<AnalogInputChannelSubsystemModel>().ToList();

        internal IReadOnlyList<AnalogOutputChannelSubsystemModel> AnalogOutputChannelSubsystems =>
            _channelSubsystems.OfType<AnalogOutputChannelSubsystemModel>().ToList();

        internal IReadOnlyList<DigitalInputChannelSubsystemModel> DigitalInputChannelSubsystems =>
            _channelSubsystems.OfType<DigitalInputChannelSubsystemModel>().ToList();

        internal IReadOnlyList<DigitalOutputChannelSubsystemModel> DigitalOutputChannelSubsystems =>
            _channelSubsystems.OfType<DigitalOutputChannelSubsystemModel>().ToList();

        internal IReadOnlyList<CounterInputChannelSubsystemModel> CounterInputChannelSubsystems =>
            _channelSubsystems.OfType<CounterInputChannelSubsystemModel>().ToList();

        /// <summary>
        /// Gets all channel adapters.
        /// </summary>
        public IReadOnlyList<ChannelAdapter> ChannelAdapters =>
            _channelSubsystems
            .SelectMany(s => s.ChannelAdapters)
            .ToList();

        /// <summary>
        /// Gets all all output channels.
        /// </summary>
        public IEnumerable<ProducerSubsystemChannel> Outputs =>
            ChannelAdapters
            .SelectMany(c => c.Outputs);

        /// <summary>
        /// Gets all input channels.
        /// </summary>
        public IEnumerable<ConsumerSubsystemChannel> Inputs =>
            ChannelAdapters
            .SelectMany(c => c.Inputs);

        /// <summary>
        /// Gets all input channel adapters.
        /// </summary>
        internal IReadOnlyList<InputChannelAdapter> InputChannelAdapters =>
            _channelSubsystems
            .SelectMany(s => s.InputChannelAdapters)
            .ToList();

        /// <summary>
        /// Gets all output channel adapters.
        /// </summary>
        internal IReadOnlyList<OutputChannelAdapter> OutputChannelAdapters =>
            _channelSubsystems
            .SelectMany(s => s.OutputChannelAdapters)
            .ToList();

        /// <summary>
        /// Filters the whole Components collection by type, so connectors show up here wherever
        /// they were attached from, including after deserialization.
        /// </summary>
        internal IReadOnlyList<ConnectorModel> ConnectorModels
            => Components.OfType<ConnectorModel>().ToList();

        /// <inheritdoc/>
        public override IReadOnlyCollection<SubsystemChannel> Channels => ChannelAdapters
            .SelectMany(c => c.InputsAndOutputs)
            .ToList();

        /// <summary>
        /// Returns ChannelAdapters for all configured, not disabled channel adapters.
        /// </summary>
        public IReadOnlyList<ChannelAdapter> ActiveChannelAdapters =>
            ChannelAdapters
            .Where(c => c.Configured && !c.Disabled)
            .ToList();

        /// <summary>
        /// Returns InputChannelAdapters for all configured, not disabled channel adapters.
        /// </summary>
        internal IReadOnlyList<InputChannelAdapter> ActiveInputChannelAdapters =>
            InputChannelAdapters
            .Where(c => c.Configured && !c.Disabled)
            .ToList();

        /// <summary>
        /// Returns OutputChannelAdapters for all configured, not disabled channel adapters.
        /// </summary>
        internal IReadOnlyList<OutputChannelAdapter> ActiveOutputChannelAdapters =>
            OutputChannelAdapters
            .Where(c => c.Configured && !c.Disabled)
            .ToList();

        /// <summary>
        /// Gets a value indicating whether a channel in the module is configured.
        /// </summary>
        public override bool Configured => _channelSubsystems.Any(s => s.Configured);

        /// <summary>
        /// A direct cast: a DisplayStrategy that does not implement IModuleDisplayStrategy throws
        /// InvalidCastException on first use.
        /// </summary>
        private IModuleDisplayStrategy ModuleDisplayStrategy => (IModuleDisplayStrategy)DisplayStrategy;

        /// <inheritdoc/>
        protected override IHardwareDisplayStrategy DefaultHardwareDisplayStrategy => UnknownModuleDisplayStrategy.Instance;

        /// <summary>
        /// Goes through the QueryService override below, so the first result may come from the
        /// module's own services or, failing those, from the chassis proxy.
        /// </summary>
        internal ITimingOwner TimingOwner => this.QueryService<ITimingOwner>().FirstOrDefault();

        /// <summary>
        /// Gets the name of the module with chassis information.
        /// </summary>
        public string DisplayNameWithChassis => ModuleDisplayStrategy.DisplayNameWithChassis;

        /// <summary>
        /// Gets the module's context help (its pinout page is found by this help id): the device's product identifier,
        /// under the module's name. (Written new: the pinout command reads it, no file declared it.)
        /// </summary>
        internal NationalInstruments.ContextualHelp.IContextHelpInfoService HelpInfoService =>
            new NationalInstruments.ContextualHelp.DefaultContextHelpInfoService(
                "DAQmx:0x" + ProductIdentifier.ToString("X", System.Globalization.CultureInfo.InvariantCulture), DisplayNameWithChassis, true);

        /// <summary>
        /// Returns a list of available connectors on the module.
        /// </summary>
        /// <remarks>We need to be able to access this information even if the connector is not configured, thus we need to return connectors, even if we import this module in older Flex Logger versions.</remarks>
        public IEnumerable<uint> Connectors => ConnectorModels.Select(c => c.ConnectorNumber).Distinct();

        /// <summary>
        /// Gets a value indicating whether this module has legacy counters.
        /// </summary>
        public bool HasLegacyCounters { get; private set; }

        /// <summary>
        /// Builds a fresh counter datasheet on every read, looked up by this module's product
        /// identifier and the fixed channel name "ctr0".
        /// </summary>
        internal ICounterInputDatasheet DatasheetForCdaqChassisCounters
        {
            get
            {
                var identifier = new HardwareIdentifier((uint)ProductIdentifier, "ctr0");
                return DatasheetFactoryManager.Instance.DatasheetFactory.CreateCounterInputDatasheet(identifier);
            }
        }

        /// <summary>
        /// Set final state for the deserialized model.
        /// </summary>
        public override void InitializeModel()
        {
            // Order matters: base state first, then the legacy-counter flag (which can change
            // IconPath), then connectors, then channel subsystems.
            base.InitializeModel();

            SetHasLegacyCounters();

            ConnectorModels.ForEach(c =>
            {
                c.InitializeModel();
            });

            ChannelSubsystems.ForEach(s => s.InitializeModel());
        }

        /// <summary>
        /// Queries the analog input datasheet for the module's product identifier and stores
        /// whether it has legacy counters.
        /// </summary>
        private void SetHasLegacyCounters()
        {
            // A product identifier of 0 skips the datasheet lookup, leaving HasLegacyCounters at
            // its previous value (false for a new model).
            if (ProductIdentifier == 0)
            {
                return;
            }

            var hardwareIdentifier = new HardwareIdentifier((uint)ProductIdentifier, string.Empty);
            IAnalogInputDatasheet analogInputDatasheet = DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogInputDatasheet(hardwareIdentifier);
            HasLegacyCounters = analogInputDatasheet.HasLegacyCounters();
            // The icon is only replaced for legacy cDAQ modules that report legacy counters; every
            // other family keeps the icon it already had.
            if (HasLegacyCounters && DeviceFamily == DeviceFamily.LegacyCdaq)
            {
                //Because we inherit from the NXG CDAQ model.
                IconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_CounterAndTimer_24x24.xml";
            }
        }

        /// <summary>
        /// Makes sure there is one connector per slot, with the slot number used as the connector
        /// number. With NumberOfSlots = 2 and only connector 0 present, connector 0 gets its
        /// accessory refreshed and connector 1 is created with the accessory identifier for slot 1.
        /// </summary>
        private void InitializeConnectors(HardwareInformation moduleHardwareInformation)
        {
            for (uint slotNumber = 0; slotNumber < moduleHardwareInformation.NumberOfSlots; slotNumber++)
            {
                ConnectorModel connector = GetConnector(slotNumber);
                // An existing connector (for example one loaded from a saved file) is kept and
                // only refreshed, so no duplicate connector numbers are created, which
                // GetConnector's SingleOrDefault would reject.
                if (connector != null)
                {
                    UpdateAccessoryForConnector(moduleHardwareInformation, connector);
                    connector.InitializeModel();
                    continue;
                }

                // Only new connectors take the slot's accessory identifier at creation; existing
                // ones get it through UpdateAccessoryForConnector.
                var accessoryId = moduleHardwareInformation.GetAccessoryIdentifier(slotNumber);

                connector = ConnectorModel.Create(new ElementCreateInfo(Host), slotNumber, accessoryId);
                // Must be added before InitializeModel so that the connector is already a
                // component of this module while it initializes.
                _connectors.Add(connector);
                connector.InitializeModel();
            }
        }

        /// <summary>
        /// Update the accessory state of all connectors of the module.
        /// </summary>
        /// <param name="moduleHardwareInformation">The selected hardware information.</param>
        public void UpdateModuleAccessory(HardwareInformation moduleHardwareInformation)
        {
            // A module with no connectors reports nothing, not even accessory messages.
            if (!ConnectorModels.Any())
            {
                return;
            }

            foreach (ConnectorModel connector in ConnectorModels)
            {
                UpdateAccessoryForConnector(moduleHardwareInformation, connector);
            }

            // Accessory messages are only reported for hardware that supports plug-and-play
            // accessories; the per-connector updates above run either way.
            if (moduleHardwareInformation.SupportsPlugAndPlayAccessories)
            {
                ReportAccessoryMessageIfNeeded();
            }
        }

        /// <summary>
        /// Refreshes one connector's accessory information and, when the connector reports a
        /// change, lets each channel on that connector react and then force-reconfigures the
        /// channels they collected.
        /// </summary>
        private void UpdateAccessoryForConnector(HardwareInformation hardwareInformation, ConnectorModel connector)
        {
            // The adapter list is taken now, but the Where filter runs again each time it is
            // enumerated, including inside the deferred activity below.
            IEnumerable<ChannelAdapter> channelsInConnector = ChannelAdapters.Where(c => c.ConnectorNumber == connector.ConnectorNumber);

            // The connector learns whether any channel on it is configured; the reconfiguration
            // below is scheduled only when this call returns true.
            if (connector.TryUpdateAccessoryInformation(hardwareInformation, channelsInConnector.Any(c => c.Configured)))
            {
                // Run any reconfiguration in the background so that the call (typically) coming from the MyRIO/USB discovery service doesn't get blocked.
                AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync("update accessory information for connector", () =>
                {
                    // A set, so a channel model reported by several adapters is reconfigured only
                    // once.
                    var channelsToReconfigure = new HashSet<IChannelModel>();
                    channelsInConnector.ForEach(c => c.OnAccessoryUpdated(hardwareInformation.ProductIdentifier, connector.AccessoryState, channelsToReconfigure));
                    ForceReconfigureChannels(channelsToReconfigure);
                }), nameof(UpdateAccessoryForConnector));
            }
        }

        /// <summary>
        /// The only way subsystems enter the module here; callers must pass a subsystem not yet
        /// added, since nothing checks for duplicates.
        /// </summary>
        internal void AddChannelSubsystem(ChannelSubsystemModel channelSubsystemModel)
        {
            _channelSubsystems.Add(channelSubsystemModel);
        }

        /// <summary>
        /// Removes an accessory or accepts an empty accessory.
        /// </summary>
        /// <param name="connectorNumber">Number of the connector.</param>
        public void RemoveOrAcceptAccessory(uint connectorNumber)
        {
            // SingleOrDefault throws if two connectors share the number; a number with no
            // connector makes the whole call a no-op.
            ConnectorModel connector = ConnectorModels.Where(c => c.ConnectorNumber == connectorNumber).SingleOrDefault();
            if (connector == null)
            {
                return;
            }

            // The connector's state changes at once; the channel updates and messages follow in
            // the scheduled activity.
            connector.RemoveOrAcceptAccessory();

            // Deferred: which adapters are configured is judged when the activity runs, not at
            // this line.
            var configuredChannelsInConnector = ChannelAdapters.Where(c => c.Configured && c.ConnectorNumber == connectorNumber);

            AsyncHelpers.IgnoreAwait(Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Remove or accept accessory accessory", () =>
            {
                var channelsToReconfigure = new HashSet<IChannelModel>();
                // Channels are told about the change before messages are reported, and
                // reconfiguration runs last, after both.
                configuredChannelsInConnector.ForEach(c => c.OnAccessoryRemovedOrAccepted(ProductIdentifier, channelsToReconfigure));
                ReportAccessoryMessageIfNeeded();
                ForceReconfigureChannels(channelsToReconfigure);
            }), nameof(RemoveOrAcceptAccessory));
        }

        /// <summary>
        /// Hands the collected channels to the DAQmx processing element controller for a forced
        /// reconfiguration.
        /// </summary>
        private void ForceReconfigureChannels(ISet<IChannelModel> channelsToReconfigure)
        {
            // An empty set returns before any ancestor or controller lookup; a missing processing
            // element or a controller of another type also makes this a no-op.
            if (!channelsToReconfigure.Any())
            {
                return;
            }

            (ProcessingElementModel?.GetController() as DAQmxProcessingElementController)?.ForceReconfigure(channelsToReconfigure);
        }

        /// <summary>
        /// The accessory state is stored per connector not per channel, thus we need to update this state when we remove the last configured channel.
        /// </summary>
        private void UpdateAccessoryOnChannelRemoved(uint connectorNumber)
        {
            // Resets the connector to Default only when it has a non-default, supported accessory
            // state and no configured channel is left on it. With two configured channels on
            // connector 1, removing one keeps the state; removing the second resets it.
            ConnectorModel connector = GetConnector(connectorNumber);
            if ((connector == null) || (connector.AccessoryState == AccessoryState.Default) || (connector.AccessoryState == AccessoryState.Unsupported))
            {
                return;
            }

            // Relies on the removed adapter already being unconfigured, which
            // RemoveConfiguredChannel ensures by calling UnconfigureChannelAdapter first.
            if (ChannelAdapters.Any(c => c.Configured && c.ConnectorNumber == connector.ConnectorNumber))
            {
                return;
            }

            connector.AccessoryState = AccessoryState.Default;
        }

        /// <summary>
        /// With a context given, messages go into that context and channels with errors are
        /// collected; without one, a MessageContext on the processing element is created and
        /// disposed here, and nothing is reported if there is no processing element.
        /// </summary>
        private void ReportAccessoryMessageIfNeeded(IMessageContext context = null, ISet<IChannelModel> channelsWithErrors = null)
        {
            if (context != null)
            {
                ReportAccessoryMessageIfNeededCore(context, channelsWithErrors);
                return;
            }

            if (ProcessingElementModel == null)
            {
                return;
            }

            using (var messageContext = new MessageContext(ProcessingElementModel))
            {
                ReportAccessoryMessageIfNeededCore(messageContext, channelsWithErrors);
            }
        }

        private void ReportAccessoryMessageIfNeededCore(IMessageContext context, ISet<IChannelModel> channelsWithErrors)
        {
            foreach (ConnectorModel connector in ConnectorModels)
            {
                // Every connector is asked to report; its channels are added to the error set only
                // when it reported a message and a set was supplied.
                if (connector.ReportAccessoryMessageIfNeeded(context) && (channelsWithErrors != null))
                {
                    channelsWithErrors.UnionWith(GetChannelsOnConnector(connector));
                }
            }
        }

        /// <summary>
        /// Gets the connector with the selected connector number.
        /// </summary>
        /// <param name="connectorNumber">Selected number of the connector.</param>
        /// <returns>Connector with the selected number.</returns>
        public ConnectorModel GetConnector(uint connectorNumber) =>
            ConnectorModels.SingleOrDefault(c => c.ConnectorNumber == connectorNumber);

        /// <summary>
        /// Yields the primary channel model of each adapter on the connector, matched by connector
        /// number.
        /// </summary>
        private IEnumerable<IChannelModel> GetChannelsOnConnector(ConnectorModel connector) =>
            ChannelAdapters
            .Where(c => c.ConnectorNumber == connector.ConnectorNumber)
            .Select(c => c.PrimaryChannelModel);

        /// <summary>
        /// Decides whether the other module can stand in for this one, checked in this order: null
        /// is rejected, the same instance is accepted, then standalone USB, chassis, simulation and
        /// PXIe family rules apply.
        /// </summary>
        internal bool IsCompatible(DAQmxModuleModel other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // We do not allow to import USB modules, however if we load a module which is switching from USB to ethernet (or other buses) we allow the import.
            if (HardwareInformation.IsStandaloneUsbDevice)
            {
                return false;
            }

            if (Chassis != other.Chassis)
            {
                return false;
            }

            if (IsSimulated != other.IsSimulated)
            {
                return false;
            }

            // Product identifiers are only compared for PXIe. For example, two PXIe modules of a
            // listed family with product identifiers 0x1 and 0x2 are incompatible, while two
            // non-PXIe modules in the same chassis with those identifiers pass.
            if (BusType == BusType.Pxie &&
                (!_pxiFamilySupportsChannelExpansion.Contains(HardwareInformation.DeviceFamily)
                || ProductIdentifier != other.ProductIdentifier))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears every message attached to this module first, so the checks below rebuild the full
        /// set and no earlier message lingers.
        /// </summary>
        internal void SetConfigurationErrorIfNeeded(IMessageContext context, ISet<IChannelModel> channelsWithErrors)
        {
            context.ClearMessagesWhere(this, message => true);

            foreach (ChannelSubsystemModel channelSubsystem in ChannelSubsystems)
            {
                channelSubsystem.SetConfigurationErrorIfNeeded(context, channelsWithErrors);
            }

            // Accessory messages are added after the subsystem checks and can add more channels to
            // the same error set.
            ReportAccessoryMessageIfNeeded(context, channelsWithErrors);
        }

        /// <inheritdoc/>
        public override void AddDiscoveredHardware(HardwareInformation hardwareInformation)
        {
            // Steps run in order: connectors exist before subsystems, existing subsystems are
            // refreshed before providers add adapters, and messages are reported once everything
            // is in place.
            base.AddDiscoveredHardware(hardwareInformation);

            SetHasLegacyCounters();
            InitializeConnectors(hardwareInformation);
            InitializeChannelSubsystems(hardwareInformation);
            AddChannelsToSubsystems(hardwareInformation);
            ReportAccessoryMessageIfNeeded();

            // Paired with the removal in RemoveDiscoveredHardware, which is how
            // OnConfigurationEditableAsync starts and stops receiving calls.
            Host.GetSharedExportedValue<ITestSessionConfigurationMediator>().AddConfigurationStatusObserver(this);
        }

        /// <summary>
        /// Only refreshes subsystems the module already has; subsystems created later in
        /// AddChannelsToSubsystems are refreshed when they are created.
        /// </summary>
        private void InitializeChannelSubsystems(HardwareInformation hardwareInformation)
        {
            foreach (ChannelSubsystemModel channelSubsystem in ChannelSubsystems)
            {
                channelSubsystem.UpdateNonPersistedProperties(hardwareInformation);
            }
        }

        /// <summary>
        /// For each adapter provider that supports the hardware, every subsystem provider that
        /// supports that pair gets its subsystems reused or created, and then those subsystems
        /// receive adapters for all sources from the adapter provider. With two adapter providers
        /// each matched by one subsystem provider, the module ends up with both subsystem types,
        /// each filled by its own adapter provider.
        /// </summary>
        private void AddChannelsToSubsystems(HardwareInformation hardwareInformation)
        {
            var supportedProviders = Host.GetSharedExportedValues<IChannelAdapterProvider>().Where(p => p.IsSupported(hardwareInformation)).ToList();
            var channelSubsystemProviders = Host.GetSharedExportedValues<IChannelSubsystemModelsProvider>().ToList();

            foreach (var channelAdapterProvider in supportedProviders)
            {
                foreach (var supportedProvider in channelSubsystemProviders.Where(p => p.Supports(channelAdapterProvider, hardwareInformation)))
                {
                    // Reusing existing subsystems keeps deserialized, possibly configured
                    // subsystems instead of adding a second subsystem of the same type.
                    if (!TryGetChannelSubsystems(supportedProvider, out IReadOnlyList<ChannelSubsystemModel> channelSubsystems))
                    {
                        channelSubsystems = CreateAndAddChannelSubsystems(supportedProvider, hardwareInformation);
                    }

                    channelSubsystems.ForEach(c => c.AddChannelAdaptersForAllSources(channelAdapterProvider));
                }
            }
        }

        private bool TryGetChannelSubsystems(IChannelSubsystemModelsProvider supportedProvider,
            out IReadOnlyList<ChannelSubsystemModel> channelSubsystems)
        {
            // Matches on exact runtime type, so a subclass of the provided type does not count as
            // present.
            channelSubsystems = _channelSubsystems
                                .Where(s => s.GetType() == supportedProvider.ProvidedType)
                                .ToList();
            return !channelSubsystems.IsEmpty();
        }

        private IReadOnlyList<ChannelSubsystemModel> CreateAndAddChannelSubsystems(IChannelSubsystemModelsProvider supportedProvider,
            HardwareInformation hardwareInformation)
        {
            // Subsystems are added to the module before defaults and non-persisted properties are
            // set, so they already have this module as owner during those calls.
            IReadOnlyList<ChannelSubsystemModel> channelSubsystems = supportedProvider.CreateModels(new ElementCreateInfo(Host), hardwareInformation);
            channelSubsystems.ForEach(AddChannelSubsystem);
            channelSubsystems.ForEach(c => c.InitializeDefaults(hardwareInformation));
            channelSubsystems.ForEach(c => c.UpdateNonPersistedProperties(hardwareInformation));

            return channelSubsystems;
        }

        /// <inheritdoc/>
        public override void RenameDiscoveredHardware(HardwareRenamedInformation hardwareRenamedInformation)
        {
            // Base state and subsystem properties are refreshed first; then each channel's source
            // is rewritten from the old user alias to the new one.
            base.RenameDiscoveredHardware(hardwareRenamedInformation);
            RenameDiscoveredHardwareInSubsystems(hardwareRenamedInformation);

            foreach (var channel in ChannelAdapters)
            {
                channel.QueryService<IChannelService>().First()
                       .UpdateSource(hardwareRenamedInformation.OldUserAlias, hardwareRenamedInformation.UserAlias);
            }
        }

        /// <summary>
        /// Rename discovered hardware in all of the channel subsystems of the module.
        /// </summary>
        /// <param name="hardwareInformation">Renamed hardware information.</param>
        protected void RenameDiscoveredHardwareInSubsystems(HardwareInformation hardwareInformation)
        {
            foreach (ChannelSubsystemModel channelSubsystem in ChannelSubsystems)
            {
                channelSubsystem.UpdateNonPersistedProperties(hardwareInformation);
            }
        }

        /// <inheritdoc/>
        public override void RemoveDiscoveredHardware(HardwareInformation hardwareInformation)
        {
            // Only unconfigured adapters are pruned; configured channels stay, with their
            // subsystems, after the hardware goes away.
            base.RemoveDiscoveredHardware(hardwareInformation);
            RemoveChannelsFromSubsystems(hardwareInformation);

            Host.GetSharedExportedValue<ITestSessionConfigurationMediator>().RemoveConfigurationStatusObserver(this);
        }

        /// <summary>
        /// Removes all unconfigured channel adapters from the channel subsystems to avoid legacy channel adapters.
        /// </summary>
        /// <param name="hardwareInformation">HardwareInformation</param>
        protected void RemoveChannelsFromSubsystems(HardwareInformation hardwareInformation)
        {
            // Every subsystem is visited for each supported adapter provider, whether or not that
            // subsystem came from it.
            var supportedProviders = Host.GetSharedExportedValues<IChannelAdapterProvider>().Where(p => p.IsSupported(hardwareInformation)).ToList();

            foreach (var channelAdapterProvider in supportedProviders)
            {
                foreach (var channelSubsystem in ChannelSubsystems)
                {
                    channelSubsystem.RemoveAllUnconfiguredChannelAdapters(channelAdapterProvider);
                }
            }
        }

        /// <summary>
        /// Removes the module from its processing element; channels are unconfigured first so the
        /// guard in GetPeAndRemoveModule can pass.
        /// </summary>
        internal void RemoveModule()
        {
            RemoveAllConfiguredChannels();
            GetPeAndRemoveModule();
        }

        internal void GetPeAndRemoveModule()
        {
            // Any remaining adapter, configured or not, makes this throw instead of removing the
            // module.
            if (ChannelAdapters.ToList().Count() != 0)
            {
                throw new NotSupportedException("All configured channels must be removed before the module can be removed");
            }

            ProcessingElementModel.RemoveModule(this);
        }

        internal void RemoveAllConfiguredChannels()
        {
            // Iterates a copy, so unconfiguring adapters does not change the sequence being
            // walked.
            ChannelAdapters.ToList().ForEach(RemoveConfiguredChannel);
        }

        internal IReadOnlyDictionary<string, string> CollectAllChannelConfigurations()
        {
            // Builds a map from each adapter's source to its copied configuration text;
            // Dictionary.Add throws if two adapters share a source.
            var channelAdapters = ChannelAdapters.ToList();
            var channelConfigurations = new Dictionary<string, string>();

            foreach (var channelAdapter in channelAdapters)
            {
                var channelService = channelAdapter.QueryService<IChannelService>().FirstOrDefault();
                channelConfigurations.Add(channelAdapter.Source, channelService.CopyChannelConfiguration());
            }

            return channelConfigurations;
        }

        /// <summary>
        /// Applies the function to each configuration and stops at the first problem. A key that
        /// matches no adapter, or any result other than ConfigurationSucceeded, returns
        /// HiddenConfigurationError; an empty map returns ConfigurationSucceeded.
        /// </summary>
        private ConfigurationStatus ProcessChannelConfigurations(IReadOnlyDictionary<string, string> channelConfigurations, Func<IChannelService, string, ConfigurationStatus> processingFunction)
        {
            var channelAdapters = ChannelAdapters.ToList();

            foreach (var configuration in channelConfigurations)
            {
                // Matching uses IsMatchingSource rather than string equality, and SingleOrDefault
                // throws if more than one adapter matches a key.
                var channelAdapter = channelAdapters.SingleOrDefault(c => c.Source.IsMatchingSource(configuration.Key));
                if (channelAdapter == null)
                {
                    return ConfigurationStatus.HiddenConfigurationError;
                }

                var channelService = channelAdapter.QueryService<IChannelService>().FirstOrDefault();
                if (processingFunction(channelService, configuration.Value) != ConfigurationStatus.ConfigurationSucceeded)
                {
                    return ConfigurationStatus.HiddenConfigurationError;
                }
            }

            return ConfigurationStatus.ConfigurationSucceeded;
        }

        /// <summary>
        /// A check only: asks each matching channel whether it can take its configuration back,
        /// without applying anything.
        /// </summary>
        internal ConfigurationStatus CanReassignAllChannelConfigurations(IReadOnlyDictionary<string, string> channelConfigurations)
        {
            return ProcessChannelConfigurations(channelConfigurations, (channelService, channelConfiguration) =>
            {
                return channelService.CanReassignChannelConfiguration(channelConfiguration);
            });
        }

        /// <summary>
        /// A check only: asks each matching channel whether it can accept its configuration.
        /// </summary>
        internal ConfigurationStatus CanReceiveAllChannelConfigurations(IReadOnlyDictionary<string, string> channelConfigurations)
        {
            return ProcessChannelConfigurations(channelConfigurations, (channelService, channelConfiguration) =>
            {
                return channelService.CanReceiveChannelConfiguration(channelConfiguration);
            });
        }

        /// <summary>
        /// Applies the configurations one by one; configurations applied before a failure are not
        /// rolled back.
        /// </summary>
        internal ConfigurationStatus ReceiveAllChannelConfigurations(IReadOnlyDictionary<string, string> channelConfigurations)
        {
            return ProcessChannelConfigurations(channelConfigurations, (channelService, channelConfiguration) =>
            {
                return channelService.ReceiveChannelConfiguration(channelConfiguration, true);
            });
        }

        /// <summary>
        /// A null adapter is ignored; every subsystem is asked to unconfigure the adapter, and the
        /// connector's accessory state is updated afterwards.
        /// </summary>
        internal void RemoveConfiguredChannel(ChannelAdapter channelAdapter)
        {
            if (channelAdapter == null)
            {
                return;
            }

            foreach (var subsystem in ChannelSubsystems)
            {
                subsystem.UnconfigureChannelAdapter(channelAdapter);
            }

            UpdateAccessoryOnChannelRemoved(channelAdapter.ConnectorNumber);
        }

        /// <summary>
        /// For each subsystem type in the other module, the first such subsystem's sample rate
        /// level is copied to every subsystem of the same type here. A type missing from this
        /// module is skipped.
        /// </summary>
        internal void UpdateSampleRateLevels(DAQmxModuleModel otherModule)
        {
            foreach (Type otherChannelSubsystemType in otherModule.ChannelSubsystems.Select(c => c.GetType()).Distinct().ToList())
            {
                var thisChannelSubsystems = ChannelSubsystems.Where(s => s.GetType() == otherChannelSubsystemType);
                var sampleRateLevel = otherModule.ChannelSubsystems.First(c => c.GetType() == otherChannelSubsystemType).SampleRateLevel;

                thisChannelSubsystems.ForEach(c => c.UpdateSampleRateLevel(sampleRateLevel));
            }
        }

        // Required by Configuration UI Stores.
        /// <inheritdoc/>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // This case covers the edge case in which all channels have been deleted from the non-discovered
            // simulated module's only active subsystem between saves - we want to write iff the module is pristine.
            return ChannelSubsystems.Where(s => s.Configured || s is DigitalIOChannelSubsystemModel)
                .Concat<Element>(ConnectorModels);
        }

        /// <inheritdoc/>
        public override void InvalidatePath()
        {
            // Base path first, then each subsystem, so that subsystem paths are rebuilt after the
            // module's own path.
            base.InvalidatePath();
            foreach (var subsystem in ChannelSubsystems)
            {
                subsystem.InvalidatePath();
            }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // Services found by the base lookup stay first in the result.
            var result = base.QueryService<T>();

            // The ITimingOwner service needs to be explicitly propagated as a workaround for a RT bug.
            if (typeof(T) == typeof(ITimingOwner))
            {
                // For ITimingOwner only, the chassis proxy's results are appended after the
                // module's own, which is what the TimingOwner property picks from.
                result = result.AppendedWith(new QueryResult<T>(DAQmxChassisModelProxy?.QueryService<T>()));
            }

            return result;
        }

        #region IElementNameableService Members

        /// <inheritdoc />
        string IUIModelNameableService.GetName(UIModel forModel) => (forModel as DAQmxModuleModel)?.DisplayNameWithChassis;

        /// <inheritdoc />
        void IUIModelNameableService.SetName(UIModel forModel, string name) { }

        #endregion

        /// <inheritdoc />
        public Task OnConfigurationCommittedAsync()
        {
            // Of the observer callbacks, only OnConfigurationEditableAsync does any work; the rest
            // complete at once.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task OnConfigurationCommittingAsync()
        {
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task OnConfigurationLockedAsync()
        {
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task OnConfigurationEditableAsync()
        {
            // Work is done only when the module has an error and one of its messages has a
            // category containing the accessory warning name; otherwise this returns right away.
            if (!this.HasError())
            {
                return Task.CompletedTask;
            }

            // A substring test on the category, so any category that contains this text counts as
            // a match.
            if (!GetMessages().Any(m => m.Category.Contains("DAQmxAccessoryWarningCategory")))
            {
                return Task.CompletedTask;
            }

            // Reconfigure channels to remove warning notifications upon connadapter being edited
            // via mDAQmx apis. It also notifies user about conflicting DAQmx accaessory settings.
            var activeChannels = new HashSet<IChannelModel>(ActiveChannelAdapters.Select(c => c.PrimaryChannelModel));

            // Every active channel is force-reconfigured, and accessory messages are reported
            // again afterwards in a new message context on the processing element.
            ForceReconfigureChannels(activeChannels);
            ReportAccessoryMessageIfNeeded();

            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task OnConfigurationDecommittedAsync()
        {
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task OnConfigurationDecommittingAsync()
        {
            return Task.CompletedTask;
        }
    }
}
