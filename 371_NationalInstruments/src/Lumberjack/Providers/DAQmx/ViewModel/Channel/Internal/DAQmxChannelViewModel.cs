/*
 * Abstract view model for a DAQmx channel row. The constructor adds the source, channel name, live
 * value and details attributes, and subclasses supply the per-type configuration view models,
 * their null placeholders and the live value units. When configuration model components are added
 * to or removed from the channel model, the matching slot in ViewModelByType is swapped between a
 * newly created view model and its placeholder. Observers and details-changed subscriptions are
 * attached or detached, and the popup, details and calibration details are refreshed. Errors on
 * the module or channel subsystem replace the live value text, and the configured state decides
 * whether the channel name is editable and whether configuration content and configuration copying
 * are offered.
 */
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    internal abstract class DAQmxChannelViewModel : PopupChannelViewModel, INotifyDetailsChanged
    {
        /// <summary>
        /// Set by RefreshErrorStatus; when either one is true, GetLiveValueOverrideText shows the
        /// error string instead of the base text.
        /// </summary>
        bool _moduleHasError;
        bool _channelSubsystemHasError;

        /// <summary>
        /// Keyed by configuration model type. AddComponentViewModel and ComponentRemoved look up
        /// the first key the component is an instance of and replace only that entry's value, so
        /// the set of keys stays fixed.
        /// </summary>
        protected abstract Dictionary<Type, ConfigurationViewModel> ViewModelByType { get; }
        /// <summary>
        /// Holds the placeholder that is put back into ViewModelByType when a component of that
        /// type is removed. It needs an entry for every key of ViewModelByType, or the indexer in
        /// ComponentRemoved throws KeyNotFoundException.
        /// </summary>
        protected abstract Dictionary<Type, ConfigurationViewModel> NullViewModelByType { get; }
        protected abstract NationalInstruments.CBSCommon.MeasurementValueFormatter.IUnits LiveValueUnits { get; }

        protected DAQmxChannelViewModel(SubsystemChannel model, IChannelProviderStrategy strategy) : base(model, strategy)
        {
            // Runs inside the base part of a subclass's construction, before the subclass
            // constructor body, so CreateLiveValueAttribute overrides run before anything that
            // body assigns.
            AddAttributes();
        }

        private void AddAttributes()
        {
            // Attributes are added in a fixed order: source, channel name, live value, details.
            // The details attribute is kept in DetailsViewModel for subclasses.
            var model = (SubsystemChannel)Model;

            // Source
            NationalInstruments.IOTable.IOAttributeFactory.AddSourceAttribute(this, ChannelService.SourceDisplay);

            // Channel Name
            NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecIOAttributeFactory.AddChannelNameAttribute(this, model);

            // Live Value
            CreateLiveValueAttribute();

            // Details
            DetailsViewModel = new DetailsAttributeViewModel(this);
            AddAttribute(DetailsViewModel);
        }

        protected abstract void CreateLiveValueAttribute();

        /// <summary>
        /// Hides the base Model with an as-cast, so it is null when the base model is not an
        /// IChannelModel. ModelService and ChannelService run the same query and return the first
        /// IChannelService, or null when none is found.
        /// </summary>
        protected new IChannelModel Model => base.Model as IChannelModel;
        protected IChannelService ModelService => Model.QueryService<IChannelService>().FirstOrDefault();
        protected DetailsAttributeViewModel DetailsViewModel { get; private set; }
        protected CalibrationDetailsAttributeViewModel CalibrationDetailsViewModel
        {
            // Looked up again on every read. It is null when no calibration details attribute was
            // added, which is why it is updated with null-conditional calls.
            get { return Attributes.OfType<CalibrationDetailsAttributeViewModel>().FirstOrDefault(); }
        }
        protected IChannelService ChannelService => Model.QueryService<IChannelService>().FirstOrDefault();

        public override IEnumerable<IViewModel> NestedViewModels
        {
            get
            {
                // Each configuration view model, placeholders included, is followed by its own
                // nested list. For example, two view models with three nested each yield eight
                // entries.
                var nestedViewModels = new List<IViewModel>();
                foreach (var viewModel in ViewModelByType.Values)
                {
                    nestedViewModels.Add(viewModel);
                    nestedViewModels.AddRange(viewModel.NestedViewModels);
                }
                return nestedViewModels;
            }
        }

        public override bool IsCompatibleForBatchEdit(IIOChannel otherChannel)
        {
            if (!base.IsCompatibleForBatchEdit(otherChannel))
                return false;
            // The cast assumes the base check lets through only DAQmx channel view models.
            // Compatibility then also requires equal base units for the live value.
            var otherDAQmxChannelVM = (DAQmxChannelViewModel)otherChannel;
            return LiveValueUnits.BaseUnits.Equals(otherDAQmxChannelVM.LiveValueUnits.BaseUnits);
        }

        public override bool CanCollectConfiguration()
        {
            // Unconfigured channels offer nothing to copy, and CollectConfiguration returns an
            // empty string for them.
            return Configured;
        }

        public override string CollectConfiguration()
        {
            if (!Configured)
                return string.Empty;

            return base.CollectConfiguration();
        }

        protected override ConfigurationStatus ReceiveConfiguration(ReceiveConfigurationInfo configurationInfo)
        {
            // Delegates to the channel service. CanReceiveConfiguration asks the same service and
            // reports only the check's Success flag.
            return ChannelService.ReceiveChannelConfiguration(configurationInfo.Configuration, false);
        }

        public override bool CanReceiveConfiguration(string configuration)
        {
            return ChannelService.CanReceiveChannelConfiguration(configuration).Success;
        }

        public void RefreshErrorStatus()
        {
            // Without a channel service, the error flags keep their previous values and the visual
            // state is not reapplied.
            if (ChannelService == null)
                return;

            _moduleHasError = ElementHasError(ChannelService.ModuleModel);
            _channelSubsystemHasError = ElementHasError(ChannelService.ChannelSubsystemModel);
            // Both flags are updated before the visual state is reapplied, so it sees the current
            // pair.
            SetVisualState();
        }

        private static bool ElementHasError(NationalInstruments.SourceModel.Element element)
        {
            // A missing module or subsystem counts as having no error.
            if (element == null)
                return false;

            // The Any predicate counts every message whose severity is Error.
            return element.GetElementMessages().Any(m => m.Message.Severity == MessageSeverity.Error);
        }

        protected override string GetLiveValueOverrideText()
        {
            // An error on either element takes precedence over whatever text the base class would
            // show.
            return (_moduleHasError || _channelSubsystemHasError)
                ? LocalizedStrings.HasError
                : base.GetLiveValueOverrideText();
        }

        protected override void SetConfiguredVisualState()
        {
            base.SetConfiguredVisualState();
            // The channel name becomes editable only once the channel is configured;
            // SetUnconfiguredVisuals locks it again.
            SetAttributeReadOnlyFlag("Channel Name", false);
        }

        protected override void SetUnconfiguredVisuals()
        {
            base.SetUnconfiguredVisuals();
            SetAttributeReadOnlyFlag("Channel Name", true);
        }

        protected void SetAttributeReadOnlyFlag(string attributeName, bool isReadOnly)
        {
            // Matches the exact display name and takes the first hit; if nothing matches, no
            // attribute changes.
            var attribute = Attributes.FirstOrDefault(a => a.Name == attributeName);
            if (attribute != null)
                attribute.IsReadOnly = isReadOnly;
        }

        protected override void OnChannelDeleted(object sender, EventArgs e)
        {
            base.OnChannelDeleted(sender, e);

            // Runs after base handling. It removes this channel's adapter from the module's
            // configured channels inside a non-user transaction, which is opened only if needed.
            var moduleModel = ChannelService.ModuleModel;
            using (var transaction = moduleModel.TransactionManager.BeginTransactionIfNecessary("Remove channel configuration", TransactionPurpose.NonUser))
            {
                moduleModel.RemoveConfiguredChannel(Model.ChannelAdapter);
                // When no transaction was started here, nothing is committed at this point.
                transaction?.Commit();
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // Base content is added even without a model; the channel group pane and everything
            // after it need one.
            if (Model == null)
                return;

            // Pre-configuration content, by default the user alias box, is built inside the
            // Channels group builder, which is disposed before the later sections are added.
            using (SelectionContextDialogSections.AddContentBuilder(context, SelectionContextDialogGroupIdentifier.Channels))
            {
                AddLeftPaneContent(context);
            }

            // Unconfigured channels stop after the left pane. Configured ones add each
            // configuration view model's content, then the post-configuration section, then the
            // live value section.
            if (!ShouldCreateConfiguredContent)
                return;

            foreach (var viewModel in ViewModelByType.Values)
            {
                // The null check covers a slot that holds no view model at all.
                viewModel?.CreateCommandContent(context);
            }

            CreatePopupPostConfigurationContent(context);
            CreatePopupLiveValueContent(context);
        }

        /// <summary>
        /// Subclasses can override this to show configured content under other conditions.
        /// </summary>
        protected virtual bool ShouldCreateConfiguredContent { get { return Model.Configured; } }

        private void AddLeftPaneContent(ICommandPresentationContext context)
        {
            CreatePopupPreConfigurationContent(context);
        }

        protected virtual void CreateFirstLineContent(ICommandPresentationContext context)
        {
            context.Add(SetUserAliasCommand.Create(), ErrorTextBoxFactory.ForConfigurationPane);
        }

        public abstract void CreatePopupPostConfigurationContent(ICommandPresentationContext context);
        public abstract void CreatePopupLiveValueContent(ICommandPresentationContext context);

        public virtual void CreatePopupPreConfigurationContent(ICommandPresentationContext context)
        {
            CreateFirstLineContent(context);
        }

        protected INumericValueFormatter CreateValueFormatter()
        {
            // The formatter follows LiveValueUnits, the same units that batch edit compares.
            return LiveValueUnits.CreateValueFormatter();
        }

        public override void ComponentAdded(NationalInstruments.SourceModel.Element owner, NationalInstruments.SourceModel.Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // Only configuration model components get a view model; other components are left to
            // base handling.
            var configurationModel = newComponent as ConfigurationModel;
            if (configurationModel == null)
                return;

            AddComponentViewModel(configurationModel);
        }

        private void AddComponentViewModel(ConfigurationModel model)
        {
            // The observer is attached even when no key matches, and ComponentRemoved detaches it
            // the same way.
            model.AddObserverRecursive(this);
            // Takes the first matching key in dictionary enumeration order, so a component
            // matching several keys fills only that one slot.
            var modelType = ViewModelByType.Keys.FirstOrDefault(t => t.IsInstanceOfType(model));
            if (modelType == null)
                return;

            var viewModel = model.CreateViewModel();
            // Initialized before it is stored and before the popup refresh, so content built from
            // it sees an initialized view model.
            viewModel.Initialize();
            ViewModelByType[modelType] = viewModel;

            RequestPopupRefresh();
            SubscribeToDetailsChangedNotifications(viewModel);
            RefreshDetails();
            CalibrationDetailsViewModel?.Update();
        }

        public event EventHandler DetailsChanged;

        protected virtual void RefreshDetails()
        {
            // Raised for component additions and removals, for property changes that affect
            // details, and for nested DetailsChanged events.
            DetailsChanged?.Invoke(this, EventArgs.Empty);
        }

        protected IReadOnlyCollection<string> PropertiesAffectingDetails
        {
            get { return base.Model.GetPropertiesAffectingDetails(); }
        }

        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only property names listed by the model refresh the details; other changes end after
            // base handling.
            if (PropertiesAffectingDetails.Contains(propertyName))
            {
                RefreshDetails();
            }
        }

        public override void ComponentRemoved(NationalInstruments.SourceModel.Element owner, NationalInstruments.SourceModel.Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            var configurationModel = oldComponent as ConfigurationModel;
            if (configurationModel == null)
                return;

            configurationModel.RemoveObserverRecursive(this);
            var modelType = ViewModelByType.Keys.FirstOrDefault(t => t.IsInstanceOfType(configurationModel));
            if (modelType == null)
                return;

            // Unsubscribing and CleanUp act on the created view model before the slot reverts to
            // its placeholder, so the placeholder itself is never cleaned up.
            UnsubscribeFromDetailsChangedNotifications(ViewModelByType[modelType]);
            ViewModelByType[modelType].CleanUp();
            ViewModelByType[modelType] = NullViewModelByType[modelType];

            RequestPopupRefresh();
            RefreshDetails();
            CalibrationDetailsViewModel?.Update();
        }

        private void SubscribeToDetailsChangedNotifications(ConfigurationViewModel viewModel)
        {
            // A weak subscription, so the nested view model's event does not keep this view model
            // alive. Only view models that implement INotifyDetailsChanged are wired.
            if (viewModel is INotifyDetailsChanged notifyViewModel)
                WeakEventManager<INotifyDetailsChanged, EventArgs>.AddHandler(notifyViewModel, nameof(DetailsChanged), OnDetailsChanged);
        }

        private void UnsubscribeFromDetailsChangedNotifications(ConfigurationViewModel viewModel)
        {
            if (viewModel is INotifyDetailsChanged notifyViewModel)
                WeakEventManager<INotifyDetailsChanged, EventArgs>.RemoveHandler(notifyViewModel, nameof(DetailsChanged), OnDetailsChanged);
        }

        /// <summary>
        /// Forwards a nested view model's details change as this view model's own DetailsChanged.
        /// </summary>
        private void OnDetailsChanged(object sender, EventArgs e)
        {
            RefreshDetails();
        }
    }
}
