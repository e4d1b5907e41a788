/*
 * Keeps DAQmx task controllers and their processing elements in step with the hardware and channel
 * model. Model notifications, service calls and removed channel controllers add entries to pending
 * sets and request a reconfigure. A reconfigure is deferred while a test session runs or before
 * ConfigureAsync has run. Each pass waits for initial synchronization, then takes a snapshot of
 * the pending sets and clears them under the model read lock. It checks modules for configuration
 * errors, removes and creates channel controllers, sends the affected task controllers to the
 * engine in batches, and then runs calibration and TEDS scans. Processing element errors are
 * queued on the work queue and wait for the current batch of new task controllers before they are
 * routed through an ordered chain of error handlers.
 */
using System;
using System.Collections.Concurrent;
using CodedException = NationalInstruments.CBSCommon.CodedException;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Hmi.Core.Services;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Services;
using NationalInstruments.Lumberjack.Core.Sync;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.ErrorHandling;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;
using Node = NationalInstruments.PefSupervisor.Node;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class DAQmxProcessingElementController : SourceModelProcessingElementController, IDAQmxProcessingElementController
    {
        /// <summary>
        /// Guards _initialized and _initialReconfigurePending together, so ConfigureAsync and
        /// ReconfigureAsync cannot both miss the first deferred reconfigure.
        /// </summary>
        private readonly PrivateMemberLock _initializationStateLock = new PrivateMemberLock("InitializationState");
        private bool _initialized;
        private bool _initialReconfigurePending;
        /// <summary>
        /// Set by RequestReconfigure while a test session runs. OnConfigurationEditableAsync clears
        /// it after it enqueues the postponed reconfigure.
        /// </summary>
        private bool _reconfigureNeededAfterLogging;
        private ISyncMonitorService _syncMonitorService;
        private readonly object _taskControllersLock = new object();

        public DAQmxProcessingElementController(DAQmxProcessingElementModel model) :
            base(model)
        {
            // Completed at construction so that OnPeErrorAsync, which awaits this source, does not
            // block before any batch of new task controllers exists.
            _currentTaskCompletionSource.TrySetResult(true);
            // Sets the base class collating delay that RequestReconfigure relies on to gather
            // close-together requests.
            CollatingReconfiguresDelay = 50;
        }

        protected DAQmxProcessingElementModel Model => base.Subsystem as DAQmxProcessingElementModel;
        public IEnumerable<ITaskController> TaskControllers
        {
            get
            {
                // Copies the list under the lock so callers can enumerate it while
                // AddTaskController and RemoveTaskController change the list on other threads.
                lock (_taskControllersLock)
                {
                    return _taskControllers.ToList();
                }
            }
        }
        /// <summary>
        /// The union of the active channels of every registered task controller. The HashSet drops
        /// a channel that more than one task controller reports.
        /// </summary>
        private ISet<IChannelModel> ActiveChannels
        {
            get
            {
                var activeChannels = new HashSet<IChannelModel>();
                lock (_taskControllersLock)
                {
                    foreach (ITaskController taskController in _taskControllers)
                    {
                        foreach (IChannelModel channel in taskController.ActiveChannels)
                        {
                            activeChannels.Add(channel);
                        }
                    }
                }
                return activeChannels;
            }
        }
        /// <summary>
        /// Only AddTaskController and RemoveTaskController change this list, both under
        /// _taskControllersLock. Readers use the TaskControllers copy.
        /// </summary>
        private IList<ITaskController> _taskControllers = new List<ITaskController>();
        /// <summary>
        /// Engine aliases of processing elements taken down by RemoveEmptyTaskControllersAsync.
        /// OnPeErrorAsync drops late errors from these aliases when no task controller owns them.
        /// </summary>
        private HashSet<string> RemovedProcessingElements { get; } = new HashSet<string>();
        public const string OutputStreamIdentifier = "Output";
        public const string InputStreamIdentifier = "Input";
        internal const string DefaultErrorCategory = "DAQmxFlexLoggerError";
        internal const string TaskControllerErrorCategoryFormatString = "DAQmxFlexLoggerError/{0}";
        /// <summary>
        /// Pending work filled by notifications. ConfigureProcessingElementsAsync copies and clears
        /// these sets at the start of each pass, so changes that arrive during a pass wait for the
        /// next one.
        /// </summary>
        private readonly HashSet<IChannelModel> _channelsToAdd = new HashSet<IChannelModel>();
        private readonly HashSet<IChannelModel> _channelsToModify = new HashSet<IChannelModel>();
        private readonly HashSet<IChannelModel> _channelsToRemove = new HashSet<IChannelModel>();
        private readonly HashSet<ICalibrationRequester> _channelsToCalibrate = new HashSet<ICalibrationRequester>();
        private readonly HashSet<ITedsScanRequester> _tedsScanRequesters = new HashSet<ITedsScanRequester>();
        private readonly HashSet<IProcessingElementCommonController> _controllersToRemove = new HashSet<IProcessingElementCommonController>();
        /// <summary>
        /// Replaced by AddNewTaskControllersAsync for each batch of new task controllers and
        /// completed when that batch ends. WaitForCurrentBatchToFinishAsync hands out its task.
        /// </summary>
        private TaskCompletionSource<bool> _currentTaskCompletionSource = new TaskCompletionSource<bool>();
        /// <summary>
        /// Kept across passes. CheckForConfigurationErrors adds channels whose module reports an
        /// error and takes them out again once they can be re-added.
        /// </summary>
        private readonly HashSet<IChannelModel> _channelsWithConfigurationErrors = new HashSet<IChannelModel>();
        /// <summary>
        /// The order matters: ReportMessage stops at the first handler whose TryHandleError returns
        /// true, so a handler placed earlier wins over the ones after it.
        /// </summary>
        private IReadOnlyList<ErrorHandler> ErrorRules { get; } = new List<ErrorHandler>
        {
            new SuppressedErrorHandler(),
            new CoercionErrorHandler(),
            new RuntimeErrorHandler(),
            new ResourceReservation9375Handler(),
            new SyncErrorHandler(),
            new BufferAllocationErrorHandler(),
            new DefaultErrorHandler()
        };

        public override void Initialize()
        {
            // Observes the model, every timing model, each chassis proxy subtree and the active
            // chassis owner subtree, so that their property and component changes reach
            // ModelPropertyChanged, ComponentAdded and ComponentRemoved.
            Model.AddObserver(this);
            Model.TopLevelTimingOwner.TimingModels.ForEach(timingModel => timingModel.AddObserver(this));

            foreach (DAQmxChassisModelProxy chassisProxy in Model.ChassisModelProxyCollection)
            {
                chassisProxy.AddObserverRecursive(this);
            }

            Model.Host.GetActiveChassisModelOwner().AddObserverRecursive(this);
            // Seeds the add set with every existing input producer and channel consumer, so the
            // first reconfigure pass creates controllers for channels that already exist.
            _channelsToAdd.AddRange(Model.Producers.OfType<InputChannelModel>());
            _channelsToAdd.AddRange(Model.Consumers.OfType<IChannelModel>());
            // Later calls need this service: RequestReconfigure and
            // ConfigureProcessingElementsAsync use it, so it must be set before either runs.
            _syncMonitorService = Host.ActiveRunTimeServiceProvider().GetService<ISyncMonitorService>();
        }

        /// <summary>
        /// Returns the link info of the first task controller that holds a controller under the
        /// channel's full name, or null when none does.
        /// </summary>
        public override ILinkNodeInfo GetLinkNodeInfo(ISubsystemChannel info)
        {
            string fullName = info.FullName;

            foreach (ITaskController taskController in TaskControllers)
            {
                if (taskController.TryGetController(fullName, out var controller))
                {
                    return controller.LinkNodeInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// A curator element reports its own pending channels. Otherwise the TSN check and the
        /// multi-chassis PXI check run in that order, and the || skips the second when the first
        /// matches. Any other element or property adds nothing.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            var reconfigureContext = new ReconfigureCuratorContext();
            if (modelElement is IReconfigureCurator curator)
            {
                curator.GetPendingChannelsForPropertyChanged(propertyName, reconfigureContext);
                UpdatePendingChannels(reconfigureContext);
            }
            else if (TryGetPendingChannelsForTSNPropertyChanged(modelElement, propertyName, reconfigureContext) ||
                     TryGetPendingChannelsForMultiChassisPxiPropertyChanged(modelElement, propertyName, reconfigureContext))
            {
                UpdatePendingChannels(reconfigureContext);
            }
        }

        /// <summary>
        /// Enqueues the reconfigure directly rather than through RequestReconfigure. That skips the
        /// test-session deferral and the sync monitor notification, so a reconfigure always runs.
        /// </summary>
        public void ForceReconfigure(IEnumerable<IChannelModel> channelsToReconfigure)
        {
            _channelsToModify.AddRange(channelsToReconfigure);
            //Always reconfigure
            this.EnqueueReconfigureAsync().IgnoreAwait();
        }

        /// <summary>
        /// Reacts only to a change of DirectDaisyChainedPxiChassisNames on a ChassisModel. It marks
        /// for modification every configured input adapter on configured modules across the whole
        /// daisy chain.
        /// </summary>
        private bool TryGetPendingChannelsForMultiChassisPxiPropertyChanged(Element modelElement,
            string propertyName, IReconfigureCuratorContext reconfigureContext)
        {
            if (!(modelElement is ChassisModel chassis) || propertyName != nameof(ChassisModel.DirectDaisyChainedPxiChassisNames))
            {
                return false;
            }

            // An empty chain means the chassis stands alone, so only its own modules are checked.
            // For example, chassis A chained to B and C checks all three, while an unchained A
            // checks only A.
            IReadOnlyCollection<ChassisModel> chassisToCheck = chassis.AllDaisyChainedPxiChassisModels.Any()
                ? chassis.AllDaisyChainedPxiChassisModels
                : new[] { chassis };

            List<InputChannelAdapter> configuredAdapters = chassisToCheck.SelectMany(c => c.Modules)
                                                                         .OfType<DAQmxModuleModel>()
                                                                         .Where(c => c.Configured)
                                                                         .SelectMany(m => m.InputChannelAdapters)
                                                                         .Where(c => c.Configured)
                                                                         .ToList();

            // When no configured adapter is found, the method returns false, so the caller
            // requests no reconfigure.
            if (!configuredAdapters.Any())
            {
                return false;
            }

            IEnumerable<InputChannelModel> affectedChannels = configuredAdapters.Select(c => c.InputChannelModel);
            reconfigureContext.AddPendingChannelToModifyRange(affectedChannels);
            return true;
        }

        /// <summary>
        /// Only IsInPrimarySyncGroup and SyncDomainIdentifier changes count. The affected channels
        /// are the configured input adapters of configured DAQmx modules in the chassis that owns
        /// the sync model.
        /// </summary>
        private bool TryGetPendingChannelsForTSNPropertyChanged(Element modelElement,
            string propertyName, IReconfigureCuratorContext reconfigureContext)
        {
            if (!(modelElement is TimeSensitiveNetworkBasedSynchronizationModel syncModel))
            {
                return false;
            }

            if (propertyName != nameof(TimeSensitiveNetworkBasedSynchronizationModel.IsInPrimarySyncGroup) &&
                propertyName != nameof(TimeSensitiveNetworkBasedSynchronizationModel.SyncDomainIdentifier))
            {
                return false;
            }

            var configuredAdapters = syncModel.GetFirstAncestorOfType<ChassisModel>().Modules
                                              .Where(m => m.Configured)
                                              .OfType<DAQmxModuleModel>()
                                              .SelectMany(m => m.InputChannelAdapters)
                                              .Where(c => c.Configured)
                                              .ToList();
            if (!configuredAdapters.Any())
            {
                return false;
            }

            IEnumerable<InputChannelModel> affectedChannels = configuredAdapters.Select(c => c.InputChannelModel);
            reconfigureContext.AddPendingChannelToModifyRange(affectedChannels);
            return true;
        }

        /// <summary>
        /// The curator is asked for pending channels before the new component is observed. Its own
        /// later notifications are then covered by AddObserverRecursive.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            var reconfigureContext = new ReconfigureCuratorContext();
            (newComponent as IReconfigureCurator)?.GetPendingChannelsForComponentAdded(owner, reconfigureContext);

            // A component without a transaction manager is expected only while its parent
            // transaction is rolled back. It is not observed, but any pending channels it reported
            // are still merged.
            if (newComponent.TransactionManager != null)
            {
                newComponent.AddObserverRecursive(this);
            }
            else
            {
                Debug.Assert(transactionItem.ParentTransaction.State == TransactionState.RolledBack);
            }
            UpdatePendingChannels(reconfigureContext);
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            var reconfigureContext = new ReconfigureCuratorContext();
            (oldComponent as IReconfigureCurator)?.GetPendingChannelsForComponentRemoved(owner, reconfigureContext);
            // Stops observing the removed subtree so that later changes in it no longer cause
            // reconfigures.
            oldComponent.RemoveObserverRecursive(this);
            UpdatePendingChannels(reconfigureContext);
        }

        /// <summary>
        /// Entry point for services outside the model notifications. It follows the same
        /// merge-and-request path as the observers.
        /// </summary>
        public void UpdatePendingChannelsFromService(ReconfigureCuratorContext context)
        {
            UpdatePendingChannels(context);
        }

        /// <summary>
        /// Merges each non-empty list of the context into the matching pending set.
        /// RequestReconfigure runs only if at least one list had entries, so an empty context
        /// causes no reconfigure.
        /// </summary>
        private void UpdatePendingChannels(ReconfigureCuratorContext context)
        {
            bool pendingChanges = false;

            if (context.ChannelsToModify.Any())
            {
                _channelsToModify.AddRange(context.ChannelsToModify);
                pendingChanges = true;
            }
            if (context.ChannelsToAdd.Any())
            {
                _channelsToAdd.AddRange(context.ChannelsToAdd);
                pendingChanges = true;
            }
            if (context.ChannelsToRemove.Any())
            {
                _channelsToRemove.AddRange(context.ChannelsToRemove);
                pendingChanges = true;
            }
            if (context.ChannelsToCalibrate.Any())
            {
                _channelsToCalibrate.AddRange(context.ChannelsToCalibrate);
                pendingChanges = true;
            }
            if (context.TedsScanRequesters.Any())
            {
                _tedsScanRequesters.AddRange(context.TedsScanRequesters);
                pendingChanges = true;
            }

            if (pendingChanges)
            {
                RequestReconfigure();
            }
        }

        /// <summary>
        /// Queues the removed producer controller so the next pass detaches it from whichever task
        /// controller holds it.
        /// </summary>
        protected override void OnProducerControllerRemoved(ProducerChannelController producerController)
        {
            base.OnProducerControllerRemoved(producerController);
            _controllersToRemove.Add(producerController);
            RequestReconfigure();
        }

        protected override void OnConsumerControllerRemoved(ConsumerChannelController consumerController)
        {
            base.OnConsumerControllerRemoved(consumerController);
            _controllersToRemove.Add(consumerController);
            RequestReconfigure();
        }

        /// <summary>
        /// While a test session runs, the request is only flagged. The pending sets keep their
        /// contents and are processed by the reconfigure that OnConfigurationEditableAsync
        /// enqueues.
        /// </summary>
        public override void RequestReconfigure()
        {
            if (Host.IsTestSessionRunning())
            {
                _reconfigureNeededAfterLogging = true;
                return;
            }

            // The sync monitor hears only about changes to channel membership. Modifications,
            // calibrations and TEDS requests do not notify it.
            if (_channelsToAdd.Any() || _channelsToRemove.Any())
            {
                _syncMonitorService.OnConfiguredChannelsChanged();
            }

            base.RequestReconfigure();
        }

        protected override Task ConfigureAsync()
        {
            // _initialized is set before RequestReconfigure, so the reconfigure it starts does not
            // defer itself again. The pending flag is cleared under the same lock.
            using (_initializationStateLock.Acquire())
            {
                _initialized = true;
                if (_initialReconfigurePending)
                {
                    RequestReconfigure();
                }
                _initialReconfigurePending = false;
            }

            return Task.CompletedTask;
        }

        protected override async Task ReconfigureAsync()
        {
            // If configuration has not run yet, the pass is skipped and remembered. ConfigureAsync
            // requests it once it marks the controller initialized.
            using (_initializationStateLock.Acquire())
            {
                if (!_initialized)
                {
                    //When a hardware dependency is exported it may not have been initialized yet.
                    _initialReconfigurePending = true;
                    return;
                }
            }

            await ConfigureProcessingElementsAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Runs one full reconfigure pass. Processing elements are touched only after the sync
        /// monitor reports that initial synchronization is complete.
        /// </summary>
        private async Task ConfigureProcessingElementsAsync()
        {
            LumberjackEventSource.Log.ControllerDiagnosticMessage("Start waiting for initial sync");

            await _syncMonitorService.InitialSynchronizationCompleteAsync().ConfigureAwait(false);

            LumberjackEventSource.Log.ControllerDiagnosticMessage("Finish waiting for initial sync");

            // This try catch block ensures that callbacks from the PEF Supervisor do not cause the application to crash
            try
            {
                using (var context = new MessageContext(Model))
                {
                    // Clears the earlier default-category messages first, so the messages left
                    // after this pass come from this pass alone.
                    context.ClearMessagesByCategory(Model, DefaultErrorCategory, nameof(ConfigureProcessingElementsAsync));
                }

                using (var context = new MessageContext(Model))
                {
                    ISet<IChannelModel> channelsToAdd;
                    ISet<IChannelModel> channelsToModify;
                    ISet<IChannelModel> channelsToRemove;
                    ISet<ICalibrationRequester> channelsToCalibrate;
                    ISet<ITedsScanRequester> tedsScanRequesters;
                    ISet<IProcessingElementCommonController> controllersToRemove;
                    ISet<ITaskController> newTaskControllers = new HashSet<ITaskController>();
                    ISet<ITaskController> taskControllersToConfigure;
                    ISet<ITaskController> taskControllersWithChannelsRemovedOrNotConfigured = new HashSet<ITaskController>();

                    // Under the model read lock the pending sets are copied and cleared, and the
                    // model cannot change while the work for this pass is decided.
                    using (Model.AcquireModelReadLock())
                    {
                        //Make sure the input and output channel sets are independent.
                        channelsToAdd = new SortedSet<IChannelModel>(_channelsToAdd, ChannelModelSourceComparer.Instance);
                        // A channel that is both added and modified is handled once, as an add.
                        // For example, pending add {A} and modify {A, B} give add {A} and modify
                        // {B}.
                        channelsToModify = new SortedSet<IChannelModel>(_channelsToModify.Except(_channelsToAdd), ChannelModelSourceComparer.Instance);
                        channelsToRemove = new HashSet<IChannelModel>(_channelsToRemove);
                        channelsToCalibrate = new HashSet<ICalibrationRequester>(_channelsToCalibrate);
                        tedsScanRequesters = new HashSet<ITedsScanRequester>(_tedsScanRequesters);
                        controllersToRemove = new HashSet<IProcessingElementCommonController>(_controllersToRemove);

                        // Clearing here means notifications that arrive during the awaits below
                        // fill fresh sets for the next pass instead of being lost or processed
                        // twice.
                        _channelsToAdd.Clear();
                        _channelsToModify.Clear();
                        _channelsToRemove.Clear();
                        _channelsToCalibrate.Clear();
                        _tedsScanRequesters.Clear();
                        _controllersToRemove.Clear();

                        // Validate before we do the heavy lifting
                        CheckForConfigurationErrors(channelsToAdd, channelsToModify, channelsToRemove, tedsScanRequesters,
                                                    context);
                        // RemoveControllers fills the set with task controllers that lost a
                        // controller. The copy taken next therefore holds only those, before new
                        // and modified task controllers are added to the original set.
                        RemoveControllers(channelsToRemove, controllersToRemove, taskControllersWithChannelsRemovedOrNotConfigured);
                        // Taskcontrollers without channels should be removed, they are configured alos
                        //remove empty controllers need to occur before the configure taskcontrollr
                        taskControllersToConfigure = new HashSet<ITaskController>(taskControllersWithChannelsRemovedOrNotConfigured);

                        // New task controllers created here are not yet registered. Adding them to
                        // the broader set lets the modified-channel step collect their
                        // configuration too.
                        CreateControllersForAddedChannels(channelsToAdd, newTaskControllers);
                        taskControllersWithChannelsRemovedOrNotConfigured.AddRange(newTaskControllers);
                        CollectConfigurationForModifiedChannels(channelsToModify, taskControllersWithChannelsRemovedOrNotConfigured, context);
                    }
                    #region Task Controller Configuration

                    // The copy of task controllers that lost channels goes to the
                    // taskControllersWithChannelsRemoved parameter. The broader set, with new and
                    // modified task controllers, goes to the taskControllersToConfigure parameter.
                    await ConfigureTaskControllersAsync(newTaskControllers, taskControllersToConfigure,
                        taskControllersWithChannelsRemovedOrNotConfigured,
                        context).ConfigureAwait(false);

                    // Calibration and TEDS scans run after configuration, against the task
                    // controllers registered by then, including those added in this pass.
                    await CalibrateChannelsAsync(channelsToCalibrate, context).ConfigureAwait(false);

                    await ScanForTedsAsync(tedsScanRequesters, context).ConfigureAwait(false);

                    #endregion
                }
            }
            catch (CodedException codedException)
            {
                // Only CodedException is caught. Its code and resolved message are reported on the
                // work queue under the default category, with no task controller. Other exception
                // types propagate to the caller.
                WorkQueue.EnqueueWorkItemAsync(async () =>
                {
                    using (var reconfigureResultContext = new MessageContext(Model))
                    {
                        ReportMessage(Model.Host, Model, null, DefaultErrorCategory, codedException.Code,
                                codedException.ResolvedErrorMessage, reconfigureResultContext, MessageSeverity.Error);
                    }
                }, "Report exception in ConfigureProcessingElementsAsync")
                .IgnoreAwait();
            }
        }

        /// <summary>
        /// Has two modes. During a TEDS scan, module errors are not re-checked, and channels that
        /// failed earlier are re-added when their Source matches a requester's physical channel
        /// name. Otherwise module errors decide which channels are added, modified or removed.
        /// </summary>
        private void CheckForConfigurationErrors(ISet<IChannelModel> channelsToAdd, ISet<IChannelModel> channelsToModify, ISet<IChannelModel> channelsToRemove, ISet<ITedsScanRequester> tedsScanRequesters, IMessageContext context)
        {
            if (Host.IsTedsScanInProgress())
            {
                var channelNamesToScanForTeds = tedsScanRequesters.Select(t => t.PhysicalChannelName).ToList();

                var configurationErrorChannelsToScanForTeds = _channelsWithConfigurationErrors
                    .Where(c => channelNamesToScanForTeds.Contains(c.Source));

                //Channels that failed during another configuration may have no errors now
                channelsToAdd.UnionWith(configurationErrorChannelsToScanForTeds);
            }
            else
            {
                // Every distinct module behind the active, added, modified, removed and
                // earlier-failed channels runs its check. Each check adds its failing channels to
                // this set.
                var channelsWithConfigurationErrors = new HashSet<IChannelModel>();

                //Take all the relevant modules from active channels, channels to remove, and channels to add
                ActiveChannels
                    .Union(channelsToAdd)
                    .Union(channelsToModify)
                    .Union(channelsToRemove)
                    .Union(_channelsWithConfigurationErrors)
                    .Select(c => c.ModuleModel)
                    .WhereNotNull()
                    .Distinct()
                    .ToList()
                    .ForEach(m => m.SetConfigurationErrorIfNeeded(context, channelsWithConfigurationErrors));

                // Failing channels are not added or modified and are torn down instead. For
                // example, if X is in the add set and its module now fails, X moves to the remove
                // set.
                channelsToAdd.ExceptWith(channelsWithConfigurationErrors);
                channelsToModify.ExceptWith(channelsWithConfigurationErrors);
                channelsToRemove.UnionWith(channelsWithConfigurationErrors);

                // Channels that failed before but are now available, configured, enabled and not
                // failing again are re-added. For example, Y failed last pass and passes now, so Y
                // joins the add set and leaves _channelsWithConfigurationErrors.
                var channelsToAddTempFix = _channelsWithConfigurationErrors
                    .Where(c => c.Available && c.Configured && !c.Disabled)
                    .Except(channelsWithConfigurationErrors)
                    .ToList();

                channelsToAdd.UnionWith(channelsToAddTempFix);

                _channelsWithConfigurationErrors.UnionWith(channelsWithConfigurationErrors);
                _channelsWithConfigurationErrors.ExceptWith(channelsToAddTempFix);
            }
        }

        /// <summary>
        /// Task controllers with no active channels are removed first. The removed-channel set is
        /// narrowed to members of taskControllersToConfigure that are still there. Under one batch
        /// update lock, the narrowed set is configured first, then new task controllers are added,
        /// then the rest of taskControllersToConfigure is configured.
        /// </summary>
        protected virtual async Task ConfigureTaskControllersAsync(ISet<ITaskController> taskControllersToAdd,
            ISet<ITaskController> taskControllersWithChannelsRemoved,
            ISet<ITaskController> taskControllersToConfigure,
            IMessageContext context)
        {
            await RemoveEmptyTaskControllersAsync(taskControllersToConfigure, context).ConfigureAwait(false);
            taskControllersWithChannelsRemoved.IntersectWith(taskControllersToConfigure); //Only configure existing task controlers
            using (Host.ActivePefSystemManager().AcquireBatchUpdateLock())
            {
                await ConfigureTaskControllersInBatchesAsync(taskControllersWithChannelsRemoved, context).ConfigureAwait(false);
                await AddNewTaskControllersAsync(taskControllersToAdd, context).ConfigureAwait(false);
                // Takes out the two groups already sent, so each task controller goes to the
                // engine at most once in this call.
                taskControllersToConfigure.ExceptWith(taskControllersWithChannelsRemoved);
                taskControllersToConfigure.ExceptWith(taskControllersToAdd);
                await ConfigureTaskControllersInBatchesAsync(taskControllersToConfigure, context).ConfigureAwait(false);
            }

        }

        /// <summary>
        /// Configures a batch of new task controllers, then registers each one and sets up its
        /// links in parallel. While this runs, a fresh completion source holds back OnPeErrorAsync,
        /// so errors raised meanwhile can be matched to the new task controllers once they are
        /// registered.
        /// </summary>
        private async Task AddNewTaskControllersAsync(ISet<ITaskController> taskControllersToAdd, IMessageContext context)
        {
            // Completes the previous source in case it was never set, so code already awaiting it
            // is not stranded when the field is replaced.
            _currentTaskCompletionSource.TrySetResult(true); //If it was not set before
            _currentTaskCompletionSource = new TaskCompletionSource<bool>();

            try
            {
                await ConfigureTaskControllersInBatchesAsync(taskControllersToAdd, context).ConfigureAwait(false);

                await taskControllersToAdd
                    .ParallelForEachAsync(async taskController =>
                     {
                        // we should never dispose task controllers.  In our current API, they are not disposable
                        // via IPefConfigurationManager.CreateTaskContoller().
                        AddTaskController(taskController);
                         await taskController.SetupLinksAsync(EngineShutdownToken).ConfigureAwait(false);
                     }).ConfigureAwait(false);
            }
            finally
            {
                // Completing in finally releases the waiting error handlers even if configuration
                // or link setup throws.
                _currentTaskCompletionSource.TrySetResult(true);
            }
        }

        private Task WaitForCurrentBatchToFinishAsync()
        {
            return _currentTaskCompletionSource.Task;
        }

        /// <summary>
        /// Builds one engine request for all given task controllers. Their configurations are
        /// joined into one list while each controller's slice is recorded, and the response is
        /// split back by those slices. Task controllers with no configurations are left out of the
        /// request and get no update or SetValid call.
        /// </summary>
        private async Task ConfigureTaskControllersInBatchesAsync(ISet<ITaskController> taskControllers,
                                                                  IMessageContext context)
        {
            Node node = await Host.PefEngine().GetGroupSupervisorNodeAsync("localhost", EngineShutdownToken).ConfigureAwait(false);

            List<ProcessingElementConfiguration> peConfigurations = new List<ProcessingElementConfiguration>();
            var taskControllerToConfigurationsRange = new Dictionary<ITaskController, ListSubset>();
            int processingElementStartIndexToSet = 0;
            foreach (ITaskController taskController in taskControllers)
            {
                // Whether or not we fail to construct the tasks, we should let the pef supervisor respond because the response
                // will include the links we need.
                var taskControllerConfigurations = taskController.GetProcessingElementConfigurations(node.EngineAlias).ToList();

                if (taskControllerConfigurations.Any())
                {
                    // For example, controller A with 2 configurations and controller B with 3 give
                    // A {StartIndex 0, Length 2} and B {StartIndex 2, Length 3}. Response elements
                    // 0-1 then go to A and 2-4 go to B.
                    taskControllerToConfigurationsRange.Add(taskController,
                        new ListSubset()
                        {
                            Length = taskControllerConfigurations.Count,
                            StartIndex = processingElementStartIndexToSet
                        });

                    processingElementStartIndexToSet += taskControllerConfigurations.Count;

                    peConfigurations.AddRange(taskControllerConfigurations);
                }
            }

            // With nothing to send, the engine is not called and HandleConfigurationErrors does
            // not run.
            if (!peConfigurations.Any())
            {
                return;
            }

            var engineConfiguration = new EngineConfiguration()
            {
                ProcessingElements = peConfigurations
            };

            EngineConfigurationResponse response = await Host.PefEngine().SetEngineConfigurationAsync(engineConfiguration, EngineShutdownToken).ConfigureAwait(false);

            var processingElements = response.ProcessingElements;
            foreach (var peRange in taskControllerToConfigurationsRange)
            {
                var (taskController, subset) = peRange;
                // Slicing by position assumes the response lists processing elements in the same
                // order and count as the request. GetRange throws if the list is shorter than a
                // recorded slice.
                taskController.UpdateProcessingElementConfigurations(processingElements.GetRange(subset.StartIndex, subset.Length));
                taskController.UpdateLinkNodeInfo();
                // Every controller in the request is marked valid. Errors in the response are
                // reported afterwards by HandleConfigurationErrors.
                taskController.SetValid(true);
            }

            HandleConfigurationErrors(response);
        }

        struct ListSubset
        {
            public int StartIndex { get; set; }
            public int Length { get; set; }
        }

        /// <summary>
        /// Matches each error to a returned processing element by engine alias, reports it through
        /// OnPeError, and collects the owning registered task controller. Registered task
        /// controllers that own a returned element but had no error get their errors cleared on the
        /// work queue.
        /// </summary>
        protected virtual void HandleConfigurationErrors(EngineConfigurationResponse response)
        {
            var taskControllersWithError = new HashSet<ITaskController>();
            foreach(var error in response.Errors)
            {
                var processingElement = response.ProcessingElements.FirstOrDefault(pe => pe.EngineAlias == error.EngineAlias);
                // If we failed to create a PE during task controller creation, it will have a different engine alias than what we are
                // attempting to configure and this block will be skipped
                if (processingElement != null)
                {
                    OnPeError((int)error.ReturnCode, error.ErrorMessage, processingElement, DefaultErrorCategory, MessageSeverity.Error);

                    // SingleOrDefault throws if more than one registered task controller claims
                    // the same element. When a batch of new task controllers is configured, this
                    // runs before they are registered, so they are not found here.
                    var taskController = TaskControllers.SingleOrDefault(tc => tc.OwnsProcessingElement(processingElement));
                    if (taskController != null)
                    {
                        taskControllersWithError.Add(taskController);
                    }
                }
            }

            var taskControllersToUpdate = TaskControllers.Where(tc => response.ProcessingElements.Any(tc.OwnsProcessingElement));

            var taskControllersWithoutErrors = taskControllersToUpdate.Except(taskControllersWithError).ToHashSet();
            WorkQueue.EnqueueWorkItemAsync(async () =>
            {
                using (var context = new MessageContext(this.Model))
                {
                    foreach (var taskController in taskControllersWithoutErrors)
                    {
                        taskController.ClearErrors(context);
                    }
                }
            }, "Clear task controller errors").IgnoreAwait();
        }

        /// <summary>
        /// Places active channels with existing task controllers first, then with task controllers
        /// already in taskControllersToAdd, and only then creates new ones. The remaining list is
        /// checked after each TryAddControllers call, so accepted channels are expected to leave
        /// it.
        /// </summary>
        private void CreateControllersForAddedChannels(IEnumerable<IChannelModel> channelsToAdd, ISet<ITaskController> taskControllersToAdd)
        {
            if (!channelsToAdd.Any())
            {
                return;
            }

            using (Model.Host.ActivePefSystemManager().AcquireBatchUpdateLock())
            {
                //Only create controllers for channels that are currently active and in a partially created channel set.
                //Any channels that are already configured will be ignored.
                var remainingChannelsToAdd = channelsToAdd.Where(c => (c as ISubsystemChannel).IsActive()).ToList();
                if (remainingChannelsToAdd.IsEmpty())
                {
                    return;
                }

                var orderedExistingTaskControllers = TaskControllers.ToList();
                // Sorted by descending controller count, so the fullest existing task controller
                // gets the first chance. For example, controllers holding 5, 2 and 8 channel
                // controllers are tried in the order 8, 5, 2.
                orderedExistingTaskControllers.Sort((tc1, tc2) => tc2.Controllers.Count().CompareTo(tc1.Controllers.Count()));
                orderedExistingTaskControllers.ForEach(taskController =>
                {
                    taskController.TryAddControllers(remainingChannelsToAdd, GetOrCreateControllersForChannel);
                });
                if (remainingChannelsToAdd.IsEmpty())
                {
                    return;
                }

                foreach (ITaskController taskController in taskControllersToAdd)
                {
                    taskController.TryAddControllers(remainingChannelsToAdd, GetOrCreateControllersForChannel);
                    if (remainingChannelsToAdd.IsEmpty())
                    {
                        return;
                    }
                }

                while (remainingChannelsToAdd.Any())
                {
                    // The channel service of the first remaining channel decides whether the new
                    // task controller supports scaling and resampling.
                    IChannelService channelService = remainingChannelsToAdd.First().QueryService<IChannelService>().First();

                    ITaskController newTaskController = CreateTaskController(channelService.SupportsScaling, channelService.SupportsResampling);
                    bool controllerAdded = newTaskController.TryAddControllers(remainingChannelsToAdd,
                        GetOrCreateControllersForChannel);

                    //This controller could not be configured using remainingChannelsToAdd.
                    if (!controllerAdded)
                    {
                        // If a new task controller accepts none of the remaining channels,
                        // creation stops. Those channels get no controller in this pass and the
                        // new task controller is not kept.
                        return;
                    }
                    taskControllersToAdd.Add(newTaskController);
                }
            }
        }

        /// <summary>
        /// Factory hook for new task controllers. Derived classes can override it to supply other
        /// implementations.
        /// </summary>
        protected virtual ITaskController CreateTaskController(bool supportsScaling, bool supportsResampler)
        {
            return TaskController.Create(Model, supportsScaling, supportsResampler);
        }

        /// <summary>
        /// Gets or creates one producer controller per adapter output and one consumer controller
        /// per adapter input. A channel without an adapter yields an empty list.
        /// </summary>
        private IEnumerable<IProcessingElementCommonController> GetOrCreateControllersForChannel(IChannelModel channel)
        {
            var newControllers = new List<IProcessingElementCommonController>();
            ChannelAdapter adapter = channel.ChannelAdapter;
            if (adapter != null)
            {
                foreach (var output in adapter.Outputs)
                {
                    newControllers.Add(GetOrCreateControllerForProducer(output));
                }

                foreach (var input in adapter.Inputs)
                {
                    newControllers.Add(GetOrCreateControllerForConsumer(input));
                }
            }
            return newControllers;
        }

        /// <summary>
        /// Adds the existing controllers of removed channels to the controllers already queued for
        /// removal. Every registered task controller is offered every controller, and each task
        /// controller that gives one up is recorded as modified.
        /// </summary>
        private void RemoveControllers(IEnumerable<IChannelModel> channelsToRemove,
            ISet<IProcessingElementCommonController> controllersToRemove, ISet<ITaskController> modifiedTaskControllers)
        {
            controllersToRemove.UnionWith(channelsToRemove.SelectMany(GetControllersForChannel));
            if (!controllersToRemove.Any())
            {
                return;
            }

            using (Model.Host.ActivePefSystemManager().AcquireBatchUpdateLock())
            {
                foreach (var taskController in TaskControllers)
                {
                    foreach (var controllerToRemove in controllersToRemove)
                    {
                        if (taskController.TryRemoveController(controllerToRemove))
                        {
                            modifiedTaskControllers.Add(taskController);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets all the channel controllers associated with the channel.
        /// </summary>
        /// <param name="channelModel">The channel model.</param>
        /// <returns>All the channel controllers associated with the channel.</returns>
        private IEnumerable<IProcessingElementCommonController> GetControllersForChannel(IChannelModel channelModel)
        {
            // Unlike GetOrCreateControllersForChannel, this only looks up existing controllers and
            // drops nulls, so it never creates controllers while they are being removed.
            var controllers = new List<IProcessingElementCommonController>();
            ChannelAdapter adapter = channelModel.ChannelAdapter;
            if (adapter != null)
            {
                controllers.AddRange(adapter.Outputs.Select(GetControllerForProducer).WhereNotNull());
                controllers.AddRange(adapter.Inputs.Select(GetControllerForConsumer).WhereNotNull());
            }
            return controllers;
        }

        /// <summary>
        /// Marks the controllers of modified channels dirty first, so that the collection step sees
        /// them. Collection then runs on each registered task controller that still holds
        /// controllers and on the passed set, which can include task controllers that just lost
        /// their last channel or were just created.
        /// </summary>
        private void CollectConfigurationForModifiedChannels(ISet<IChannelModel> channelsToModify, ISet<ITaskController> taskControllersToConfigure, IMessageContext context)
        {
            var allTaskControllers = TaskControllers.Where(tc => tc.Controllers.Any())
                .Union(taskControllersToConfigure); //Task controllers after removing the last channel

            foreach (IChannelModel dirtyChannel in channelsToModify)
            {
                DirtyControllersForChannel(dirtyChannel);
            }

            foreach (ITaskController taskController in allTaskControllers)
            {
                // A task controller whose configuration was collected has its old errors cleared
                // and joins the set that is sent to the engine.
                if (taskController.TryCollectConfiguration(context, EngineShutdownToken))
                {
                    taskController.ClearErrors(context);
                    taskControllersToConfigure.Add(taskController);
                }
            }

        }



        /// <summary>
        /// A task controller counts as empty when it has no active channels. Empty ones are dropped
        /// from the reconfigure set and then torn down in this order: errors cleared, marked valid,
        /// aliases recorded, initialized, processing elements removed, and finally unregistered.
        /// </summary>
        private async Task RemoveEmptyTaskControllersAsync(ISet<ITaskController> taskControllersToReconfigure, IMessageContext context)
        {
            var emptyControllers = TaskControllers.Where(tc => !tc.ActiveChannels.Any()).ToList();
            taskControllersToReconfigure.ExceptWith(emptyControllers);

            foreach (ITaskController taskController in emptyControllers)
            {
                taskController.ClearErrors(context);
                taskController.SetValid(true);
                // The aliases are recorded before teardown, so errors the engine raises for these
                // elements during removal are dropped by OnPeErrorAsync.
                RemovedProcessingElements.AddRange(taskController.ProcessingElementAliases);
                await taskController.TryInitializeAsync(EngineShutdownToken, true).ConfigureAwait(false);
                await taskController.RemoveProcessingElementsAsync(EngineShutdownToken).ConfigureAwait(false);
                RemoveTaskController(taskController);
            }
        }

        /// <summary>
        /// An input channel maps to its producer controller and an output channel to its consumer
        /// controller. Only the first task controller that accepts the dirty mark is changed.
        /// </summary>
        private void DirtyControllersForChannel(IChannelModel dirtyChannel)
        {
            IProcessingElementCommonController dirtyController = null;
            if (dirtyChannel is InputChannelModel input)
            {
                dirtyController = GetControllerForProducer(input);
            }
            else if (dirtyChannel is OutputChannelModel output)
            {
                dirtyController = GetControllerForConsumer(output);
            }

            foreach (ITaskController taskController in TaskControllers)
            {
                if (taskController.TryDirtyController(dirtyController, false))
                {
                    return;
                }
            }
        }

        private void AddTaskController(ITaskController taskController)
        {
            lock (_taskControllersLock)
            {
                _taskControllers.Add(taskController);
            }
        }

        private void RemoveTaskController(ITaskController taskController)
        {
            lock (_taskControllersLock)
            {
                _taskControllers.Remove(taskController);
            }
        }

        /// <summary>
        /// Runs in two phases. Calibration runs in parallel per task controller, and the results
        /// are then applied together in one persistent transaction.
        /// </summary>
        private async Task CalibrateChannelsAsync(ISet<ICalibrationRequester> channelsToCalibrate, IMessageContext context)
        {
            if (!channelsToCalibrate.Any())
            {
                return;
            }

            // Execute calibration on background thread
            var calibrationRequestPending = await CalibrateChannelsAndGetRequestsAsync(channelsToCalibrate, context)
                    .ConfigureAwait(false);

            await CompleteCalibrationRequestsAsync(calibrationRequestPending, context)
                    .ConfigureAwait(false);
        }

        private async Task<IEnumerable<Action>> CalibrateChannelsAndGetRequestsAsync(
            ISet<ICalibrationRequester> channelsToCalibrate, IMessageContext context)
        {
            var calibrationRequests = new ConcurrentBag<Action>();

            await TaskControllers.ParallelForEachAsync(async taskController =>
            {
                // Only requesters among this task controller's active channels are calibrated.
                // Requested channels that no task controller holds are ignored.
                var requestersInTaskController = taskController.ActiveChannels.OfType<ICalibrationRequester>().ToList()
                .Intersect(channelsToCalibrate);

                if (!requestersInTaskController.Any())
                {
                    return;
                }

                ICalibrationResult result = await taskController.CalibrateChannelsAsync(
                    requestersInTaskController, context, EngineShutdownToken)
                        .ConfigureAwait(false);

                // The result is wrapped in an action rather than applied here, so that all model
                // changes happen later in one transaction. ConcurrentBag allows the parallel
                // callbacks to add entries at the same time.
                calibrationRequests.Add(() => { taskController.ApplyCalibrationResult(result); });
            }).ConfigureAwait(false);

            return calibrationRequests.ToArray();
        }

        private async Task CompleteCalibrationRequestsAsync(IEnumerable<Action> calibrationRequests, IMessageContext context)
        {
            // All stored results are applied inside one persistent transaction run as a UI
            // activity. The commit records every calibration result together.
            await Model.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityIfNecessaryAsync(
                "Complete all calibration requests",
                () =>
                {
                    using (var transaction = Model.TransactionManager.BeginTransaction(
                        "Complete all calibration requests", TransactionPurpose.Persistent))
                    {
                        calibrationRequests.ForEach(request => request?.Invoke());
                        transaction.Commit();
                    }
                });
        }

        /// <summary>
        /// Follows the same two-phase pattern as calibration, but first resets the state of every
        /// requester before the scan results are applied.
        /// </summary>
        private async Task ScanForTedsAsync(ISet<ITedsScanRequester> tedsScanRequesters, IMessageContext context)
        {
            if (!tedsScanRequesters.Any())
            {
                return;
            }

            var tedsScanRequestPending = await GetTedsScanRequestsAsync(tedsScanRequesters, context).ConfigureAwait(false);

            await ResetRequesterStateAndCompleteTedsScanRequestsAsync(tedsScanRequesters, tedsScanRequestPending)
                .ConfigureAwait(false);
        }

        private async Task<IEnumerable<Action>> GetTedsScanRequestsAsync(
               ISet<ITedsScanRequester> tedsScanRequesters,
               IMessageContext context)
        {
            var tedsScanRequests = new ConcurrentBag<Action>();

            await TaskControllers.ParallelForEachAsync(async taskController =>
            {
                // Maps each analog input channel to its TEDS scan requester service. OfType drops
                // channels without one, and Intersect keeps only the requesters asked for in this
                // pass.
                var requestersInTaskControllerScope = taskController.ActiveChannels.OfType<AnalogInputChannelModel>()
                     .Select(c => c.QueryService<ITedsScanRequester>().SingleOrDefault()).OfType<ITedsScanRequester>()
                     .Intersect(tedsScanRequesters);

                if (!requestersInTaskControllerScope.Any())
                {
                    return;
                }

                var results = await taskController.RequestTedsScanAsync(
                    requestersInTaskControllerScope, context, EngineShutdownToken)
                        .ConfigureAwait(false);

                tedsScanRequests.Add(() => taskController.ApplyTedsScanResult(results));
            }).ConfigureAwait(false);

            return tedsScanRequests.ToArray();
        }

        private async Task ResetRequesterStateAndCompleteTedsScanRequestsAsync(IEnumerable<ITedsScanRequester> tedsScanRequesters,
            IEnumerable<Action> tedsScanRequests)
        {
            // Synchronous call
            ResetRequesterStateBeforeRequestCompletion(tedsScanRequesters);

            await Model.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityIfNecessaryAsync(
                "Complete all teds scan requests",
                () =>
                {
                    using (var transaction = Model.TransactionManager.BeginTransaction(
                        "Complete all teds scan requests", TransactionPurpose.Persistent))
                    {
                        tedsScanRequests.ForEach(request => request?.Invoke());
                        transaction.Commit();
                    }
                });
        }

        /// <summary>
        /// The reset runs in its own top-level transaction through TransactTopLevelAndDiscard. This
        /// transaction is separate from the persistent transaction that applies the scan results.
        /// </summary>
        private void ResetRequesterStateBeforeRequestCompletion(IEnumerable<ITedsScanRequester> tedsScanRequesters)
        {
            Model.TransactionManager.TransactTopLevelAndDiscard(
                "Reset channel state before completing TEDS request",
                () => { tedsScanRequesters.ForEach(r => r.ResetRequesterState()); });
        }

        /// <summary>
        /// Test hook. It finds the task controller holding the output's producer controller and has
        /// it raise a simulated processing element error. It throws InvalidOperationException when
        /// no task controller holds it.
        /// </summary>
        internal async Task SimulateDAQPeExceptionForTestAsync(ProducerSubsystemChannel output, string errorLocation,
                        int errorCode, string errorText, bool? isWarning = null)
        {
            ProducerChannelController producerController = GetControllerForProducer(output);
            ITaskController taskController = TaskControllers
                .FirstOrDefault(tc => tc.Controllers.Contains(producerController));

            if (taskController == null)
            {
                throw new InvalidOperationException($"Could not find PE for channel {output.FullName}");
            }

            await taskController.SimulateDAQPeExceptionForTestAsync(
                EngineShutdownToken, errorLocation, errorCode, errorText, isWarning).ConfigureAwait(false);
        }

        protected override void OnPeError(int code, string errorMessage, IProcessingElement processingElement, string errorCategory, MessageSeverity messageSeverity)
        {
            // Errors from a processing element whose task controller has a channel awaiting a TEDS
            // scan are dropped. Other errors are handled later on the work queue.
            if (IsScanningForTeds(processingElement)) return;

            WorkQueue.EnqueueWorkItemAsync(() => OnPeErrorAsync(
                code, errorMessage, processingElement, errorCategory,
                messageSeverity), "OnPeErrorAsync").IgnoreAwait();
        }

        private async Task OnPeErrorAsync(int code, string errorMessage, IProcessingElement processingElement, string errorCategory, MessageSeverity messageSeverity)
        {
            // Waits for the current batch of new task controllers, so an error raised while a new
            // controller was being configured can be matched to it once it is registered.
            await WaitForCurrentBatchToFinishAsync();

            using (var context = new MessageContext(this.Model))
            {
                var taskController = TaskControllers.FirstOrDefault(tc => tc.OwnsProcessingElement(processingElement));
                if (taskController != null)
                {
                    // A known owner supplies its own error category. Without an owner, errors from
                    // recorded removed elements are dropped, and any other error is reported under
                    // the passed category with no task controller.
                    errorCategory = taskController.ErrorCategory;
                }
                else if (RemovedProcessingElements.Contains(processingElement?.EngineAlias))
                {
                    return;
                }
                ReportMessage(Model.Host, Model, taskController, errorCategory, code, errorMessage, context, messageSeverity);
            }
        }

        /// <summary>
        /// True only when a registered task controller owns the element and any of its active
        /// channels has a TEDS scan requested. An unowned element returns false.
        /// </summary>
        private bool IsScanningForTeds(IProcessingElement processingElement)
        {
            var taskController = TaskControllers.FirstOrDefault(tc => tc.OwnsProcessingElement(processingElement));

            if (taskController == null) return false;

            return taskController.ActiveChannels
                .Select(c => c.QueryService<ITedsScanRequester>().SingleOrDefault())
                .OfType<ITedsScanRequester>()
                .Any(t => t.TedsScanRequested);
        }

        internal void ReportMessage(ICompositionHost host, Element element, ITaskController taskController, string errorCategory, int code,
            string errorMessage, IMessageContext context, MessageSeverity messageSeverity = MessageSeverity.Error)
        {
            // Offers the error to each handler in ErrorRules order and stops at the first one that
            // handles it. The task controller's context error handling runs afterwards whether or
            // not a handler took the error.
            foreach (var errorHandler in ErrorRules)
            {
                if (errorHandler.TryHandleError(host, element, taskController, errorCategory, code, errorMessage,
                    context, messageSeverity))
                {
                    break;
                }
            }

            if (taskController != null)
            {
                context.HandleError(taskController, code, nameof(ReportMessage));
            }
        }

        public override async Task OnConfigurationCommittingAsync()
        {
            // Auto start is turned off on every task controller through the work queue, and this
            // call awaits it before clearing messages and continuing the commit.
            await WorkQueue.EnqueueWorkItemAsync(async () =>
                await TaskControllers.ParallelForEachAsync(async taskController =>
                {
                    await taskController.SetAutoStartAsync(false, EngineShutdownToken).ConfigureAwait(false);
                }).ConfigureAwait(false), "Disable auto start").ConfigureAwait(false);

            using (var context = new MessageContext(Model))
            {
                // Clears messages with the codes listed in RuntimeErrorHandler.RuntimeErrors and
                // messages whose category contains "DAQmxLogtimeError", so errors from the last
                // run do not remain once committing begins.
                context.ClearMessagesWhere(Model, message => RuntimeErrorHandler.RuntimeErrors.Contains(message.Code), nameof(OnConfigurationCommittingAsync));
                context.ClearMessagesWhere(Model, message => message.Category.Contains("DAQmxLogtimeError"), nameof(OnConfigurationCommittingAsync));
            }

            await base.OnConfigurationCommittingAsync().ConfigureAwait(false);
        }

        public override async Task OnConfigurationEditableAsync()
        {
            await WorkQueue.EnqueueWorkItemAsync(async () =>
                await TaskControllers.ParallelForEachAsync(async taskController =>
                {
                    await taskController.SetAutoStartAsync(true, EngineShutdownToken).ConfigureAwait(false);
                }).ConfigureAwait(false), "Enable auto start").ConfigureAwait(false);

            // Runs the reconfigure that RequestReconfigure postponed during the test session. The
            // pending sets gathered meanwhile are still intact for it.
            if (_reconfigureNeededAfterLogging)
            {
                this.EnqueueReconfigureAsync().IgnoreAwait();
                _reconfigureNeededAfterLogging = false;
            }
            await base.OnConfigurationEditableAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Explicit interface members that forward to the inherited Subsystem and
        /// WaitForProcessingElementControllerAsync.
        /// </summary>
        ISubsystem IDAQmxProcessingElementController.Subsystem => Subsystem;
        Task IDAQmxProcessingElementController.WaitForProcessingElementControllerAsync() => WaitForProcessingElementControllerAsync();
    }
}
