/*
 * Builds and maintains the view-model side of one DAQmx channel subsystem: one
 * ChannelAdapterViewModel per channel adapter, the sample-rate commands in the IO table group
 * header, and the text shown beside the rate. Model notifications about added or removed adapters
 * are queued in two sets and applied together when the transaction manager reports that an atomic
 * action has completed. Each applied batch is also passed to the channel provider strategy.
 * Changes to the rate properties rebuild the actual-rate text at once. Errors reported on the
 * subsystem model make every channel refresh its error status.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.CBSCommon;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Hmi.Core.Services;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Tables.Model;
using ConfigurationViewModel = NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.ConfigurationViewModel;
using IMessage = NationalInstruments.SourceModel.IMessage;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class ChannelSubsystemViewModel : ConfigurationViewModel, IModelObserver
    {
        /// <summary>
        /// Set when a channel adapter is added or removed, so the table refresh in
        /// AtomicActionComplete runs; the flag is cleared before the refresh, so one request gives at
        /// most one refresh.
        /// </summary>
        private bool _refreshTable;
        internal const double SampleRateComboBoxWidth = 191;
        /// <summary>
        /// Queues of adapters waiting to be applied; being sets, an adapter reported twice in one
        /// atomic action is applied once.
        /// </summary>
        private readonly HashSet<ChannelAdapter> _channelsToAdd = new HashSet<ChannelAdapter>();
        private readonly HashSet<ChannelAdapter> _channelsToRemove = new HashSet<ChannelAdapter>();
        /// <summary>
        /// Holds at most one view model per adapter; RemoveChannelViewModels depends on that
        /// through SingleOrDefault, which throws if two match.
        /// </summary>
        private readonly IList<ChannelAdapterViewModel> _channelViewModels = new List<ChannelAdapterViewModel>();
        private readonly IChannelProviderStrategy _strategy;
        public string ActualSampleRateDisplay { get; private set; } = string.Empty;

        /// <summary>
        /// The order matters: the existing adapters are seeded into the add queue and flushed
        /// before the first rate text is computed. The handler is attached last, through a weak
        /// event manager so the transaction manager does not keep this view model alive.
        /// </summary>
        protected ChannelSubsystemViewModel(ChannelSubsystemModel model, IChannelProviderStrategy strategy)
            : base(model)
        {
            _strategy = strategy;
            Model.AddObserver(this);
            _channelsToAdd.AddRange(model.ChannelAdapters);
            ConfigureChannelViewModels();
            RefreshSampleRateIfNecessary();
            WeakEventManager<ITransactionManager, AtomicActionCompleteEventArgs>
                .AddHandler(Model.TransactionManager, nameof(Model.TransactionManager.AtomicActionComplete),
                    AtomicActionComplete);
        }

        public new ChannelSubsystemModel Model => (ChannelSubsystemModel)base.Model;

        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        internal IEnumerable<ChannelAdapterViewModel> AllChannels => _channelViewModels;

        internal IEnumerable<ChannelAdapterViewModel> InputChannels =>
            _channelViewModels.Where(c => c.Model is InputChannelAdapter);

        internal IEnumerable<ChannelAdapterViewModel> OutputChannels =>
            _channelViewModels.Where(c => c.Model is OutputChannelAdapter);

        public bool IsDownsampling { get; private set; }

        protected virtual bool ShouldDisplaySubsystemMenu => false;

        /// <summary>
        /// Adds nothing when the module is unavailable; otherwise builds a group keyed by the
        /// subsystem path holding the rate controls and a header dropdown.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            if (!Model.ModuleModel.Available)
                return;

            using (context.AddGroupContentBuilder(Model.Path))
            {
                AddSampleRateCommands(context);

                // Subclasses that show a subsystem menu get the dark dropdown button; the rest get
                // a placeholder of the same layout.
                var layoutFactory = ShouldDisplaySubsystemMenu
                    ? GroupStyleHelpers.IOTableHeaderDarkIconDropdownButtonVisualFactory
                    : GroupStyleHelpers.IOTableHeaderIconDropdownButtonPlaceholderVisualFactory;

                using (context.AddGroup(new GroupHeaderMenuCommand(), layoutFactory))
                {
                    CreateChannelSubsystemMenuContent(context);
                }
            }
        }

        /// <summary>
        /// Rate controls appear only when a timing owner exists and the timing for the current
        /// level is sample based, the same test RefreshSampleRateIfNecessary applies.
        /// </summary>
        public virtual void AddSampleRateCommands(ICommandPresentationContext context)
        {
            if (Model.TimingOwner == null)
                return;

            var timing = Model.TimingOwner.GetTimingForLevel(Model.SampleRateLevel);

            if (timing is BaseSampleTimingModel)
            {
                context.Add(new ActualSampleRateCommand(this), new StaticTextFactory
                {
                    Margin = new SMThickness(0, 0, 10, 0)
                });

                var sampleRateComboBoxVisualFactory = GroupStyleHelpers.ErrorStyledComboBoxVisualFactory;
                sampleRateComboBoxVisualFactory.Width = SampleRateComboBoxWidth;
                context.Add(new SetSampleRateLevelCommand(Model), sampleRateComboBoxVisualFactory);
            }
        }

        public virtual void CreateModuleMenuContent(ICommandPresentationContext context)
        {
        }

        public virtual void CreateChannelSubsystemMenuContent(ICommandPresentationContext context)
        {
        }

        /// <summary>
        /// Takes a snapshot and clears both queues before acting, so anything queued during the
        /// strategy calls waits for the next flush. Removals run before additions: an adapter
        /// removed and re-added in one action loses its old view model and gets a new one.
        /// </summary>
        private void ConfigureChannelViewModels()
        {
            var channelsToAdd = new List<ChannelAdapter>(_channelsToAdd);
            var channelsToRemove = new List<ChannelAdapter>(_channelsToRemove);

            _channelsToAdd.Clear();
            _channelsToRemove.Clear();

            RemoveChannelViewModels(channelsToRemove);
            AddChannelViewModels(channelsToAdd);
        }

        /// <summary>
        /// Adapters that are null or have no transaction manager or host are skipped and are not
        /// queued again. The strategy receives one batch, which can be empty.
        /// </summary>
        public void AddChannelViewModels(IList<ChannelAdapter> channelsToAdd)
        {
            var channelViewModels = new List<ConfigurableChannelViewModel>();

            foreach (var channel in channelsToAdd)
            {
                if (channel == null || channel.TransactionManager == null || channel.Host == null)
                {
                    continue;
                }

                var channelAdapterViewModel = new ChannelAdapterViewModel(channel, _strategy);
                _channelViewModels.Add(channelAdapterViewModel);
                channelViewModels.Add(channelAdapterViewModel.ChannelViewModel);
            }

            _strategy.AddChannels(channelViewModels);
        }

        /// <summary>
        /// Adapters with no matching view model are ignored; the strategy is still called, possibly
        /// with an empty list.
        /// </summary>
        private void RemoveChannelViewModels(IList<ChannelAdapter> channelsToRemove)
        {
            var configurableChannelViewModels = new List<ConfigurableChannelViewModel>();

            foreach (var model in channelsToRemove)
            {
                var channelViewModel = _channelViewModels.SingleOrDefault(m => m.Model.Equals(model));
                if (channelViewModel != null)
                {
                    configurableChannelViewModels.Add(channelViewModel.ChannelViewModel);
                    _channelViewModels.Remove(channelViewModel);
                }
            }

            _strategy.RemoveChannels(configurableChannelViewModels);
        }

        /// <summary>
        /// Only the actual rate, display units and rate level matter here. The memory toast task is
        /// started without being awaited, and the requery call lets command states such as the rate
        /// combo box update.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName != nameof(ChannelSubsystemModel.ActualSampleRate)
                && propertyName != nameof(ChannelSubsystemModel.SampleRateDisplayUnits)
                && propertyName != nameof(ChannelSubsystemModel.SampleRateLevel))
            {
                return;
            }

            RefreshSampleRateIfNecessary();
            AsyncHelpers.IgnoreAwait(ShowMemoryToastIfNecessaryAsync());
            CommandExtensions.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Only records the adapter and the refresh request; the view model is built when the
        /// atomic action completes, not inside the transaction.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
            TransactionItem transactionItem)
        {
            if (newComponent is ChannelAdapter channelToAdd)
            {
                _channelsToAdd.Add(channelToAdd);
                _refreshTable = true;
            }
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent is ChannelAdapter channelToRemove)
            {
                _channelsToRemove.Add(channelToRemove);
                _refreshTable = true;
            }
        }

        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        /// <summary>
        /// The queues are flushed after every atomic action, but the IO table is refreshed only
        /// when an adapter was added or removed. A missing or disposed host, shared provider or
        /// presentation context skips the refresh without error.
        /// </summary>
        private void AtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            ConfigureChannelViewModels();

            if (!_refreshTable)
                return;

            _refreshTable = false;

            var host = Model.Host;
            if (host is not null && !(host.IsDisposed))
            {
                host.GetSharedExportedValue<ProcessingElementChannelProvider>()?
                    .ChannelPresentationContext?.RefreshIOTable();
            }
        }

        /// <summary>
        /// Does nothing unless the current level has sample-based timing. With data-rate resampling
        /// enabled and every configured adapter an input, it also returns early, so
        /// ActualSampleRateDisplay and IsDownsampling keep their previous values.
        /// </summary>
        private void RefreshSampleRateIfNecessary()
        {
            var timingOwner = Model.TimingOwner;
            var timing = timingOwner?.GetTimingForLevel(Model.SampleRateLevel);

            if (timing is not BaseSampleTimingModel)
                return;

            if (Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled &&
                Model.ChannelAdapters.Where(c => c.Configured).All(c => c is InputChannelAdapter))
            {
                return;
            }

            var actualRate = Model.ActualSampleRate;
            var displayUnit = Model.SampleRateDisplayUnits;
            var desiredRate = timingOwner!.GetDesiredSampleRateForLevel(Model.SampleRateLevel);
            // Relative gap of at least 1 %: with a desired rate of 1000, a streamed rate of 995
            // gives 0.005 and no symbol, while 980 gives 0.02 and the actual rate is shown.
            var streamedRateDiffersFromDesiredRate = Math.Abs(actualRate.StreamedRate - desiredRate) / desiredRate >= 0.01;
            var showInequalitySymbol = !actualRate.IsInvalid && streamedRateDiffersFromDesiredRate;
            // An invalid actual rate counts neither as downsampling nor as differing, so it ends
            // in the empty-text branch.
            IsDownsampling = !actualRate.IsInvalid && actualRate.AcquiredRate != actualRate.StreamedRate;

            // Case 1: Streamed rate differs from the acquired rate.
            if (IsDownsampling)
            {
                if (showInequalitySymbol)
                {
                    var streamedRateDisplay = string.Format(CultureInfo.InvariantCulture,
                        LocalizedStrings.DownsampledNotExact,
                        BaseSampleTimingModel.FormatRateForDisplay(actualRate.StreamedRate, displayUnit));
                    ActualSampleRateDisplay =
                        string.Format(CultureInfo.InvariantCulture, LocalizedStrings.ActualRate, streamedRateDisplay);
                }
                else
                {
                    // Downsampled to the desired rate within 1 %, so a fixed message replaces the
                    // number.
                    ActualSampleRateDisplay = LocalizedStrings.DownsampledExact;
                }
            }
            // Case 2: Streamed rate matches the acquired rate.
            else
            {
                if (showInequalitySymbol)
                {
                    ActualSampleRateDisplay = string.Format(CultureInfo.InvariantCulture,
                        LocalizedStrings.ActualRate,
                        BaseSampleTimingModel.FormatRateForDisplay(actualRate.StreamedRate, displayUnit));
                }
                else
                {
                    // Streamed rate equals the acquired rate and is within 1 % of the desired
                    // rate, so no text is shown.
                    ActualSampleRateDisplay = string.Empty;
                }
            }
        }

        /// <summary>
        /// The memory service is looked up on the model's host at run time; the service decides
        /// whether usage is high enough for a toast.
        /// </summary>
        private async Task ShowMemoryToastIfNecessaryAsync()
        {
            var memoryMonitorService = Model.Host.GetRunTimeService<IMemoryMonitorService>();
            await memoryMonitorService.ShowToastIfMemoryUsageHighAsync();
        }

        internal IList<IMessage> GetErrors()
        {
            return Model.GetMessages().Where(e => e.Severity == MessageSeverity.Error).ToList();
        }

        /// <summary>
        /// Another group's path yields an empty array, so only the group of this subsystem reports
        /// its errors.
        /// </summary>
        public IList<IMessage> GetErrorsForGroup(GroupPathData groupPath)
        {
            return Model.Path != groupPath ? Array.Empty<IMessage>() : GetErrors();
        }

        /// <summary>
        /// Messages from other elements are ignored; this subsystem's errors make every channel
        /// re-evaluate its error state.
        /// </summary>
        public void ErrorAdded(IMessage message)
        {
            if (message.ReportingElement != Model)
                return;

            AllChannels.ForEach(c => c.ChannelViewModel.RefreshErrorStatus());
        }

        public void ErrorRemoved(IMessage message)
        {
            if (message.ReportingElement != Model)
                return;

            AllChannels.ForEach(c => c.ChannelViewModel.RefreshErrorStatus());
        }

        /// <summary>
        /// Only the observer registration is removed here; the weak handler does not keep this
        /// object alive.
        /// </summary>
        public override void CleanUp()
        {
            Model.RemoveObserver(this);
            base.CleanUp();
        }
    }
}
