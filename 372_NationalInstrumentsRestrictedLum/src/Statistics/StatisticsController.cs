/*
 * Creates one statistics processing element on first configuration, registers it with the local
 * group supervisor node, and keeps that element's channel setup in step with the statistics source
 * model. Model callbacks and consumer link updates send channel edits to the channel manager
 * through the work queue, add error checks, and request reconfiguration. Reconfiguration validates
 * channels, disables channels that have errors, refreshes the consumer and producer controllers,
 * reports messages on the UI thread and sends the calculations JSON to the element. The channel
 * and error managers are created only inside the first ConfigureAsync, and the handlers that use
 * them return early while Configured is false.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.CycleDetection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.SourceModelExtensions;
using NationalInstruments.PefSupervisor;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    /// <summary>
    /// Represents a Statistics Generator in Lumberjack's ProcessingElementManagerFramework
    /// </summary>
    public class StatisticsController : SourceModelProcessingElementController, IParticipatesInCycleDetection
    {
        /// <summary>
        /// Carries the code and message of a processing element error; OnPeError raises it through
        /// PeErrorReceived after the base handling.
        /// </summary>
        internal class PeErrorEventArgs : EventArgs
        {
            public int Code { get; }
            public string ErrorMessage { get; }

            public PeErrorEventArgs(int code, string errorMessage)
            {
                Code = code;
                ErrorMessage = errorMessage;
            }
        }

        /// <summary>
        /// Type name passed to CreateProcessingElementAsync when the statistics processing element
        /// is created.
        /// </summary>
        internal const string StatisticsProcessingElementName = "NI_Statistics";
        /// <summary>
        /// Parameter name under which SetParametersAsync sends the channel manager's configuration
        /// JSON.
        /// </summary>
        internal static readonly string CalculationsParameterName = "Calculations";
        private readonly StatisticsModel _model;
        /// <summary>
        /// Link to the element's "Input" terminal on channel expression 0, shared by every
        /// consumer; it stays null until ConfigureAsync creates the element, so GetLinkNodeInfo
        /// returns null for consumers before then.
        /// </summary>
        private ILinkNodeInfo _consumerLinkNodeInfo;
        /// <summary>
        /// Source of the configuration JSON, terminal names and per-channel disabled state; it is
        /// null until InitializeController runs.
        /// </summary>
        private StatisticsEngineChannelManager _engineChannelManager;
        private ErrorManager _errorManager;
        public StatisticsController(StatisticsModel model) : base(model)
        {
            _model = model;
        }

        /// <summary>
        /// Gets the associated Statistics Processing Element adapter that controls the statistics processing element (PE). There is only ever a single processing element adapter owned by the stat generator adapter at any time.
        /// </summary>
        public IProcessingElement ProcessingElement => OwnedProcessingElements.FirstOrDefault();

        /// <summary>
        /// Builds the channel manager from the model's producers, which must all implement
        /// IStatisticsChannelDescription or Cast throws. It then creates the error manager and
        /// registers each existing consumer so its link updates reach OnLinkUpdated. ConfigureAsync
        /// calls it under the model read lock.
        /// </summary>
        private void InitializeController()
        {
            _engineChannelManager = new StatisticsEngineChannelManager(_model.Producers.Cast<IStatisticsChannelDescription>());
            _errorManager = new ErrorManager(this, _model.SourceChannelManager);
            foreach (var consumerSubsystemChannel in _model.Consumers)
            {
                RegisterConsumer(consumerSubsystemChannel);
            }
        }

        /// <summary>
        /// Lumberjack calls this method when it wants to configure the ProcessingElementController.
        /// </summary>
        /// <remarks>
        /// This method will be called after all streams and processors from dependencies have been started. This is also the case for the initial startup of the processing element and for reconfigurations.
        /// </remarks>
        /// <returns>The task to represent the asynchronous configuration of the processing element controller.</returns>
        protected override async Task ConfigureAsync()
        {
            LumberjackEventSource.Log.ControllerConfigureAsyncStart(nameof(StatisticsController));

            // Only the first configuration creates the element; later calls go straight to the
            // base configuration.
            if (ProcessingElement == null)
            {
                var groupSupervisorNode = await _model.Host.PefEngine().GetGroupSupervisorNodeAsync("localhost", EngineShutdownToken);
                var processingElement = await _model.Host.PefEngine().CreateProcessingElementAsync(StatisticsProcessingElementName, EngineShutdownToken);
                // If either is null, nothing is added and neither InitializeController nor
                // base.ConfigureAsync runs, so a later call takes this branch again.
                if (groupSupervisorNode == null || processingElement == null)
                {
                    LumberjackEventSource.Log.ControllerConfigureAsyncStop(nameof(StatisticsController), $"node or pe is null");
                    return;
                }
                // Order matters: configure the node, attach it to the group supervisor, take
                // ownership, then commit the engine transaction.
                await NodeConfigurationAsync(processingElement);
                await groupSupervisorNode.AddProcessingElementAsync(processingElement, EngineShutdownToken);
                await AddProcessingElementAsync(processingElement);
                await Host.PefEngine().CommitTransactionAsync(EngineShutdownToken);
                // Built after AddProcessingElementAsync because ProcessingElement reads the first
                // owned element.
                _consumerLinkNodeInfo = new LinkNodeInfo(LinkExtensions.ToChannelExpression(0), "Input", ProcessingElement);
                using (_model.AcquireReadLock())
                {
                    InitializeController();
                }
            }

            await base.ConfigureAsync();
            LumberjackEventSource.Log.ControllerConfigureAsyncStop(nameof(StatisticsController), $"");
        }

        /// <summary>
        /// Lumberjack calls this method when it wants to reconfigure the ProcessingElementController.
        /// </summary>
        /// <remarks>
        /// This method will be called after all streams and processors from dependencies have been stopped and configured. This is also the case for reconfigurations.
        /// </remarks>
        /// <returns>The task to represent the asynchronous reconfiguration of the processing element controller.</returns>
        protected override async Task ReconfigureAsync()
        {
            // ReconfigureAsync is skipped before configuration because it relies on both managers.
            if (!Configured)
            {
                return;
            }
            LumberjackEventSource.Log.ControllerReconfigureAsyncStart(nameof(StatisticsController));
            // Validation runs first so that any disabled flags it sets are already in the channel
            // manager when SetParametersAsync reads the configuration JSON.
            await UpdateChannelErrorMessagesAsync();

            await SetParametersAsync(ProcessingElement);
            await base.ReconfigureAsync();
            LumberjackEventSource.Log.ControllerReconfigureAsyncStop(nameof(StatisticsController), $"");
        }

        /// <summary>
        /// Not declared async: it returns the UI reporting task when errors exist, otherwise a
        /// completed task. The catch therefore covers only exceptions thrown before that task is
        /// returned.
        /// </summary>
        private Task UpdateChannelErrorMessagesAsync()
        {
            try
            {
                var errors = _errorManager.ValidateChannels();
                var hasActiveOrInactiveErrors = false;
                // Starts from the channels the manager flags for update and adds every channel
                // that has an error entry.
                var channelsToUpdate = new HashSet<IStatisticsChannelDescription>(_engineChannelManager.ChannelsForUpdate);

                foreach (var error in errors)
                {
                    if (error.Channel != null)
                    {
                        channelsToUpdate.Add(error.Channel);
                        // A channel is disabled when the user disabled it or it has any code other
                        // than NoError. Any true result from SetDisabled queues another
                        // reconfiguration without waiting for it.
                        var hasError = error.Code != AnalogStatisticsFailureCodes.NoError;
                        var disabled = error.Channel.Disabled || hasError;
                        hasActiveOrInactiveErrors |= _engineChannelManager.SetDisabled(error.Channel, disabled);
                    }
                }
                if (hasActiveOrInactiveErrors)
                {
                    EnqueueReconfigureAsync().IgnoreAwait(nameof(UpdateChannelErrorMessagesAsync));
                }
                // Refreshes link info and validity for every affected consumer and producer before
                // errors are reported.
                SetAffectedConsumerProducerControllerState(channelsToUpdate);

                if (errors.Any())
                {
                    // Configuration validity is copied to the model only when validation returned
                    // entries.
                    _model.IsValidConfiguration = _errorManager.IsValidConfiguration;
                    // Messages are set on model elements, so this work runs as a UI activity.
                    return _model.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("Report errors from statistics model", (Action)(() =>
                    {
                        foreach (var error in errors)
                        {
                            if (error.Channel == null)
                                continue;
                            // Each statistics channel description is expected to be an Element;
                            // otherwise this cast throws.
                            var statisticsElement = (Element)error.Channel;
                            // Clears old messages for every reported channel, including NoError
                            // entries, so a recovered channel loses its message. A disabled
                            // channel is cleared but gets no new message.
                            statisticsElement.ClearLumberjackMessages();
                            if (!error.Channel.Disabled)
                            {
                                const string statisticsMessageCategory = nameof(ChannelMessageCategory.StatisticsMessageCategory);
                                if (error.Code != AnalogStatisticsFailureCodes.NoError)
                                {
                                    // Channels with a UniqueId get a command message carrying that
                                    // id; others get a plain message.
                                    if (error.UniqueId != null)
                                        statisticsElement.ReportLumberjackCommandMessage(statisticsMessageCategory, null, (int)error.Code, error.ToString(), MessageSeverity.ToolBoxInformation, error.UniqueId, true);
                                    else
                                        statisticsElement.ReportLumberjackMessage(statisticsMessageCategory, null, (int)error.Code, error.ToString(), MessageSeverity.ToolBoxInformation, true);
                                }
                            }
                        }
                    }));
                }
            }
            catch (TaskCanceledException)
            {
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Holds the batch update lock and the subsystem read lock for the whole pass. Each
        /// consumer is updated at most once per call, while each channel's producer is updated
        /// every time. For example, two channels on one source update their consumer once and their
        /// two producers once each.
        /// </summary>
        private void SetAffectedConsumerProducerControllerState(HashSet<IStatisticsChannelDescription> channelsWithUpdate)
        {
            using (Host.ActivePefSystemManager().AcquireBatchUpdateLock())
            {
                using (Subsystem.AcquireReadLock())
                {
                    var consumersWithUpdateCalled = new HashSet<ConsumerSubsystemChannel>();
                    foreach (var statChannel in channelsWithUpdate)
                    {
                        // The consumer is null when the source has no associated consumer; the
                        // producer is still updated.
                        var consumer = (ConsumerSubsystemChannel)_model.SourceChannelManager.GetAssociatedConsumer(statChannel.Source);
                        if (consumer != null && !consumersWithUpdateCalled.Contains(consumer))
                        {
                            consumersWithUpdateCalled.Add(consumer);
                            UpdateControllerForConsumer(consumer);
                        }
                        UpdateControllerForProducer(statChannel.AssociatedProducer);
                    }
                }
            }
        }

        /// <summary>
        /// Link info is read under the consumer's lock, and validity is computed last because it
        /// looks at the refreshed controller.
        /// </summary>
        private void UpdateControllerForConsumer(ConsumerSubsystemChannel consumer)
        {
            var controller = this.GetOrCreateControllerForConsumer(consumer);
            using (consumer.AcquireReadLock())
            {
                controller.DestinationLinkInfo = GetLinkNodeInfo(consumer);
            }
            controller.StreamIndex = this.GetStreamIndexForConsumer(consumer);
            controller.Valid = ConsumerControllerValid(controller);
        }

        /// <summary>
        /// The stream index is always 0 because of the override below; validity is set after the
        /// link info is refreshed.
        /// </summary>
        private void UpdateControllerForProducer(ProducerSubsystemChannel producer)
        {
            var controller = this.GetOrCreateControllerForProducer(producer);
            controller.StreamIndex = GetStreamIndexForProducer(producer);
            using (producer.AcquireReadLock())
            {
                controller.SourceLinkInfo = GetLinkNodeInfo(producer);
            }
            controller.Valid = ProducerControllerValid(controller);
        }

        /// <summary>
        /// Determines if the consumer controller is valid at every ConsumerControllerCallback
        /// </summary>
        protected override bool ConsumerControllerValid(ConsumerChannelController controller)
        {
            // A consumer controller is valid only if both the base rules and the error manager
            // accept it.
            return base.ConsumerControllerValid(controller) && _errorManager.IsConsumerControllerValid(controller);
        }

        /// <summary>
        /// Determines if producer should be enabled.
        /// </summary>
        protected override bool ProducerControllerValid(ProducerChannelController controller)
        {
            // A producer also needs its source's consumer to exist and be valid; a missing
            // consumer makes the null-conditional comparison false.
            var connectedConsumer = (ConsumerSubsystemChannel)_model.SourceChannelManager.GetAssociatedConsumer(controller.Model.Source);
            return base.ProducerControllerValid(controller)
                    && _errorManager.IsProducerControllerValid(controller)
                    && connectedConsumer?.Valid() == true;
        }

        /// <summary>
        /// Get the stream index to be used in the Processor for the Producer
        /// </summary>
        protected override int GetStreamIndexForProducer(IProducerSubsystemChannel producer)
        {
            // Every producer uses stream 0; producers are told apart by terminal name in
            // GetProducerLinkNodeInfo.
            return 0;
        }

        /// <summary>
        /// Determines the type of node that is associated with the subsystem channel.  It is either producer or consumer, producer is checked first.
        /// </summary>
        public override ILinkNodeInfo GetLinkNodeInfo(ISubsystemChannel info)
        {
            // Both operands are interfaces, so this is a reference comparison.
            var matchingChannelInfo = Subsystem.Producers.FirstOrDefault(c => c == info);
            if (matchingChannelInfo != null)
            {
                return GetProducerLinkNodeInfo(matchingChannelInfo);
            }
            // All consumers share the single input link; a channel that is in neither collection
            // gets null.
            return Subsystem.Consumers.Contains(info) ? _consumerLinkNodeInfo : null;
        }

        private ILinkNodeInfo GetProducerLinkNodeInfo(IProducerSubsystemChannel matchingChannelInfo)
        {
            // Null when the manager is not yet created or has no terminal for this producer; the
            // cast throws if the producer is not a StatisticsProducerModel.
            var terminalName = _engineChannelManager?.GetTerminal((StatisticsProducerModel)matchingChannelInfo);
            if (terminalName == null)
                return null;

            return new LinkNodeInfo(LinkExtensions.ToChannelExpression(0), terminalName, ProcessingElement);
        }

        /// <summary>
        /// Fire-and-forget queueing. The shutdown check runs when the item executes, so items still
        /// queued after shutdown throw instead of touching the managers. The caller's name labels
        /// the work item.
        /// </summary>
        private void EnqueueNonAwaitableWorkQueueAction(Action workQueueAction, [CallerMemberName] string caller = null)
        {
            var description = $"EnqueueNonAwaitableWorkQueueAction: {caller}";
            WorkQueue.EnqueueWorkItemAsync(() =>
            {
                if (EngineShutdownToken.IsCancellationRequested)
                    throw new OperationCanceledException($"Engine shutdown, stopping {description}");
                workQueueAction();
                return Task.CompletedTask;
            }, description).IgnoreAwait(nameof(EnqueueNonAwaitableWorkQueueAction));
        }

        /// <summary>
        /// A null update does nothing, not even adding error checks. Otherwise the error manager
        /// adds checks for the channels that depend on the alias, and the update is applied to each
        /// of them in one top-level transaction. If TransactionManager is null, the checks are
        /// added but no update is applied.
        /// </summary>
        private void UpdateChannelProperty(string consumerMappingAlias, string description, Action<IStatisticsChannelDescription> updateFunction)
        {
            if (updateFunction == null)
                return;

            var producers = _errorManager.AddChecksForDependentChannels(consumerMappingAlias);

            var transactionManager = _model.TransactionManager;
            transactionManager?.TransactTopLevelAndDiscard("Update Statistics Controller Properties: " + description, () =>
            {
                foreach (var producer in producers)
                {
                    updateFunction(producer);
                }
            });
        }

        /// <summary>
        /// Listens for changes to the property of an IModelObject
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // The base handler runs even before configuration; only the statistics-specific
            // handling is gated.
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            if (!Configured)
            {
                return;
            }
            // The engine-side add is deferred to the work queue, while the error check is added at
            // once and reconfiguration is requested.
            if (newComponent is IStatisticsChannelDescription channel)
            {
                EnqueueNonAwaitableWorkQueueAction(() => { _engineChannelManager.AddChannel(channel); });
                _errorManager.AddCheck(channel);
                this.RequestReconfigure();
            }

            // Any added component is offered here; non-consumers become null and are ignored.
            RegisterConsumer(newComponent as ConsumerSubsystemChannel);
        }

        /// <summary>
        /// Subscribes to link updates from the consumer's controller, creating the controller if
        /// needed. It also adds this controller as an observer of the producer that the consumer's
        /// mapping name resolves to.
        /// </summary>
        private void RegisterConsumer(ConsumerSubsystemChannel consumerInfo)
        {
            if (consumerInfo == null)
                return;

            var controller = (ConsumerChannelController)GetOrCreateControllerForConsumer(consumerInfo);
            if (controller != null)
            {
                controller.LinkUpdatedEvent += OnLinkUpdated;
            }

            if (Host.ActivePefSystemManager().GetProducerForFullName(consumerInfo.MappingFullName) is ProducerSubsystemChannel producerSubsystemChannel)
            {
                producerSubsystemChannel.AddObserver(this);
            }
        }
        /// <summary>
        /// Reverses RegisterConsumer, using GetControllerForConsumer so that removal never creates
        /// a controller.
        /// </summary>
        private void UnRegisterConsumer(ConsumerSubsystemChannel consumerInfo)
        {
            if (consumerInfo == null)
                return;

            var controller = (ConsumerChannelController)GetControllerForConsumer(consumerInfo);
            if (controller != null)
            {
                controller.LinkUpdatedEvent -= OnLinkUpdated;
            }

            if (Host.ActivePefSystemManager().GetProducerForFullName(consumerInfo.MappingFullName) is ProducerSubsystemChannel producerSubsystemChannel)
            {
                producerSubsystemChannel.RemoveObserver(this);
            }
        }

        /// <summary>
        /// Copies the consumer's units and upstream sample rate to every dependent statistics
        /// producer, then queues a reconfiguration. A rate of 0 means no upstream producer was
        /// found; in that case only Units is written and the existing ConsumerSampleRate is kept.
        /// </summary>
        private void OnLinkUpdated(object sender, EventArgs e)
        {
            if (!Configured)
            {
                return;
            }
            var controller = (ConsumerChannelController)sender;
            var units = controller.Units;
            var sampleRate = GetSampleRateThroughConsumerController(controller);
            UpdateChannelProperty(controller.Subsystem.MappingFullName, "Link Updated",
                (IStatisticsChannelDescription o) => {
                    if (sampleRate != 0)
                    {
                        ((StatisticsProducerModel)o).ConsumerSampleRate = sampleRate;
                        ((ProducerSubsystemChannel)(StatisticsProducerModel)o).Units = units;
                    }
                    else
                    {
                        ((ProducerSubsystemChannel)(StatisticsProducerModel)o).Units = units;
                    }
                });

            EnqueueReconfigureAsync().IgnoreAwait(nameof(OnLinkUpdated));
        }

        /// <summary>
        /// Finds the upstream producer by the consumer controller's mapping name and returns its
        /// streamed rate, or 0 when none is found.
        /// </summary>
        private double GetSampleRateThroughConsumerController(ConsumerChannelController consumerController)
        {
            var connectedProducer = Host.ActivePefSystemManager().GetProducerForFullName(consumerController.MappingFullName);
            if (connectedProducer != null)
            {
                return connectedProducer.SampleRate.StreamedRate;
            }
            return 0;
        }

        /// <summary>
        /// Listens for changes to the property of an IModelObject
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // As in ComponentAdded, the base handler always runs first.
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            if (!Configured)
            {
                return;
            }
            if (oldComponent is IStatisticsChannelDescription channel)
            {
                // Removal from the engine is deferred to the work queue; no error check is removed
                // here.
                EnqueueNonAwaitableWorkQueueAction(() => { _engineChannelManager.RemoveChannel(channel); });
                this.RequestReconfigure();
            }

            UnRegisterConsumer(oldComponent as ConsumerSubsystemChannel);
        }

        /// <summary>
        /// Listens for changes to the property of an IModelObject
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if(!Configured)
            {
                return;
            }
            // A producer change is handled only when statistics channels depend on it;
            // UpdateChannelProperty adds the dependent checks again.
            if (modelElement is ProducerSubsystemChannel statisticsInfo)
            {
                if (_errorManager.AddChecksForDependentChannels(statisticsInfo.FullName).Any())
                {
                    var updateFunction = CreateUpdateFunction(statisticsInfo, propertyName, out var description);
                    UpdateChannelProperty(statisticsInfo.FullName, description, updateFunction);
                }
            }

            if (modelElement is IStatisticsChannelDescription channel)
            {
                // A new source means the channel's rate and units must be copied from that
                // source's consumer.
                if (propertyName == "Source")
                {
                    UpdateChannelFromNewSource(channel);
                    
                }
                // Runs on the work queue: a Disabled change is synced first, and every property
                // change reconfigures the channel.
                EnqueueNonAwaitableWorkQueueAction(() =>
                {
                    if (propertyName == "Disabled")
                    {
                        _engineChannelManager.SetDisabled(channel, channel.Disabled);
                    }
                    _engineChannelManager.ReconfigureChannel(channel);
                });

                _errorManager.AddCheck(channel);
                this.RequestReconfigure();
            }

            if (modelElement is ConsumerSubsystemChannel consumerInfo)
            {
                // Renaming a consumer's mapping alias matters only if statistics channels depend
                // on its full name.
                if (propertyName == "MappingAlias" && _errorManager.AddChecksForDependentChannels(consumerInfo.MappingFullName).Any())
                {
                    this.RequestReconfigure();
                }
            }
        }

        /// <summary>
        /// Returns null with an empty description for unhandled properties, for DataType (which
        /// only requests reconfiguration) and for a SampleRate change whose streamed rate is 0.
        /// Units always produces an update. The lambdas read the producer's values when they run,
        /// not when they are created.
        /// </summary>
        private Action<IStatisticsChannelDescription> CreateUpdateFunction(ProducerSubsystemChannel producer, string propertyName, out string description)
        {
            Action<IStatisticsChannelDescription> updateFunction = null;
            description = string.Empty;
            if (propertyName == "SampleRate")
            {
                if (producer.SampleRate.StreamedRate != 0)
                {
                    updateFunction = (IStatisticsChannelDescription o) =>
                        ((StatisticsProducerModel)o).ConsumerSampleRate = producer.SampleRate.StreamedRate;
                    description = "Sample rate";
                }
            }

            if (propertyName == "Units")
            {
                updateFunction = (IStatisticsChannelDescription o) =>
                    ((ProducerSubsystemChannel)(StatisticsProducerModel)o).Units = producer.Units;
                description = "Units";
            }

            if (propertyName == "DataType")
            {
                this.RequestReconfigure();
            }

            return updateFunction;
        }

        private void UpdateChannelFromNewSource(IStatisticsChannelDescription channel)
        {
            // Finds the consumer for the channel's new source; without one, nothing is copied.
            var connectedConsumer = (ConsumerSubsystemChannel)_model.SourceChannelManager.GetAssociatedConsumer(channel.Source);
            if (connectedConsumer != null)
            {
                var consumerController = GetControllerForConsumer(connectedConsumer);
                var producer = channel.AssociatedProducer;
                if (consumerController == null)
                {
                    //we're in the process of creating our model
                    return;
                }
                // Unlike OnLinkUpdated, a rate of 0 is written here as well.
                var newRate = GetSampleRateThroughConsumerController(consumerController);
                producer.TransactionManager.TransactWhenPossible($"Set properties for {channel.FullName} on source change", TransactionPurpose.StateChange, () =>
               {
                   ((StatisticsProducerModel)producer).ConsumerSampleRate = newRate;
                   ((ProducerSubsystemChannel)producer).Units = consumerController.Units;
               });
            }
        }

        /// <summary>
        /// Sends the manager's current configuration JSON as the optional Calculations string
        /// parameter.
        /// </summary>
        private async Task SetParametersAsync(IProcessingElement processingElement)
        {
            var jsonPropertyString = _engineChannelManager.ConfigurationJson;
            await processingElement.SetParameterAsync(CalculationsParameterName, jsonPropertyString, StringParameter.Optional, EngineShutdownToken);
        }

        /// <summary>
        /// Lumberjack calls this method after the reconfiguration is completed.
        /// </summary>
        protected override void OnReconfigureComplete()
        {
            // Before configuration neither the base handler nor the commit runs.
            if (!Configured)
            {
                return;
            }
            base.OnReconfigureComplete();
            // Commits the channel manager's configuration only after the base completion handling.
            _engineChannelManager?.CommitConfiguration();
        }

        /// <summary>
        /// Sets the statistics channel info on the statistics processing element adapter.
        /// </summary>
        protected override async Task<bool> SetChannelInfoForProcessingElementAsync(IProcessingElement processingElement)
        {
            // Only the controller's own element is expected here.
            Log.Assert(435802342, processingElement == ProcessingElement,
            "Called with processing element not owned by statistics controller.");

            // Builds channel info for all subsystem producers, using the manager's history-reset
            // lookup; null info is not sent, and true is returned either way.
            string channelInfo = Subsystem
                .Producers.ToList()
                .ChannelInfoForProducers(_engineChannelManager.MakeChannelHistoryResetLookupFunction());
            if (channelInfo != null)
            {
                await SetChannelInfoAsync(channelInfo, ProcessingElement);
            }

            return true;
        }

        /// <summary>
        /// Raised for each processing element error after the base handler has processed it.
        /// </summary>
        internal event EventHandler<PeErrorEventArgs> PeErrorReceived;

        /// <summary>
        /// Handler for pe error received events from the statistics PE.
        /// </summary>
        protected override void OnPeError(int code, string errorMessage, IProcessingElement processingElement, string errorCategory = "PEError", MessageSeverity messageSeverity = MessageSeverity.ToolBoxInformation)
        {
            // The base handler runs before subscribers are notified.
            base.OnPeError(code, errorMessage, processingElement, errorCategory, messageSeverity);
            PeErrorReceived?.Invoke(this, new PeErrorEventArgs(code, errorMessage));
        }

        /// <summary>
        /// Records the cycle on the work queue, and then queues a reconfiguration so that the error
        /// takes effect.
        /// </summary>
        public void SetCyclicReferenceError(string consumerMappingAlias, string producerAlias)
        {
            EnqueueNonAwaitableWorkQueueAction(() => {
                _errorManager.AddCycle(consumerMappingAlias, producerAlias);
            });
            EnqueueReconfigureAsync().IgnoreAwait(nameof(SetCyclicReferenceError));
        }

        /// <summary>
        /// Only the producer alias identifies the cycle to remove; the consumer alias is not used.
        /// </summary>
        public void RemoveCyclicReferenceError(string consumerMappingAlias, string producerAlias)
        {
            EnqueueNonAwaitableWorkQueueAction(() => {
                _errorManager.RemoveCycle(producerAlias);
            });
            EnqueueReconfigureAsync().IgnoreAwait(nameof(RemoveCyclicReferenceError));
        }

        /// <summary>
        /// A route exists when any channel whose source is the consumer alias has the producer
        /// alias as its full name; an unknown alias yields false.
        /// </summary>
        public bool ExistsInternalRouteBetween(string consumerMappingAlias, string producerAlias)
        {
            var channelsForSource = _model.SourceChannelManager.GetChannelsForSource(consumerMappingAlias);
            if (channelsForSource is null)
                return false;

            return channelsForSource.Any(channel => channel.FullName == producerAlias);
        }
    }
}
