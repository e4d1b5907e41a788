using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using ConfigurationStatus = NationalInstruments.CBSCommon.ConfigurationStatus;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// Represents the collection of bits from a physical channel and the collection
    /// of subsystem inputs and outputs.
    /// </summary>
    [DebuggerDisplay("ChannelAdapter: {UserAlias}")]
    public abstract class ChannelAdapter : UIModel, IReconfigureCurator
    {
        /// <summary>
        /// Holds every subsystem input and output owned by this adapter; the Inputs and Outputs
        /// views filter it by type on each read.
        /// </summary>
        private readonly OwnerComponentSubsetCollection<SubsystemChannel> _inputsAndOutputs;
        private bool _needsInitialize;
        private GroupRowPathData _rowPath;
        private IChannelService _channelService;

        /// <summary>
        /// Skips unscaled outputs whose processing element type is None, so only outputs that are
        /// actually processed are listed.
        /// </summary>
        internal IEnumerable<UnscaledOutputProcessingElementOutputInfo> UnscaledOutputs =>
            Components.OfType<UnscaledOutputProcessingElementOutputInfo>().Where(output => output.ProcessingElementType != DAQmxProcessingElementType.None);

        /// <summary>
        /// Gets the primary channel model for this channel adapter.
        /// </summary>
        internal abstract IChannelModel PrimaryChannelModel { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelAdapter"/> class.
        /// </summary>
        protected ChannelAdapter()
        {
            // The collection is owned by this instance, so it has to exist before
            // InitializeInputsAndOutputs fills it in a derived constructor or factory.
            _inputsAndOutputs = new OwnerComponentSubsetCollection<SubsystemChannel>(this);
        }

        /// <summary>
        /// Initializes the inputs and outputs collection with the subsystem channels owned by this instance.
        /// </summary>
        protected void InitializeInputsAndOutputs(IEnumerable<SubsystemChannel> inputsAndOutputs)
        {
            _inputsAndOutputs.AddRange(inputsAndOutputs);
        }

        /// <summary>
        /// Gets a collection of all the outputs associated with this channel adapter.
        /// </summary>
        public IEnumerable<ProducerSubsystemChannel> Outputs
        {
            get { return _inputsAndOutputs.OfType<ProducerSubsystemChannel>(); }
        }

        /// <summary>
        /// Gets a collection of all the inputs associated with this channel adapter.
        /// </summary>
        public IEnumerable<ConsumerSubsystemChannel> Inputs
        {
            get { return _inputsAndOutputs.OfType<ConsumerSubsystemChannel>(); }
        }

        /// <summary>
        /// Gets all the inputs and outputs associated with this channel adapter.
        /// </summary>
        public IEnumerable<SubsystemChannel> InputsAndOutputs
        {
            get { return _inputsAndOutputs; }
        }

        /// <summary>
        /// Gets the name of the physical channel this channel adapter represents.
        /// </summary>
        public string ChannelName
        {
            get { return PrimaryChannelModel?.ChannelName; }
        }

        /// <summary>
        /// Gets the name of the device this channel adapter belongs to.
        /// </summary>
        public string DeviceName
        {
            get { return PrimaryChannelModel?.DeviceName; }
        }

        /// <summary>
        /// Gets the connector number of the physical channel if it is part of a multiline/parallel group or
        /// zero if not.
        /// </summary>
        public uint ConnectorNumber
        {
            // Falls back to 0 when there is no primary channel model, which means the channel is
            // not part of a multiline group.
            get { return PrimaryChannelModel?.ConnectorNumber ?? 0U; }
        }

        internal IChannelService ChannelService
        {
            // Takes the first result, which QueryService below always fills with the cached
            // composite service.
            get { return QueryService<IChannelService>().First(); }
        }

        /// <summary>
        /// Gets the <see cref="GroupRowPathData"/> used to partition a grid along groups and display the channel name.
        /// </summary>
        public GroupRowPathData RowPath
        {
            // Built once and cached, so it does not follow later changes to Source or
            // ShowChannelSubsystems. Callers must use InvalidatePath to rebuild it.
            get { return _rowPath ?? (_rowPath = new GroupRowPathData(GroupPath, ChannelName)); }
        }

        /// <summary>
        /// Gets the <see cref="GroupPathData"/> used to determine the location of a channel in the module hierarchy.
        /// </summary>
        public GroupPathData GroupPath => ChannelService.ModuleModel?.ShowChannelSubsystems ?? false ?
            ChannelSubsystemGroupPath : StandardChannelGroupPath;

        /// <summary>
        /// Invalidates the path for this channel adapter.
        /// </summary>
        public void InvalidatePath()
        {
            _rowPath = null;
        }

        private GroupPathData ChannelSubsystemGroupPath =>
            ChannelService.GetChannelSubsystemGroupPath() ?? StandardChannelGroupPath;

        private GroupPathData StandardChannelGroupPath
        {
            get
            {
                var channelService = ChannelService;

                var modulePath = channelService.GetModuleGroupPath();

                // A port level is added only when the module's adapters span more than one
                // distinct port name. A module with one port skips that level and groups by
                // connector or by module.
                if (!string.IsNullOrEmpty(channelService.PortName) && ModuleHasMultiplePorts)
                {
                    return new GroupPathData(modulePath, channelService.PortName);
                }

                var connectorPath = channelService.GetConnectorGroupPath(ConnectorNumber);
                // With no connector group, for example connector number 0, the channel sits
                // directly under the module path.
                return connectorPath ?? modulePath;
            }
        }

        private bool ModuleHasMultiplePorts
        {
            get
            {
                var moduleModel = ChannelService.ModuleModel;
                // Counts distinct port names across all adapters of the module. Two adapters on
                // ports "A" and "B" give true, and a module whose adapters all share one port
                // gives false.
                return moduleModel?.ChannelAdapters.Select(c => c.QueryService<IChannelService>().First().PortName)
                                   .Distinct()
                                   .HasMoreThan(1) ?? false;
            }
        }

        /// <summary>
        /// Gets the user alias for this channel adapter.
        /// </summary>
        public string UserAlias
        {
            get { return PrimaryChannelModel.FullName; }
        }

        /// <summary>
        /// Gets or sets the source of the channel adapter.
        /// </summary>
        public string Source
        {
            get { return PrimaryChannelModel.Source; }
            set
            {
                // Every subsystem channel gets the new source so they stay consistent, and the
                // cached row path is dropped because its name and group come from the source.
                InputsAndOutputs.ForEach(o => o.Source = value);
                InvalidatePath();
            }
        }

        /// <summary>
        /// Gets or sets whether the channel adapter is available.
        /// </summary>
        public bool Available
        {
            get { return PrimaryChannelModel.Available; }
            set
            {
                InputsAndOutputs.ForEach(o => o.Available = value);
            }
        }

        /// <summary>
        /// Gets or sets whether the channel adapter is disabled.
        /// </summary>
        public bool Disabled
        {
            get { return PrimaryChannelModel.Disabled; }
            set
            {
                InputsAndOutputs.ForEach(o => o.Disabled = value);
            }
        }

        /// <summary>
        /// Gets whether the underlying data model for the primary channel service has been configured.
        /// </summary>
        public bool Configured => PrimaryChannelModel.Configured;

        /// <summary>
        /// Adds channels to pend to be reconfigured when the channel adapter is added.
        /// </summary>
        /// <param name="owner">The owner being added.</param>
        /// <param name="context">The context to use to record the pending channels.</param>
        public void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
        {
            // Only configured channels are queued for addition. A removal is always queued.
            if (!Configured)
            {
                return;
            }

            context.AddPendingChannelToAdd(PrimaryChannelModel);
        }

        /// <summary>
        /// Adds channels to pend to be reconfigured when the channel adapter is removed.
        /// </summary>
        /// <param name="owner">The owner being removed.</param>
        /// <param name="context">The context to use to record the pending channels.</param>
        public void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
        {
            context.AddPendingChannelToRemove(PrimaryChannelModel);
        }

        /// <summary>
        /// Adds channels to pend to be reconfigured when property is changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="context">The context to use to record the pending channels.</param>
        public void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
        }

        /// <summary>
        /// Handles an accessory event on the target task.
        /// </summary>
        /// <param name="moduleProductIdentifier">The product ID of the module.</param>
        /// <param name="accessoryState">The state of the accessory.</param>
        /// <param name="channelsToReconfigure">A set of channels that need to be reconfigured.</param>
        public void OnAccessoryUpdated(ulong moduleProductIdentifier, AccessoryState accessoryState, ISet<IChannelModel> channelsToReconfigure)
        {
            // A configured channel is marked so a later OnConfiguredChannelRemoved reinitializes
            // it, and any channel now in error is queued for reconfiguration.
            if (Configured)
            {
                _needsInitialize = true;
                UpdateChannelsToReconfigureOnAccessoryUpdated(channelsToReconfigure);
                
                switch (accessoryState)
                {
                    case AccessoryState.Default:
                    // Default and Unsupported states are handled like an accepted or removed
                    // accessory. Other states leave the pending initialize flag set.
                    case AccessoryState.Unsupported:
                        OnAccessoryRemovedOrAccepted(moduleProductIdentifier, channelsToReconfigure);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Without a transaction manager there is no way to change the model, so an
                // unconfigured channel is left as it is.
                if (TransactionManager == null)
                {
                    return;
                }

                TransactionManager.TransactWhenPossible("initialize channel for accessory", TransactionPurpose.NonUser, () =>
                {
                    ChannelService.InitializeModel(moduleProductIdentifier);
                });
            }
        }

        /// <summary>
        /// Handles an accessory event on the target task.
        /// </summary>
        /// <param name="moduleProductIdentifier">The product ID of the module.</param>
        /// <param name="channelsToReconfigure">A set of channels that need to be reconfigured.</param>
        public void OnAccessoryRemovedOrAccepted(ulong moduleProductIdentifier, ISet<IChannelModel> channelsToReconfigure)
        {
            // Cleared first so OnConfiguredChannelRemoved does not reinitialize the model a second
            // time.
            _needsInitialize = false;
            
            // The model is not reinitialized while a test session is running.
            if (Host.IsTestSessionRunning() || TransactionManager == null)
            {
                return;
            }
            
            TransactionManager.TransactWhenPossible("initialize channel for accessory", TransactionPurpose.NonUser, () =>
            {
                // The current configuration is copied before InitializeModel resets it, so the old
                // settings can be compared against the new model.
                var cc = ChannelService.CopyChannelConfiguration();
                ChannelService.InitializeModel(moduleProductIdentifier);
                var cm = (IChannelModel)MergeScript.ElementsFromString(cc, Host).First();
                // If the old settings still suit the reinitialized model, nothing else is done.
                // Otherwise, input channels get hardware-specific sensor settings.
                var cs = PrimaryChannelModel.VerifyChannelsCompatible(cm, true);
                if (cs == ConfigurationStatus.ConfigurationSucceeded)
                {
                    return;
                }

                if (PrimaryChannelModel is InputChannelModel im)
                {
                    im.SensorModel.ConfigureHardwareSpecificSettings(im.InputModel);
                }
            });
            
            // Runs right after the transaction is queued, possibly before it executes, so it sees
            // the current error state.
            UpdateChannelsToReconfigureOnAccessoryUpdated(channelsToReconfigure);
        }
            
        private void UpdateChannelsToReconfigureOnAccessoryUpdated(ISet<IChannelModel> channelsToReconfigure)
        {
            if (PrimaryChannelModel is Element element && element.HasError())
            {
                channelsToReconfigure.Add(PrimaryChannelModel);
            }
        }

        /// <summary>
        /// Handles the channel being removed from the legacy task when the channel was a configured accessory channel.
        /// </summary>
        /// <param name="moduleProductIdentifier">The product ID of the module.</param>
        public void OnConfiguredChannelRemoved(ulong moduleProductIdentifier)
        {
            // Acts only after OnAccessoryUpdated has flagged a configured channel and no removal
            // or acceptance has cleared the flag since.
            if (!_needsInitialize)
            {
                return;
            }

            _needsInitialize = false;                
            ChannelService.InitializeModel(moduleProductIdentifier);
        }

        /// <summary>
        /// Queries for the requested service.
        /// </summary>
        /// <typeparam name="T">The type of service to query.</typeparam>
        /// <returns>The result of the service query.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            var parentResult = base.QueryService<T>();
            if (typeof(T) == typeof(IChannelService))
            {
                if (_channelService == null)
                {
                    // Created lazily and cached for the adapter's lifetime, combining the channel
                    // service of each input and output. A channel added later is not reflected.
                    // Children with no service contribute null entries.
                    List<IChannelService> channelServices = new List<IChannelService>(InputsAndOutputs.Select(o => o.QueryService<IChannelService>().FirstOrDefault()));
                    _channelService = new CompositeChannelService(channelServices);
                }
                // The composite is returned ahead of any services found by the base query.
                return new QueryResult<T>(_channelService as T, parentResult);
            }
            return parentResult;
        }

    }
}
