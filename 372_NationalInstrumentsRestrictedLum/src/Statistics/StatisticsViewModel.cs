/*
 * Presents a statistics model as a list of channel view models, one per producer, and keeps a
 * producer-to-view map so statistics errors and removals reach the right row. The constructor
 * builds rows for the existing producers, registers the view model as a channel provider, and may
 * open a configuration popup. Later producer adds and removes keep the map and Channels in step,
 * and ModelRemoved undoes the registration. Popups open only while _showingPopups is set through
 * ShowPopupsIf, only once per producer, and never when suppression for tests is on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.IOTable;
using NationalInstruments.Shell;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    /// <summary>
    /// Represents a view model that interfaces with the StatisticsModel class.
    /// </summary>
    public class StatisticsViewModel : BaseProcessingElementViewModel
    {
        /// <summary>
        /// Outside test code this is always false, so the setter only has an effect inside tests.
        /// </summary>
        internal static bool ShouldSuppressAutomaticPopupsForTests
        {
            get => GlobalTestingState.IsInTestCode && _shouldSuppressAutomaticPopupsForTests;
            set => _shouldSuppressAutomaticPopupsForTests = value;
        }

        /// <summary>
        /// Statistics-category error messages are routed by their ReportingElement through this
        /// map, so every such message must report on a producer that has a row.
        /// </summary>
        private readonly Dictionary<object, StatisticsChannelViewModel> _producerToViewMap = new Dictionary<object, StatisticsChannelViewModel>();
        private readonly StatisticsModel _model;
        /// <summary>
        /// Starts as true under test code, so tests suppress popups unless they opt in.
        /// </summary>
        private static bool _shouldSuppressAutomaticPopupsForTests = GlobalTestingState.IsInTestCode;

        /// <summary>
        /// Provides a controlling factory method for instantiating <see cref="StatisticsViewModel"/>
        /// </summary>
        public static StatisticsViewModel Create(StatisticsModel model)
        {
            var viewModel = new StatisticsViewModel(model);
            viewModel.Initialize();
            return viewModel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatisticsViewModel"/> class.
        /// </summary>
        /// <param name="model">The <see cref="StatisticsModel"/> to use for this view model.</param>
        protected StatisticsViewModel(StatisticsModel model) : base(model)
        {
            _model = model;

            // _showingPopups is still false here, so the launch inside AddChannelViewModel does
            // nothing; the popup decision is made below.
            foreach (ProducerSubsystemChannel producer in model.Producers)
            {
                AddChannelViewModel(producer);
            }

            _model.Host.GetSharedExportedValue<ProcessingElementChannelProvider>().AddChannelProvider(this);

            // A popup is wanted only when the model has exactly one producer and that producer is
            // not configured yet.
            ProducerSubsystemChannel? onlyProducer = null;
            if (model.Producers.Count == 1)
            {
                onlyProducer = model.Producers[0];
            }

            // The popup flag stays set until the end of the constructor, when the disposable
            // resets it.
            using var showPopupsForModelAdd = ShowPopupsIf(onlyProducer != null && !onlyProducer.Configured);
            // Channels[0] is read only when the model has exactly one producer.
            LaunchOpenPopupActivityForChannel(onlyProducer, onlyProducer != null ? Channels[0] : null!);
        }

        /// <inheritdoc />
        public override string ChannelProviderName => typeof(StatisticsViewModel).ToString();

        /// <inheritdoc />
        public override IReadOnlyList<IConfigurationDialogTabDefinition> GetTabDefinitionsForSettingsConfigurationDialog(DocumentEditSite editSite, IConfigurationDialogTarget dialogTarget, RelayCommand closeCommand)
        {
            return new List<IConfigurationDialogTabDefinition>
            {
                BasicConfigurationTabDefinition.Instance,
                AlarmConfigurationTabDefinition.Instance,
            };
        }

        /// <inheritdoc />
        protected override void ErrorAdded(IMessage message)
        {
            // After ModelRemoved the rows are gone, so later error notifications are dropped
            // instead of updating torn-down rows.
            if (_isViewModelAlreadyRemoved)
            {
                return;
            }

            base.ErrorAdded(message);
            if (message.Category == "StatisticsMessageCategory")
            {
                _producerToViewMap[message.ReportingElement].AddError(message);
            }
        }

        /// <inheritdoc />
        protected override void ErrorRemoved(IMessage message)
        {
            if (_isViewModelAlreadyRemoved)
            {
                return;
            }

            base.ErrorRemoved(message);
            if (message.Category == "StatisticsMessageCategory")
            {
                _producerToViewMap[message.ReportingElement].RemoveError(message);
            }
        }

        /// <summary>
        /// Invoked when the model's producers change.
        /// </summary>
        /// <param name="args">Arguments</param>
        protected override void ProducersCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            base.ProducersCollectionChanged(args);

            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                // Only a single-item add opens a popup. Adding two or more producers in one change
                // shows none.
                using var showPopupsForModelAdd = ShowPopupsIf(args.NewItems.Count == 1);
                foreach (ProducerSubsystemChannel producer in args.NewItems)
                {
                    AddChannelViewModel(producer);
                }
            }
            else if (args.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (ProducerSubsystemChannel producer in args.OldItems)
                {
                    // Each removed producer must have a row in the map, or the indexer lookup
                    // fails.
                    RemoveChannelViewModel(_producerToViewMap[producer]);
                }
            }
        }

        /// <summary>
        /// The map entry is written before the launch call, so a popup opened later finds a row
        /// that is already registered.
        /// </summary>
        private void AddChannelViewModel(ProducerSubsystemChannel o)
        {
            var viewModel = StatisticsModelType.CreateChannelSpecificViewModel((IStatisticsChannelDescription)o);
            AddDetailedConfigurationAttribute(viewModel, CalculatedChannelFeatureToggles.IsStatisticsChannelsBatchChannelConfigurationEnabled);
            _producerToViewMap[o] = viewModel;
            Channels.Add(viewModel);
            LaunchOpenPopupActivityForChannel(o, viewModel);
        }

        /// <summary>
        /// Opens the popup that configures the channel.
        /// </summary>
        /// <param name="channelModel">The channel model. This model may be null, if there is no need for a popup.</param>
        /// <param name="channel">The channel. This channel may be null, if there is no need for a popup.</param>
        private void LaunchOpenPopupActivityForChannel(ProducerSubsystemChannel? channelModel, IIOChannel channel)
        {
            // A null channelModel is passed only when _showingPopups is false, so the
            // short-circuit stops before producerChannel is dereferenced.
            var producerChannel = (StatisticsProducerModel)channelModel;
            if (_showingPopups && 
                !ShouldSuppressAutomaticPopupsForTests &&
                producerChannel.ShouldShowPopup)
            {
                // The flag is cleared before scheduling, so each producer asks for its popup at
                // most once, even if this method runs again.
                producerChannel.ShouldShowPopup = false;
                // The popup runs later as a UI activity. It first closes any dialog still open and
                // then opens the dialog for this channel row.
                _model.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("Open popup on channel add", () =>
                {
                    LastOpenedDialog?.Close();
                    OnPopupRequestedForChannelRow(channel);
                }).IgnoreAwait("LaunchOpenPopupActivityForChannel");
            }
        }

        private bool _showingPopups;

        /// <summary>
        /// Each call overwrites the flag, so scopes are not meant to nest; disposing the result
        /// sets it back to false.
        /// </summary>
        private IDisposable ShowPopupsIf(bool condition)
        {
            _showingPopups = condition;
            return new DisposeAction(condition, () => _showingPopups = false);
        }

        private void RemoveChannelViewModel(StatisticsChannelViewModel viewModel)
        {
            // Both the map and Channels are updated, so later lookups by producer and the
            // displayed rows stay consistent.
            ProducerSubsystemChannel producer = (ProducerSubsystemChannel)viewModel.Model;
            _producerToViewMap.Remove(producer);
            Channels.Remove(viewModel);
        }

        private bool _isViewModelAlreadyRemoved;

        /// <inheritdoc/>
        public override void ModelRemoved()
        {
            base.ModelRemoved();
            // This pairs with the AddChannelProvider call in the constructor.
            _model.Host.GetSharedExportedValue<ProcessingElementChannelProvider>().RemoveChannelProvider(this);
            Channels.Clear();
            _model.RemoveObserver(this);
            // This flag is set last, after the base teardown and the observer removal, and makes
            // the error handlers above return early.
            _isViewModelAlreadyRemoved = true;
        }

        /// <inheritdoc/>
        protected override bool CanDeleteModel => true;

        /// <inheritdoc/>
        protected override void OnChannelDeleted(object sender, EventArgs e)
        {
            base.OnChannelDeleted(sender, e);
            var channelViewModel = (StatisticsChannelViewModel)sender;
            // The null-conditional Commit covers the case where no new transaction object is
            // returned.
            using (var transaction = _model.TransactionManager.BeginTransactionIfNecessary("remove associated producer model", TransactionPurpose.ModelChange))
            {
                // The producer is removed by its full name, and the resulting Remove change then
                // takes its row out through ProducersCollectionChanged.
                _model.RemoveChannel(((IStatisticsChannelDescription)channelViewModel.Model).FullName);
                transaction?.Commit();
            }
        }
    }
}
