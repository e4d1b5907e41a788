using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.CommonModel;
using IMessage = NationalInstruments.SourceModel.IMessage;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// The base ConfigurationViewModel provider for the DAQmx providers.
    /// </summary>
    internal class DAQmxModuleViewModel : ConfigurationViewModel, IModelObserver
    {
        internal IList<ChannelSubsystemViewModel> ChannelSubsystemViewModels { get; } =
            new List<ChannelSubsystemViewModel>();

        private readonly IChannelProviderStrategy _channelProviderStrategy;
        private bool _refreshTable;
        private readonly PinoutCommand _pinoutCommand;
        /// <summary>
        /// Subsystem changes are queued here and applied only once the atomic action completes, so
        /// view models are not rebuilt mid-transaction.
        /// </summary>
        private readonly HashSet<ChannelSubsystemModel> _subsystemsToAdd = new HashSet<ChannelSubsystemModel>();
        private readonly HashSet<ChannelSubsystemModel> _subsystemsToRemove = new HashSet<ChannelSubsystemModel>();
        private readonly IList<ConnectorViewModel> _connectorViewModels = new List<ConnectorViewModel>();

        /// <summary>
        /// Initializes an instance of <see cref="DAQmxModuleViewModel"/>.
        /// </summary>
        /// <param name="model">The <see cref="DAQmxModuleModel"/>.</param>
        /// <param name="strategy">The strategy associated with the device provider and application to use.</param>
        public DAQmxModuleViewModel(DAQmxModuleModel model, IChannelProviderStrategy strategy)
            : base(model)
        {
            _channelProviderStrategy = strategy;
            // The observer is registered before the initial queue is filled; CleanUp must remove
            // it again.
            model.AddObserver(this);
            // Existing subsystems are queued exactly like newly added ones, so one code path
            // builds every subsystem view model.
            _subsystemsToAdd.AddRange(model.ChannelSubsystems);
            ConfigureChannelSubsystemViewModels();
            ConfigureConnectorViewModels();
            // A weak handler, so the transaction manager does not keep this view model alive.
            WeakEventManager<ITransactionManager, AtomicActionCompleteEventArgs>.AddHandler(Model.TransactionManager, nameof(ITransactionManager.AtomicActionComplete), AtomicActionComplete);
            _pinoutCommand = new PinoutCommand(Model);
        }

        /// <summary>
        /// Gets the associated <see cref="DAQmxModuleModel"/>
        /// </summary>
        public new DAQmxModuleModel Model => base.Model as DAQmxModuleModel;

        /// <summary>
        /// Gets an enumerable of <see cref="ChannelAdapterViewModel"/> for all <see cref="DAQmxChannelViewModel"/>
        /// of this module's child subsystems' child channels.
        /// </summary>
        internal IEnumerable<ChannelAdapterViewModel> AllChannels => ChannelSubsystemViewModels.SelectMany(s => s.AllChannels).ToList();

        /// <summary>
        /// Gets an enumerable of <see cref="ChannelAdapterViewModel"/> for all <see cref="DAQmxChannelViewModel"/>
        /// of this module's input child subsystems' child channels.
        /// </summary>
        internal IEnumerable<ChannelAdapterViewModel> InputChannels => ChannelSubsystemViewModels.SelectMany(s => s.InputChannels).ToList();

        /// <summary>
        /// Gets an enumerable of <see cref="ChannelAdapterViewModel"/> for all <see cref="DAQmxChannelViewModel"/>
        /// of this module's output child subsystems' child channels.
        /// </summary>
        internal IEnumerable<ChannelAdapterViewModel> OutputChannels => ChannelSubsystemViewModels.SelectMany(s => s.OutputChannels).ToList();

        /// <summary>
        /// Gets the set of properties whose changes should trigger a refresh of this view model.
        /// </summary>
        /// <remarks>
        /// By default, only changes to <see cref="Element.AllProperties"/> will trigger a refresh.
        /// </remarks>
        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <summary>
        /// Gets a value indicating whether or not the the device is available to the host system.
        /// </summary>
        public bool Available => Model.Available;

        /// <see cref="ConfigurationViewModel.CleanUp"/>
        public override void CleanUp()
        {
            // Unregistering first stops further model callbacks while children are being cleaned
            // up.
            Model.RemoveObserver(this);
            foreach (var subsystem in ChannelSubsystemViewModels)
            {
                subsystem.CleanUp();
            }

            foreach (var connector in _connectorViewModels)
            {
                connector.CleanUp();
            }
        }

        /// <summary>
        /// Defines a group in the group tree which provides operations specific to this DAQmx module.
        /// </summary>
        /// <seealso cref="ICommandPresentationContext"/>
        /// <param name="context">The context in which this command should be created.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            var connectorPath = Model.Path;
            using (context.AddGroupContentBuilder(connectorPath))
            {
                if (Available)
                {
                    CreateAvailableGroupContent(context);
                }
                else
                {
                    CreateUnavailableGroupContent(context);
                }
            }

            // When subsystems are hidden, their commands go into the module group instead.
            if (Model.ShowChannelSubsystems)
            {
                ChannelSubsystemViewModels.ForEach(vm => vm.CreateCommandContent(context));
            }

            CreateAccessoryCommandContent(context);
        }

        /// <summary>
        /// Defines the command content when the device is available.
        /// </summary>
        /// <seealso cref="ICommandPresentationContext"/>
        /// <param name="context">The context in which this command should be created.</param>
        protected void CreateAvailableGroupContent(ICommandPresentationContext context)
        {
            if (!Model.ShowChannelSubsystems)
            {
                // Assumes at least one subsystem view model exists; First throws on an empty list.
                ChannelSubsystemViewModels.First().AddSampleRateCommands(context);
            }

            var commandVisualLayoutFactory = Model.IsStandaloneUsbDevice
                ? GroupStyleHelpers.IOTableHeaderLightIconDropdownButtonVisualFactory
                : GroupStyleHelpers.IOTableHeaderDarkIconDropdownButtonVisualFactory;
            using (context.AddGroup(new GroupHeaderMenuCommand(), commandVisualLayoutFactory))
            {
                if (!Model.ShowChannelSubsystems)
                {
                    ChannelSubsystemViewModels.ForEach(vm => vm.CreateModuleMenuContent(context));
                }
                context.Add(_pinoutCommand);
                context.Add(new ShowInMaxCommand(Model));
            }
        }

        /// <summary>
        /// Defines the command content when the device is unavailable.
        /// </summary>
        /// <seealso cref="ICommandPresentationContext"/>
        /// <param name="context">The context in which this command should be created.</param>
        protected void CreateUnavailableGroupContent(ICommandPresentationContext context)
        {
            var commandVisualFactory = GroupStyleHelpers.IOTableUnavailableIconButtonVisualFactory;
            context.Add(new ReassignModuleDialogCommand(Model), commandVisualFactory);
            context.Add(new RemoveDeviceCommand(Model), commandVisualFactory);
        }

        private void CreateAccessoryCommandContent(ICommandPresentationContext context)
        {
            // Accessory actions are offered only for an available device.
            if (!Available)
            {
                return;
            }

            var commandVisualFactory = GroupStyleHelpers.IOTableUnavailableIconButtonVisualFactory;
            var buttonVisualFactory = GroupStyleHelpers.TextButtonVisualFactory;
            foreach (ConnectorModel connectorModel in Model.ConnectorModels)
            {
                if (connectorModel.AccessoryDisconnected || connectorModel.AccessoryAddedOrReplaced)
                {
                    using (context.AddGroupContentBuilder(connectorModel.Path))
                    {
                        // A disconnected accessory takes precedence; a connector flagged both ways
                        // only offers removal.
                        if (connectorModel.AccessoryDisconnected)
                        {
                            context.Add(new RemoveDisconnectedAccessoryCommand(Model, connectorModel.ConnectorNumber), commandVisualFactory);
                        }
                        else if (connectorModel.AccessoryAddedOrReplaced)
                        {
                            context.Add(new AcceptAccessoryCommand(Model, connectorModel.ConnectorNumber), buttonVisualFactory);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is called when a property on the underlying model element is changed.
        /// </summary>
        /// <param name="modelElement">The model that contains the changed property.</param>
        /// <param name="propertyName">The name of the property that was changed.</param>
        /// <param name="transactionItem">The transaction item created to commit the property change.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Availability changes are only flagged here; the table refresh waits until the atomic
            // action ends.
            if (propertyName == nameof(Available))
            {
                _refreshTable = true;
            }
        }
        /// <summary>
        /// This method is called when a component has been added to a container on the underlying model element.
        /// </summary>
        /// <remarks>
        /// This method is only called when the <see cref="IModelObserver"/> is observing an <see cref="Element"/>
        /// that is a <see cref="ContainerModelElement"/>.
        /// </remarks>
        /// <param name="owner">The model in which the added component now resides.</param>
        /// <param name="newComponent">The added component.</param>
        /// <param name="insertedAtIndex">The index in the container of the added component.</param>
        /// <param name="transactionItem">The transactionItem created to commit the addition of the component.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (newComponent is ChannelSubsystemModel channelSubsystemModel)
            {
                _subsystemsToAdd.Add(channelSubsystemModel);
            }
        }

        /// <summary>
        /// This method is called when a component has been removed from a container on the underlying model element.
        /// </summary>
        /// <remarks>
        /// This method is only called when the <see cref="IModelObserver"/> is observing an <see cref="Element"/>
        /// that is a <see cref="ContainerModelElement"/>.
        /// </remarks>
        /// <param name="owner">The model of the container from which the component was removed.</param>
        /// <param name="oldComponent">The removed component.</param>
        /// <param name="transactionItem">The transactionItem created to commit the removal of the component.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent is ChannelSubsystemModel channelSubsystemModel)
            {
                _subsystemsToRemove.Add(channelSubsystemModel);
            }
        }
        /// <summary>
        /// This method is called when a the observing <see cref="Element"/> was detached from the data upon
        /// which is operating, such as a <see cref="ITransactionManager"/>.
        /// </summary>
        /// <param name="modelElement">The underlying element to which this was attached.</param>
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        /// <summary>
        /// Runs after each atomic action, applying queued subsystem changes and refreshing the
        /// table at most once per action.
        /// </summary>
        private void AtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            var host = Model.Host;
            // A missing or disposed host means the view model is being torn down, so nothing is
            // rebuilt.
            if (host == null || host.IsDisposed)
            {
                return;
            }

            ConfigureChannelSubsystemViewModels();
            if (!_refreshTable)
            {
                return;
            }

            // The flag is cleared before refreshing so the next refresh needs a new availability
            // change.
            _refreshTable = false;
            var manager = host.GetSharedExportedValue<ProcessingElementChannelProvider>();
            manager?.ChannelPresentationContext?.RefreshIOTable();
        }

        private void ConfigureChannelSubsystemViewModels()
        {
            // Both queues are copied and cleared first, so changes queued during the rebuild wait
            // for the next action.
            var subsystemsToAdd = new List<ChannelSubsystemModel>(_subsystemsToAdd);
            var subsystemsToRemove = new List<ChannelSubsystemModel>(_subsystemsToRemove);
            _subsystemsToAdd.Clear();
            _subsystemsToRemove.Clear();
            // Removals run before additions, so a subsystem removed and re-added in one action
            // ends up with a fresh view model.
            RemoveChannelSubsystemViewModels(subsystemsToRemove);
            AddChannelSubsystemViewModels(subsystemsToAdd);
        }

        private void ConfigureConnectorViewModels()
        {
            foreach (ConnectorModel connectorModel in Model.ConnectorModels)
            {
                var connectorViewModel = new ConnectorViewModel(connectorModel);
                _connectorViewModels.Add(connectorViewModel);
            }
        }

        private void AddChannelSubsystemViewModels(IList<ChannelSubsystemModel> channelSubsystemsToAdd)
        {
            // SingleOrDefault throws if two providers support the same subsystem; an unsupported
            // one gets no view model.
            var providers = Model.Host.GetSharedExportedValues<IChannelSubsystemViewModelProvider>();
            foreach (var model in channelSubsystemsToAdd)
            {
                var provider = providers.SingleOrDefault(p => p.Supports(model));
                if (provider != null)
                {
                    ChannelSubsystemViewModel viewModel = provider.CreateViewModel(model, _channelProviderStrategy);
                    ChannelSubsystemViewModels.Add(viewModel);
                }
            }
        }

        private void RemoveChannelSubsystemViewModels(IList<ChannelSubsystemModel> channelSubsystemsToRemove)
        {
            foreach (var model in channelSubsystemsToRemove)
            {
                // Matched by model equality; a subsystem with no view model is ignored.
                var viewModel = ChannelSubsystemViewModels.SingleOrDefault(m => m.Model.Equals(model));
                if (viewModel != null)
                {
                    ChannelSubsystemViewModels.Remove(viewModel);
                    viewModel.CleanUp();
                }
            }
        }

        internal IList<IMessage> GetErrors()
        {
            return Model.GetMessages().Where(e => e.Severity == MessageSeverity.Error).ToList();
        }

        public IList<IMessage> GetErrorsForGroup(GroupPathData groupPath)
        {
            // A path other than this module's is passed to the subsystems, which return only
            // errors for their own groups.
            if (Model.Path != groupPath)
            {
                var errors = ChannelSubsystemViewModels.SelectMany(m => m.GetErrorsForGroup(groupPath)).ToList();
                return errors;
            }

            return GetErrors();
        }

        public void ErrorAdded(IMessage message)
        {
            // A module-level error can affect every channel, so all channels refresh their error
            // status; other errors go to the subsystems to route.
            if (message.ReportingElement == Model)
            {
                AllChannels.ForEach(c => c.ChannelViewModel.RefreshErrorStatus());
            }
            else
            {
                ChannelSubsystemViewModels.ForEach(s => s.ErrorAdded(message));
            }
        }

        public void ErrorRemoved(IMessage message)
        {
            if (message.ReportingElement == Model)
            {
                AllChannels.ForEach(c => c.ChannelViewModel.RefreshErrorStatus());
            }
            else
            {
                ChannelSubsystemViewModels.ForEach(s => s.ErrorRemoved(message));
            }
        }
    }
}
