/*
 * Keeps one DAQmx processing element on the engine in step with a set of channel models, using a
 * Lumberjack task proxy to build the task. CollectConfiguration rebuilds the task proxy from the
 * channels and stores the results as JSON strings, the auto-start flag and a desired
 * synchronization signal. GetConfiguration packages those stored values into an engine
 * configuration, and ConfigureProcessingElementAsync can push values one parameter at a time.
 * UpdateFromConfiguration binds ProcessingElement; until it has been bound, the methods that send
 * parameters or messages return without doing anything. Engine replies arrive through
 * TryHandleMessage, and the subscribed signal is changed only under a one-slot semaphore.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.PefSupervisor;
using IOPEFEngineMessages = NationalInstruments.PefSupervisor.IOPEFEngineMessages;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.DAQmx.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Lumberjack.Core.Services;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Class DAQmxProcessingElementProxy is a proxy class for the model class DAQmxProcessingElementModel.
    /// </summary>
    internal class DAQmxProcessingElementProxy : ProcessingElementProxy, IDisposable
    {
        #region Processing Element Specific Constants

        /// <summary>
        /// The first id names the same message type that TryHandleMessage matches by literal; the
        /// other two are wrapped by CreateMessage in SetAutoStartAsync and
        /// SimulateDAQPeExceptionForTestAsync.
        /// </summary>
        private const string CalibrationProgressMessageId = "CalibrationProgress";
        private const string SetAutoStartMessageId = "SetAutoStart";
        private const string SimulateErrorMessageId = "SimulateError";
        /// <summary>
        /// This type string is written into the configuration by GetConfiguration and is also the
        /// key UpdateFromConfiguration uses to pick its element, so the two must stay identical.
        /// </summary>
        private const string ProcessingElementType = "NI_DAQ";

        /// <summary>
        /// Processing element message accepted by DAQmx Task processing elements to query the attributes of the task.
        /// </summary>
        protected const string QueryAttributesMessageId = "QueryAttributes";

        /// <summary>
        /// Tag added to the transaction that updates the properties with the timing information read from the task.
        /// </summary>
        public const string TimingInformationTransactionTag = "SetNewTimingInformation";

        #endregion

        #region Members

        /// <summary>
        /// Signal currently subscribed on the engine element. Only SetSynchronizationSignalAsync
        /// changes it, while holding the lock. It starts as the null signal, so the first real
        /// change unsubscribes from the null signal before subscribing.
        /// </summary>
        private ProcessingElementSynchronizationSignal _subscribedSynchronizationSignal = ProcessingElementSynchronizationSignal.NullSynchronizationSignal;
        /// <summary>
        /// Signal the channels request, captured by CollectConfiguration from the first channel's
        /// service. GetConfiguration emits it and the linking checks compare it, but it is not
        /// passed to SetSynchronizationSignalAsync here.
        /// </summary>
        private ProcessingElementSynchronizationSignal _desiredSynchronizationSignal = ProcessingElementSynchronizationSignal.NullSynchronizationSignal;
        /// <summary>
        /// Initial count of one makes this an async mutex, so an unsubscribe/subscribe pair from
        /// one caller cannot interleave with another caller's pair. It is disposed by
        /// Dispose(true).
        /// </summary>
        private readonly SemaphoreSlim _syncDomainSynchronizationSignalLock = new SemaphoreSlim(1);
        /// <summary>
        /// Single callback slot, invoked after a QueryAttributes response is parsed successfully.
        /// </summary>
        private OnQueryConfigurationChanged _onQueryConfigurationChangedCallback;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Constructor used by Lumberjack when loading processing element proxies.
        /// </summary>
        /// <param name="model">The Model object for this proxy</param>
        /// <param name="taskProxy">Lumberjack task proxy that representsthe DAQmx task</param>
        /// 
        public DAQmxProcessingElementProxy(
            DAQmxProcessingElementModel model,
            Lumberjack.DAQmx.LumberjackTaskProxy taskProxy)
            : base(model)
        {
            // The same task proxy is reused for every collection, so each CollectTaskConfiguration
            // call clears and refills it rather than creating a new one.
            TaskProxy = taskProxy;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The JSON task configuration collected from the channels.
        /// </summary>
        protected string TaskConfiguration { get; private set; }

        /// <summary>
        /// The attribute query string of the task.
        /// </summary>
        protected string TaskQueryString { get; private set; }

        /// <summary>
        /// Whether the task should start automatically.
        /// </summary>
        protected bool AutoStart { get; private set; }

        /// <summary>
        /// The channel information string for the processing element.
        /// </summary>
        protected string ChannelInfo { get; private set; }

        /// <summary>
        /// Lumberjack task proxy that represents the DAQmx task.
        /// </summary>
        protected Lumberjack.DAQmx.LumberjackTaskProxy TaskProxy { get; }

        /// <summary>
        /// The JSON output reset value configuration collected from the channels.
        /// </summary>
        protected string OutputResetValueConfiguration { get; private set; }

        /// <summary>
        /// The JSON output source configuration collected from the channels.
        /// </summary>
        protected string OutputSourceConfiguration { get; private set; }

        /// <summary>
        /// The timing constraints computed during the last configuration collection.
        /// </summary>
        protected TimingConstraints LastTimingConstraints { get; private set; }

        #endregion

        #region Protected Methods
        /// <summary>
        /// The assertion expects the slot to be empty, so registering a second callback is flagged
        /// rather than silently chaining it.
        /// </summary>
        internal void RegisterQueryConfigurationCallback(OnQueryConfigurationChanged callback)
        {
            NationalInstruments.Core.Log.Assert(2669687328, _onQueryConfigurationChangedCallback == null, "Query Configuration callback already registered");
            _onQueryConfigurationChangedCallback = callback;
        }

        /// <inheritdoc/>
        protected override bool RegisterForMessageCallbacks
        {
            get { return true; }
        }

        /// <inheritdoc/>
        protected override bool TryHandleMessage(NationalInstruments.PefSupervisor.EngineCommand message)
        {
            // Each handled case falls through to the final return true; unknown message types go
            // to the base class, and its result is returned unchanged.
            switch (message.MessageType)
            {
                case "QueryAttributes":
                    {
                        // DAQmx Supervisor has completed execution of the query attributes message.
                        // Read the values of all configuration parameters and turn into the records
                        // that will be stored in the model object.

                        // Read the results and deserialize into proxy object's JObject field.
                        if (TaskProxy.TryParseQueryResponseString(message.Payload))
                        {
                            // The field is copied into a local so the null check and the call use
                            // the same reference, even if the field changes in between.
                            OnQueryConfigurationChanged callback = _onQueryConfigurationChangedCallback;
                            if (callback != null)
                            {
                                callback();
                            }
                        }
                        // When the response cannot be parsed, the callback is skipped, but the
                        // message still counts as handled.
                        break;
                    }
                case "CalibrationProgress":
                    // Handle updated progress from a calibration
                    var parameters = NationalInstruments.PefSupervisor.PefEngine.InflateCommandPayload<CalibrationProgressParameters>((string)message.Payload);
                    var calibrationProgressBar = this.Model.Host.GetCalibrationStateObserverEnvoyService();
                    // If the host offers no calibration observer, the null-conditional call drops
                    // the progress update without error.
                    calibrationProgressBar?.UpdateCalibrationProgressBar(parameters.NumberOfChannelsCalibrated);
                    break;
                default:
                    return base.TryHandleMessage(message);
            }

            // Both handled cases reach this line, telling the caller the message was consumed
            // here.
            return true;
        }

        /// <inheritdoc/>
        public bool HasLinkedProcessingElements => _desiredSynchronizationSignal.SynchronizationKind == IOPEFEngineMessages.SignalType.LabelName;

        /// <inheritdoc/>
        public bool IsProcessingElementLinked(DAQmxProcessingElementProxy other)
        {
            // Linking needs a label-name signal on this proxy, a different proxy instance, and
            // equal desired signals. For example, a proxy compared with itself returns false even
            // when it uses a label signal.
            return HasLinkedProcessingElements
                && other != this
                && other._desiredSynchronizationSignal == _desiredSynchronizationSignal;
        }

        /// <inheritdoc/>
        protected override async Task RemoveCoreAsync(CancellationToken cancellationToken)
        {
            // Switching to the null signal first releases any engine subscription before the base
            // removal runs; if nothing is subscribed, the helper returns at once.
            await SetSynchronizationSignalAsync(ProcessingElementSynchronizationSignal.NullSynchronizationSignal, cancellationToken);

            await base.RemoveCoreAsync(cancellationToken);

            return;
        }

        #endregion

        #region Public Methods

        /// <inheritdoc/>
        public override IOPEFEngineMessages.ProcessingElementConfiguration GetConfiguration(string nodeAlias)
        {
            // Before the first successful timing collection LastTimingConstraints is null, so the
            // downsampled rate sent is 0.
            var anticipatedSampleRate = LastTimingConstraints?.GetDownsampledRate() ?? 0;

            // These parameter names match the ones ConfigureProcessingElementAsync sets one at a
            // time, so both paths describe the same engine parameters.
            var parameters = new List<IOPEFEngineMessages.Parameter>
            {
                new IOPEFEngineMessages.Parameter("TaskConfigurationJSON", TaskConfiguration, StringParameter.AsJson),
                new IOPEFEngineMessages.Parameter("TaskName", TaskProxy.TaskName, StringParameter.AsString),
                new IOPEFEngineMessages.Parameter("AttributeUpdateJSON", string.Empty, StringParameter.AsString),
                new IOPEFEngineMessages.Parameter("Auto Start", AutoStart),
                new IOPEFEngineMessages.Parameter("ChannelInfo", ChannelInfo, StringParameter.AsJson),
                new IOPEFEngineMessages.Parameter("OutputResetValueConfigurationJson", OutputResetValueConfiguration, StringParameter.AsJson),
                new IOPEFEngineMessages.Parameter("OutputSourceConfigurationJson", OutputSourceConfiguration, StringParameter.AsJson),
                new IOPEFEngineMessages.Parameter("AttributeQueryJSON", TaskQueryString, StringParameter.AsString),
                new IOPEFEngineMessages.Parameter("Downsampled Rate", anticipatedSampleRate),
            };

            var signals = new List<IOPEFEngineMessages.Signal>();
            // A signal entry is added only for a non-null desired signal, always on port 1. With
            // no signal the list stays empty rather than null.
            if (_desiredSynchronizationSignal != ProcessingElementSynchronizationSignal.NullSynchronizationSignal)
            {
                signals.Add(new IOPEFEngineMessages.Signal
                {
                    SignalName = _desiredSynchronizationSignal.EngineAlias,
                    SignalPort = 1,
                    SignalType = _desiredSynchronizationSignal.SynchronizationKind
                });
            }

            // The engine alias is empty while no element is bound, for example before
            // UpdateFromConfiguration has run.
            return new IOPEFEngineMessages.ProcessingElementConfiguration
            {
                ProcessingElementType = ProcessingElementType,
                Parameters = parameters,
                EngineAlias = ProcessingElement?.EngineAlias ?? string.Empty,
                NodeAlias = nodeAlias,
                Signals = signals,
            };
        }

        /// <inheritdoc/>
        public override void UpdateFromConfiguration(IReadOnlyList<IProcessingElement> configurations)
        {
            // The count goes up on every call, before the lookup, so it rises even if the lookup
            // below throws.
            ++ConfigurationCount;
            // Single throws when zero or several configurations carry the NI_DAQ type, so exactly
            // one matching element must be present.
            ProcessingElement = configurations.Single(c => c.ProcessingElementTypeId == ProcessingElementType);
        }

        /// <inheritdoc/>
        public override void CollectConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken)
        {
            // A cancellation at entry leaves every stored property exactly as it was from the
            // previous collection.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Task configuration is collected first because it clears and refills TaskProxy; the
            // query string is read only after that rebuild.
            TaskConfiguration = CollectTaskConfiguration(channels, cancellationToken);
            TaskQueryString = TaskProxy.QueryString;
            // Auto-start is true only when the test session is not in the Started state and no
            // TEDS scan is running. For example, a Started session gives false whatever the scan
            // state is.
            AutoStart = (Model.Host.GetSharedExportedValue<ITestSession>().State != TestSessionState.Started)
                && !Model.ServiceScopingEnvoy.IsTedsScanInProgress();

            var subsystemChannels = new List<SubsystemChannel>();
            foreach (var channelModel in channels)
            {
                // For each channel the single output tagged as a DAQmx producer is taken. Channels
                // with none are skipped, and SingleOrDefault throws if a channel has two such
                // outputs.
                var producerChannel = channelModel.ChannelAdapter
                    .Outputs
                    .SingleOrDefault(o => (o as IDAQProcessingElementInfo)?.ProcessingElementType == DAQmxProcessingElementType.DAQmx);
                if (producerChannel != null)
                {
                    subsystemChannels.Add(producerChannel);
                }
            }

            // Only the first channel's service sets the desired signal. With no channels, the
            // signal from the previous collection stays in place.
            if (channels.Any())
            {
                var channelModel = channels.First();
                var service = channelModel.QueryService<IChannelService>().First();
                _desiredSynchronizationSignal = service.SynchronizationSignal;
            }
            ChannelInfo = BuildChannelInfoString(subsystemChannels);

            // Each collector checks the token on its own, so a cancellation part-way through can
            // leave earlier properties freshly set and later ones empty.
            OutputResetValueConfiguration = CollectOutputResetValueConfiguration(channels, cancellationToken);
            OutputSourceConfiguration = CollectOutputSourceConfiguration(channels, cancellationToken);
        }

        /// <inheritdoc/>
        public override async Task InitializeAsync(CancellationToken cancellationToken)
        {
            // Pushes a blank setup: empty task strings, the literal channel info "empty",
            // auto-start off and the null signal. The output configurations are sent with whatever
            // the properties hold, which is null before any collection.
            await ConfigureProcessingElementAsync(
                taskName: string.Empty,
                taskConfiguration: string.Empty,
                taskQueryString: string.Empty,
                autoStart: false,
                channelInfo: "empty",
                synchronizationSignal: ProcessingElementSynchronizationSignal.NullSynchronizationSignal,
                cancellationToken);
        }

        /// <summary>
        /// Sends the given values as individual parameters after adjusting the subscription. It
        /// returns early when cancelled or when no element is bound yet.
        /// </summary>
        private async Task ConfigureProcessingElementAsync(
            string taskName,
            string taskConfiguration,
            string taskQueryString,
            bool autoStart,
            string channelInfo,
            ProcessingElementSynchronizationSignal synchronizationSignal,
            CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested || ProcessingElement == null)
            {
                return;
            }

            // The order is oddly significant in these commands, so do not reorder or parallelize them!
            await SetSynchronizationSignalAsync(synchronizationSignal, cancellationToken);
            // Each parameter call is awaited before the next starts, which keeps the strict
            // sequence required above.
            await ProcessingElement.SetParameterAsync("TaskName", taskName, StringParameter.AsString, cancellationToken);
            await ProcessingElement.SetParameterAsync("TaskConfigurationJSON", taskConfiguration, StringParameter.AsJson, cancellationToken);
            await ProcessingElement.SetParameterAsync("AttributeUpdateJSON", string.Empty, StringParameter.AsJson, cancellationToken);
            await ProcessingElement.SetParameterAsync("Auto Start", autoStart, cancellationToken);
            await ProcessingElement.SetParameterAsync("ChannelInfo", channelInfo, StringParameter.AsJson, cancellationToken);
            // The two output configurations come from the stored properties, not from arguments,
            // so they reflect the last CollectConfiguration.
            await ProcessingElement.SetParameterAsync("OutputResetValueConfigurationJson",this.OutputResetValueConfiguration, StringParameter.AsJson, cancellationToken);
            await ProcessingElement.SetParameterAsync("OutputSourceConfigurationJson", OutputSourceConfiguration, StringParameter.AsJson, cancellationToken);
            await ProcessingElement.SetParameterAsync("AttributeQueryJSON", taskQueryString, StringParameter.AsJson, cancellationToken);
            // The downsampled rate is always sent as 0.0 here, whereas GetConfiguration derives it
            // from LastTimingConstraints.
            await ProcessingElement.SetParameterAsync("Downsampled Rate", 0.0, cancellationToken);
        }

        /// <summary>
        /// Copies actual values from the queried task back into the subsystem and channel models on
        /// a UI activity, inside one tagged transaction.
        /// </summary>
        internal async Task HandleQueryConfigurationChangedAsync(IEnumerable<IChannelModel> channels)
        {
            // This is a lazy sequence, so the services are looked up again each time it is
            // enumerated, both by Any and by the foreach below.
            var channelServices = channels.Select(c => c.QueryService<IChannelService>().First());

            // Distinct ensures each subsystem is queried only once. For example, three channels
            // sharing one subsystem produce a single QueryTiming call.
            var uniqueSubsystems = channelServices.Select(s => s.ChannelSubsystemModel).Where(m => m != null).Distinct().ToList();
            await this.Model.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriorityToken.ToToken(AsyncTaskPriority.LocalTask), "Update actual sample rates", _ =>
            {
                this.Model.TransactionManager.TransactTopLevelAndDiscard(
                    "Update properties from the task",
                    () =>
                    {
                        try
                        {
                            // The tag marks this transaction with TimingInformationTransactionTag
                            // so code that sees it can recognize it as a timing update from the
                            // task; both null-conditionals skip tagging when no transaction is
                            // active.
                            this.Model.TransactionManager?.ActiveCompositeTransaction?.AddTag(new BasicTag(TimingInformationTransactionTag));

                            if (channelServices.Any())
                            {
                                // The streamed rate is computed once and handed to every
                                // subsystem; subsystem timing is queried before any individual
                                // channel.
                                var anticipatedSampleRate = LastTimingConstraints.GetStreamedRate(TaskProxy);
                                foreach (var subsystem in uniqueSubsystems)
                                {
                                    subsystem.QueryTiming(TaskProxy, anticipatedSampleRate);
                                }

                                foreach (var channel in channelServices)
                                {
                                    channel.QueryChannel(TaskProxy);
                                }
                            }
                        }
                        catch (JsonTaskQueryManager.AttributeNotRetrievedException)
                        {
                            // By the time we query, the task may have been disposed.  Ignore the problem.
                        }
                    });

                // The activity body does all its work synchronously, so it returns an already
                // completed task.
                return System.Threading.Tasks.Task.CompletedTask;
            });
        }

        /// <summary>
        /// Sets whether the task controlled by this processing element should start automatically when the engine is placed into Run mode.
        /// </summary>
        /// <remarks>
        /// Uses the SetAutoStart message.
        /// </remarks>
        /// <param name="autoStart">Whether the task should start automatically</param>
        /// <param name="taskController">The task controller to use when reporting any error</param>
        /// <param name="cancellationToken">Cancellation source. Request cancellation to abort operation.</param>
        /// <returns>A task that completes when the message is complete</returns>
        public async Task SetAutoStartAsync(bool autoStart, ITaskController taskController, CancellationToken cancellationToken)
        {
            // A cancelled call returns before the message is built, so nothing is sent and no
            // error is reported.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // JValue formats the flag as the JSON literal true or false, with Formatting.None
            // keeping the payload compact.
            string message = CreateMessage(SetAutoStartMessageId, new JValue(autoStart).ToString(Formatting.None));
            try
            {
                // The null check sits inside the try, but a null element simply returns without
                // sending anything.
                if (ProcessingElement == null)
                {
                    return;
                }

                await ProcessingElement.SendMessageAsync(message, IntPtr.Zero, cancellationToken);
            }
            catch (NationalInstruments.CBSCommon.CodedException ex)
            {
                // Only CodedException is caught. Its code and resolved text are reported through
                // the controller as an error, on the UI if needed, and other exceptions propagate
                // to the caller.
                await Model.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Report error sending message", () =>
                {
                    using (MessageContext messageContext = new MessageContext(Model))
                    {
                        DAQmxProcessingElementController.ReportMessage(
                            Model.Host,
                            Model,
                            taskController,
                            taskController.ErrorCategory,
                            ex.Code,
                            ex.ResolvedErrorMessage,
                            messageContext,
                            NationalInstruments.SourceModel.MessageSeverity.Error);
                    }
                });
            }
        }

        private DAQmxProcessingElementController DAQmxProcessingElementController
        {
            get
            {
                // The controller is looked up on every access; the cast throws if the host's
                // controller is of another type.
                return (DAQmxProcessingElementController)Model.Host.GetProcessingElementModel().GetController();
            }
        }

        /// <summary>
        /// Simulates a DAQmx exception for testing purposes.
        /// </summary>
        public async Task SimulateDAQPeExceptionForTestAsync(ITaskController taskController, string errorLocation, int errorCode, string errorText, CancellationToken cancellationToken, bool? isWarning = null)
        {
            if (cancellationToken.IsCancellationRequested || ProcessingElement == null)
            {
                return;
            }

            // When no flag is given, positive codes count as warnings and zero or negative codes
            // as errors. For example, 200 gives true and -200 gives false.
            isWarning = isWarning ?? errorCode > 0;
            // The payload carries location, code, text and the resolved warning flag as one
            // compact JSON object.
            var jsonObject = new Newtonsoft.Json.Linq.JObject() { { "ErrorLocation", errorLocation }, { "Code", errorCode }, { "Text", errorText }, { "IsWarning", isWarning.Value } };
            string message = CreateMessage(SimulateErrorMessageId, jsonObject.ToString(Formatting.None));

            try
            {
                await ProcessingElement.SendMessageAsync(message, IntPtr.Zero, cancellationToken);
            }
            catch (NationalInstruments.CBSCommon.CodedException ex)
            {
                await Model.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Report error sending message", () =>
                {
                    using (MessageContext messageContext = new MessageContext(Model))
                    {
                        DAQmxProcessingElementController.ReportMessage(
                            Model.Host,
                            Model,
                            taskController,
                            taskController.ErrorCategory,
                            ex.Code,
                            ex.ResolvedErrorMessage,
                            messageContext,
                            NationalInstruments.SourceModel.MessageSeverity.Error);
                    }
                });
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Collects the channel configuration for all channels
        /// </summary>
        /// <param name="channels">The collection of channels</param>
        /// <param name="cancellationToken">Request cancellation to abort operation.</param>
        /// <returns>A string containing the JSON containing the current channel configuration</returns>
        private string CollectTaskConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return string.Empty;
            }

            // A fresh GUID string is passed on each clear, and all channels are then configured
            // onto the emptied task proxy.
            TaskProxy.ClearConfiguration(Guid.NewGuid().ToString());

            // ToList makes sure each channel's service is queried only once, even though the list
            // is enumerated several times below.
            var channelServices = channels.Select(c => c.QueryService<IChannelService>().First()).ToList();
            foreach (var channel in channelServices)
            {
                channel.ConfigureChannel(TaskProxy);
            }

            if (channelServices.Any())
            {
                var model = channelServices.FirstOrDefault()?.ChannelSubsystemModel;
                // If the first service has no subsystem, an unrooted one, or one with no timing
                // owner, an empty string is returned. The channels stay configured on TaskProxy,
                // and LastTimingConstraints keeps its old value.
                if (model == null || !model.Rooted || model.TimingOwner == null)
                {
                    return string.Empty;
                }

                // The constraints are built from every service, but timing is applied through the
                // first service alone, using the acquisition rate.
                LastTimingConstraints = new TimingConstraints(channelServices);
                channelServices.First().ConfigureTiming(TaskProxy, LastTimingConstraints.GetAcquisitionRate());
            }

            string taskConfiguration;
            // With no channels this still runs, saving the just-cleared task as JSON.
            TaskProxy.InternalSaveTaskToString(string.Empty, TaskStringFormat.JSON, out taskConfiguration);

            return taskConfiguration;
        }

        /// <summary>
        /// Collects the output reset value configuration for all output channels
        /// </summary>
        /// <param name="channels">The collection of channels</param>
        /// <param name="cancellationToken">Request cancellation to abort operation.</param>
        /// <returns>A string containing the JSON containing the current output reset value configuration</returns>
        private static string CollectOutputResetValueConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken)
        {
            // The result is a JSON array, one entry per output channel; with no output channels it
            // is an empty array.
            if (cancellationToken.IsCancellationRequested)
            {
                return string.Empty;
            }

            var outputResetValueConfigurations = new List<OutputResetValueConfiguration>();
            foreach (var outputChannelService in GetOutputChannelServices(channels))
            {
                var outputResetValueConfiguration = outputChannelService.GetOutputResetValueConfiguration();
                outputResetValueConfigurations.Add(outputResetValueConfiguration);
            }

            // Entries keep the order of the channels as they were enumerated.
            return Newtonsoft.Json.JsonConvert.SerializeObject(outputResetValueConfigurations);
        }

        /// <summary>
        /// Serializes the ConsumerSourceConfigurations for the OutputChannelServices in the collection of channels into a JSON string
        /// </summary>
        /// <param name="channels">Channels to serialize the ConsumerSourceConfigurations</param>
        /// <param name="cancellationToken">Request cancellation to abort operation.</param>
        /// <returns>A string containing the JSON string containing the current output ConumerSourceConfigurations</returns>
        private static string CollectOutputSourceConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return string.Empty;
            }

            var consumerSourceConfigurations = new List<ConsumerSourceConfiguration>();
            foreach (var outputChannelService in GetOutputChannelServices(channels))
            {
                var outputSourceConfiguration = outputChannelService.GetOutputSourceConfiguration();
                consumerSourceConfigurations.Add(outputSourceConfiguration);
            }

            // The order matches CollectOutputResetValueConfiguration, because both walk the same
            // filtered sequence.
            return Newtonsoft.Json.JsonConvert.SerializeObject(consumerSourceConfigurations);
        }

        /// <summary>
        /// Retrieves all OuputChannelServices from a collection of channels
        /// </summary>
        /// <param name="channels">The collection of channels</param>
        /// <returns>All OuputChannelServices from the collection</returns>
        private static IEnumerable<OutputChannelService> GetOutputChannelServices(IEnumerable<IChannelModel> channels)
        {
            // Only the first IChannelService of each channel is examined; channels whose service
            // is not an OutputChannelService are left out.
            return channels.Select(c => c.QueryService<IChannelService>().First()).OfType<OutputChannelService>();
        }

        private async Task SetSynchronizationSignalAsync(ProcessingElementSynchronizationSignal synchronizationSignal, CancellationToken cancellationToken)
        {
            // If cancellation happens while waiting, WaitAsync throws before the try block, so
            // Release is never called for a slot that was not acquired.
            await _syncDomainSynchronizationSignalLock.WaitAsync(cancellationToken);
            try
            {
                // We can already be in the desired state.
                if (ProcessingElement == null
                    || _subscribedSynchronizationSignal == synchronizationSignal)
                {
                    // Returning here still goes through finally, so the lock is released on this
                    // path too.
                    return;
                }

                // The old signal is dropped before the new one is subscribed. The field is updated
                // only after both calls succeed, so an exception leaves it at the previous signal.
                await ProcessingElement.UnsubscribeFromSynchronizationSignalAsync(_subscribedSynchronizationSignal, cancellationToken);
                await ProcessingElement.SubscribeToSynchronizationSignalAsync(synchronizationSignal, cancellationToken);

                _subscribedSynchronizationSignal = synchronizationSignal;
            }
            finally
            {
                // Releasing in finally frees the lock on the early return and on exceptions from
                // either engine call.
                _syncDomainSynchronizationSignalLock.Release();
            }
        }
        #endregion

        #region IDisposable Support

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization follows the standard dispose pattern, because Dispose(true)
            // has already released the resources.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes this processing element
        /// </summary>
        /// <param name="disposing">Flag indicating if this should run the disposal routine or not</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The semaphore is the only resource this class disposes, and only on the
                // disposing path.
                _syncDomainSynchronizationSignalLock.Dispose();
            }
        }
        #endregion
    }

}
