/*
 * Groups channel controllers that can share one acquisition task and drives that task's chain of
 * processing element proxies: a DAQmx proxy, plus optional scaling and resampling proxies.
 * Controllers are added only for compatible channels. Each add or remove recomputes stream indices
 * from the sorted list of active channels and marks the task dirty, and TryCollectConfiguration
 * then pushes that list to every proxy and clears the flag. Calibration and TEDS scans go out as
 * single JSON messages, and their replies are applied to the requesting channels inside model
 * transactions. A private lock guards the controller set and the active-channel list, while
 * controller state is read under the model read lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CodedException = NationalInstruments.CBSCommon.CodedException;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Represents a DAQmx task configuration. If the task is actively running, it also represents a Datalogging and Supervisory task.
    /// </summary>
    internal class TaskController : ITaskController
    {
        /// <summary>
        /// Gets the process element proxies associated with this TaskController.
        /// </summary>
        internal IEnumerable<IProcessingElementProxy> ProcessingElementProxies
        {
            // Enumeration follows dictionary order, not the DAQmx, resampler, scaling chain;
            // SetupLinksAsync links that chain explicitly by type.
            get { return ProcessingElementProxiesByType.Values; }
        }

        /// <summary>
        /// Create always registers a DAQmx proxy, and the constructor relies on this entry when it
        /// registers the query-configuration callback.
        /// </summary>
        internal DAQmxProcessingElementProxy DAQmxProcessingElementProxy
        {
            get { return (DAQmxProcessingElementProxy)GetProcessingElementForType(DAQmxProcessingElementType.DAQmx); }
        }

        /// <inheritdoc />
        public DAQmxProcessingElementModel Model { get; }

        /// <inheritdoc />
        public IReadOnlyCollection<IProcessingElementCommonController> Controllers
        {
            get
            {
                lock (_collectionLock)
                {
                    // Returns a copy taken under the lock, so callers can enumerate it while other
                    // threads add or remove controllers.
                    return _controllers.ToList();
                }
            }
        }

        /// <inheritdoc />
        public IReadOnlyCollection<IChannelModel> ActiveChannels
        {
            // Returns the live list rather than a copy; CollectActiveChannels clears and refills
            // it in place.
            get { return _activeChannels; }
        }

        /// <summary>
        /// Rebuilds the active-channel list from controllers that are active and whose
        /// SubsystemInfo is a channel model, sorted by ChannelModelSourceComparer. A channel's
        /// position in this list is the stream index used by UpdateControllerStreamIndex and by
        /// UpdateLinkNodeInfo.
        /// </summary>
        private void CollectActiveChannels()
        {
            lock (_collectionLock)
            {
                _activeChannels.Clear();
                // Controllers takes the same lock again, which works because a monitor lock can be
                // re-entered by the thread that already holds it.
                var activeChannels = Controllers
                    .Where(c => IsActive(c) && c.SubsystemInfo is IChannelModel)
                    .Select(o => o.SubsystemInfo)
                    .Cast<IChannelModel>()
                    .OrderBy(c => c, ChannelModelSourceComparer.Instance);

                _activeChannels.AddRange(activeChannels);
            }
        }

        /// <inheritdoc />
        public string ErrorCategory
        {
            get { return string.Format(CultureInfo.InvariantCulture, "DAQmxFlexLoggerError/{0}", ErrorCategoryIdentifier); }
        }

        /// <inheritdoc />
        public string ErrorCategoryIdentifier { get; }

        /// <inheritdoc />
        public bool TryAddControllers(List<IChannelModel> channels, GetControllersForChannel getControllers)
        {
            // Iterates a copy so that claimed channels can be removed from the caller's list. The
            // channels left in that list are the ones this task could not take: null entries, or
            // channels whose scaling support or channel service is incompatible.
            var tasksUpdated = false;

            var matchingChannels = channels.ToList();
            foreach (var channel in matchingChannels)
            {
                if (channel == null || !IsCompatible(channel))
                {
                    continue;
                }

                // Removing the channel tells the caller it has been claimed, so it is not offered
                // to another task.
                channels.Remove(channel);

                // The delegate runs outside the lock, and only adding its result is locked.
                // Because _controllers is a hash set, a controller that is already present is not
                // added twice.
                var newControllers = getControllers(channel);

                lock (_collectionLock)
                {
                    _controllers.AddRange(newControllers);
                    tasksUpdated = true;
                }
            }

            // Stream indices and the dirty flag are updated once after all channels are processed,
            // not once per channel.
            if (tasksUpdated)
            {
                UpdateControllerStreamIndex();
                _isDirty = true;
            }

            return tasksUpdated;
        }

        /// <inheritdoc />
        public bool TryGetController(string aliasName, out IProcessingElementCommonController controller)
        {
            // The snapshot is taken and the collection lock released before the model read lock is
            // acquired, so the two locks are not held together here.
            var controllers = Controllers;

            using (Model.AcquireModelReadLock())
            {
                // String.Equals on strings is an ordinal, case-sensitive comparison; if two
                // controllers share a FullName, the first one in the snapshot wins.
                controller = controllers.FirstOrDefault(c => c.SubsystemInfo.FullName.Equals(aliasName));
                return controller != null;
            }
        }

        /// <inheritdoc />
        public bool TryDirtyController(IProcessingElementCommonController controller, bool force)
        {
            // With force set, the task is marked dirty even for a controller it does not hold.
            if (!Controllers.Contains(controller) && !force)
            {
                return false;
            }

            _isDirty = true;
            return true;
        }

        /// <inheritdoc />
        public bool TryRemoveController(IProcessingElementCommonController controller)
        {
            lock (_collectionLock)
            {
                // A controller this task does not hold returns false and is left untouched.
                if (!_controllers.Contains(controller))
                {
                    return false;
                }

                _controllers.Remove(controller);
            }

            // Once the removed channel drops out of the active list, the stream indices of the
            // remaining controllers shift down.
            UpdateControllerStreamIndex();

            // The removed controller is invalidated and unlinked, so it no longer refers to this
            // task's stream.
            controller.Valid = false;
            controller.SetLinkNodeInfo(null);

            _isDirty = true;
            return true;
        }

        /// <inheritdoc />
        public async Task<bool> TryInitializeAsync(CancellationToken cancellationToken, bool waitForReconfigure = false)
        {
            // The initialize pass is awaited in full before the commit pass starts, so no proxy
            // commits before every proxy has initialized.
            await this.ProcessingElementProxies.ForEachAsync(
                    async (proxy) =>
                    {
                        await proxy.InitializeAsync(cancellationToken);
                    });

            if (waitForReconfigure)
            {
                await this.ProcessingElementProxies.ForEachAsync(
                    async (proxy) =>
                    {
                        await proxy.CommitConfigurationAsync(cancellationToken);
                    });
            }

            // Returns true whenever both passes complete without throwing.
            return true;
        }

        /// <inheritdoc />
        public bool TryCollectConfiguration(IMessageContext context, CancellationToken cancellationToken)
        {
            // Configuration is gathered only after a change has marked the task dirty; otherwise
            // nothing is sent and false is returned.
            if (!_isDirty)
            {
                return false;
            }

            // Active channels are refreshed first, so every proxy receives the same current list.
            CollectActiveChannels();
            this.ProcessingElementProxies.ForEach(
                proxy =>
                {
                    proxy.CollectConfiguration(ActiveChannels, cancellationToken);
                });

            // The flag is cleared only after all proxies have collected, so an exception from a
            // proxy leaves the task dirty for the next call.
            _isDirty = false;
            return true;
        }

        /// <inheritdoc />
        public async Task SetAutoStartAsync(bool autoStart, CancellationToken cancellationToken)
        {
            await this.DAQmxProcessingElementProxy.SetAutoStartAsync(autoStart, this, cancellationToken);
        }

        public async Task SimulateDAQPeExceptionForTestAsync(CancellationToken cancellationToken,
            string errorLocation, int errorCode, string errorText, bool? isWarning = null)
        {
            await this.DAQmxProcessingElementProxy.SimulateDAQPeExceptionForTestAsync(this, errorLocation, errorCode, errorText, cancellationToken, isWarning);
        }

        /// <inheritdoc />
        public virtual async Task<ICalibrationResult> CalibrateChannelsAsync(
            IEnumerable<ICalibrationRequester> channelsToCalibrate,
            IMessageContext context,
            CancellationToken cancellationToken)
        {
            // An empty request or an already cancelled token yields the invalid result without
            // sending anything.
            if (!channelsToCalibrate.Any() || cancellationToken.IsCancellationRequested)
            {
                return CalibrationResult.InvalidCalibrationResult;
            }

            DAQmxProcessingElementType processingElementType;
            string messageId;
            string messageArgs;
            // The builder, filled in by each channel, chooses the target processing element type,
            // the message id and the JSON arguments; false means no message could be compiled.
            if (!TryCompileCalibrationMessage(
                channelsToCalibrate,
                out processingElementType,
                out messageId,
                out messageArgs))
            {
                return CalibrationResult.InvalidCalibrationResult;
            }

            var outgoingMessage = ProcessingElementProxy.CreateMessage(messageId, messageArgs);

            var responseValues = Enumerable.Empty<double>();
            try
            {
                // If no proxy is registered for the chosen type, GetProcessingElementForType
                // returns the null proxy instead.
                var responseValue = await GetProcessingElementForType(processingElementType)
                                                .SendMessageAsync(outgoingMessage, cancellationToken);
                // The reply is parsed as a JSON array of doubles, which ApplyCalibrationResult
                // matches to channels by position.
                responseValues = JsonConvert.DeserializeObject<double[]>(responseValue);
            }
            catch (CodedException ex)
            {
                // A coded error is not rethrown. It is reported to the UI without awaiting, and
                // the method still returns a result, built from the empty value sequence.
                var errorMessage = ex.ResolvedErrorMessage;

                // The engine's timeout code is replaced with a localized timeout message; any
                // other code keeps its resolved message.
                if (ex.Code == CalibrationTimeoutErrorCode)
                {
                    errorMessage = LocalizedStrings.CalibrationOperationTimedOut;
                }

                this.Model.Host.GetSharedExportedValue<ScheduledActivityManager>()
                    .RunUIActivityIfNecessaryAsync("Report calibration error", async () =>
                    {
                        DAQmxProcessingElementController.ReportMessage(Model.Host, Model, this, ErrorCategory,
                                                                       ex.Code, errorMessage, context);
                    })
                    .IgnoreAwait("CalibrateChannelsAsync");
            }

            return new CalibrationResult(channelsToCalibrate, responseValues);
        }

        private static bool TryCompileCalibrationMessage(IEnumerable<ICalibrationRequester> channels, out DAQmxProcessingElementType processingElement, out string messageId,
            out string messageArgs)
        {
            var calibrationRequestBuilder = new JsonCalibrationRequestBuilder();

            // Every channel writes its part into one shared builder, so the whole set becomes a
            // single message.
            channels.ForEach(channel => channel.ConfigureCalibrationRequest(calibrationRequestBuilder));
            return calibrationRequestBuilder.TryCompileCalibrationMessage(out processingElement, out messageId, out messageArgs);
        }

        /// <inheritdoc />
        public virtual void ApplyCalibrationResult(ICalibrationResult calibrationResult)
        {
            // When no channel requested calibration, nothing is applied and no transaction is
            // opened.
            if (!calibrationResult.Channels.Any())
            {
                return;
            }

            using (var transaction = Model.TransactionManager.BeginTransaction("Complete calibration request"))
            {
                // The calibration result will track response values in corresponding indices for each channels that requested calibration.
                for (var channelIndex = 0; channelIndex < calibrationResult.Channels.Count(); channelIndex++)
                {
                    var channel = calibrationResult.Channels.ElementAt(channelIndex);

                    // Values are paired with channels by index. When the result is not valid,
                    // every channel is completed with null instead of a value.
                    var responseValue = calibrationResult.Valid
                                            ? calibrationResult.Values.ElementAt(channelIndex)
                                            : (double?)null;

                    channel.CompleteCalibrationRequest(responseValue);
                    // Registers a post-transaction side effect that calls
                    // CompleteCalibrationRequest again with null for this channel.
                    Model.TransactionManager.AttachAnonymousPostTransactionSideEffect(
                        Model,
                        () => { channel.CompleteCalibrationRequest(null); });
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Sends one TEDS scan message for all requesters to the DAQmx proxy. Each requester is
        /// then mapped to the reply entry with the same physical channel name.
        /// </summary>
        public async Task<IDictionary<ITedsScanRequester, TedsInformation>> RequestTedsScanAsync(
            IEnumerable<ITedsScanRequester> tedsScanRequesters,
            IMessageContext context,
            CancellationToken cancellationToken)
        {
            // An empty request or a cancelled token returns an empty map without sending a
            // message.
            if (!tedsScanRequesters.Any() || cancellationToken.IsCancellationRequested)
            {
                return new Dictionary<ITedsScanRequester, TedsInformation>();
            }

            var tedsScanRequestBuilder = new JsonTedsScanRequestBuilder();
            foreach (var channel in tedsScanRequesters)
            {
                channel.ConfigureTedsScanRequest(tedsScanRequestBuilder);
            }

            tedsScanRequestBuilder.CompileTedsScanRequestMessage(out string messageId, out string messageArgs);
            var outgoingMessage = ProcessingElementProxy.CreateMessage(messageId, messageArgs);

            var responseValue = new List<TedsInformation>();
            try
            {
                var responseValueList = await GetProcessingElementForType(DAQmxProcessingElementType.DAQmx)
                    .SendMessageAsync(outgoingMessage, cancellationToken);
                responseValue = JsonConvert.DeserializeObject<List<TedsInformation>>(responseValueList);
            }
            catch (CodedException ex)
            {
                // Errors are reported without awaiting and are not rethrown. The response list
                // stays empty, so every requester maps to null.
                Model.Host.GetSharedExportedValue<ScheduledActivityManager>()
                    .RunUIActivityIfNecessaryAsync("Report teds information request error", async () =>
                    {
                        DAQmxProcessingElementController.ReportMessage(Model.Host, Model, this, ErrorCategory,
                            ex.Code, ex.ResolvedErrorMessage, context);
                    })
                    .IgnoreAwait("RequestTedsScanAsync");
            }

            var tedsInformationMap = new Dictionary<ITedsScanRequester, TedsInformation>();

            foreach (var requester in tedsScanRequesters)
            {
                var requesterPhysicalChannelName = requester.PhysicalChannelName;
                // SingleOrDefault gives null when no entry matches and throws if two entries share
                // the physical channel name.
                var matchingTedsInformation =
                    responseValue.SingleOrDefault(r => r.PhysicalChannelName == requesterPhysicalChannelName);
                // The indexer overwrites, so a requester listed twice ends up with a single entry.
                tedsInformationMap[requester] = matchingTedsInformation;
            }

            return tedsInformationMap;
        }

        public void ApplyTedsScanResult(
            IDictionary<ITedsScanRequester, TedsInformation> tedsInformationMap)
        {
            // An empty map opens no transaction.
            if (!tedsInformationMap.Keys.Any())
            {
                return;
            }

            // One timestamp is taken before the loop, so every requester in this scan gets the
            // same completion time.
            var completionTime = DateTime.UtcNow;

            using (var transaction = Model.TransactionManager.BeginTransaction("Complete teds scan request"))
            {
                transaction.AddTag(new BasicTag(TedsScanTransactionTag));

                foreach (var tedsScanRequester in tedsInformationMap.Keys)
                {
                    tedsScanRequester.CompleteTedsScanRequest(tedsInformationMap[tedsScanRequester], completionTime);
                    // After the transaction, a side effect clears each requester's TEDS scan
                    // messages.
                    Model.TransactionManager.AttachAnonymousPostTransactionSideEffect(
                        tedsScanRequester,
                        () => { tedsScanRequester.ClearTedsScanMessages(); });
                }

                transaction.Commit();
            }
        }

        private DAQmxProcessingElementController DAQmxProcessingElementController
        {
            // Looks up the host's processing element controller on every access; it is used to
            // report calibration and TEDS errors.
            get { return (DAQmxProcessingElementController)Model.Host.GetProcessingElementModel().GetController(); }
        }

        /// <summary>
        /// Sets each controller's StreamIndex to the position of its SubsystemInfo, compared by
        /// reference, in the freshly collected active list. For example, with active channels [A,
        /// B], the controller for B gets 1. A controller with no match gets whatever IndexOf
        /// returns for no match.
        /// </summary>
        private void UpdateControllerStreamIndex()
        {
            CollectActiveChannels();

            lock (_collectionLock)
            {
                foreach (var controller in _controllers)
                {
                    controller.StreamIndex =
                        _activeChannels.IndexOf(channel => ReferenceEquals(controller.SubsystemInfo, channel));
                }
            }
        }

        /// <summary>
        /// Gets the process element proxy that owns a processing element of type processingElementType.
        /// </summary>
        protected IProcessingElementProxy GetProcessingElementForType(DAQmxProcessingElementType processingElementType)
        {
            IProcessingElementProxy proxy;
            // A missing type returns NullProcessingElementProxy.Instance rather than null, so
            // callers can use the result directly.
            if (!ProcessingElementProxiesByType.TryGetValue(processingElementType, out proxy))
            {
                return NullProcessingElementProxy.Instance;
            }

            return proxy;
        }

        /// <inheritdoc />
        public void SetValid(bool valid)
        {
            // A controller ends up valid only if validity is requested, it has link-node info and
            // it is active; passing false invalidates every controller.
            var controllers = Controllers;

            using (Model.AcquireModelReadLock())
            {
                foreach (var controller in controllers)
                {
                    controller.Valid = valid && controller.LinkNodeInfo != null && IsActive(controller);
                }
            }
        }

        /// <inheritdoc />
        public void UpdateLinkNodeInfo()
        {
            var controllers = Controllers;

            using (Model.AcquireModelReadLock())
            {
                foreach (var controller in controllers)
                {
                    // Inactive controllers are invalidated and unlinked, and are not given a
                    // stream.
                    if (!IsActive(controller))
                    {
                        controller.Valid = false;
                        controller.SetLinkNodeInfo(null);
                        continue;
                    }

                    // The subsystem info must implement IDAQProcessingElementInfo, because its
                    // processing element type selects the proxy.
                    var processingElementProxy = GetProcessingElementForInputOutput(controller.SubsystemInfo);

                    // The index is found by name through MatchingUserAlias rather than by
                    // reference, so a controller for a derived output maps to its source channel's
                    // position. When nothing matches, the controller's link info is left
                    // unchanged.
                    var streamIndex = ActiveChannels.IndexOf(MatchingUserAlias(controller));
                    if (streamIndex >= 0)
                    {
                        processingElementProxy.UpdateLinkNodeInfo(controller, streamIndex);
                    }
                }
            }
        }

        /// <summary>
        /// A channel matches when the controller's name equals the channel's name, or equals one of
        /// the unscaled, resampled or output-channel aliases derived from that name.
        /// </summary>
        private static Func<IChannelModel, bool> MatchingUserAlias(IProcessingElementCommonController controller)
        {
            return c => (controller.FullName == c.FullName) ||
                        (controller.FullName == UnscaledOutputInfoUtilities.UnscaledOutputInstance.GetUnscaledUserAlias(c.FullName)) ||
                        (controller.FullName == UnscaledOutputInfoUtilities.ResampledOutputInstance.GetUnscaledUserAlias(c.FullName)) ||
                        (controller.FullName == UnscaledOutputInfoUtilities.OutputChannelInstance.GetUnscaledUserAlias(c.FullName));
        }

        private IProcessingElementProxy GetProcessingElementForInputOutput(ISubsystemChannel info)
        {
            var daqPeInfo = (IDAQProcessingElementInfo)info;
            return GetProcessingElementForType(daqPeInfo.ProcessingElementType);
        }

        private bool SupportsScaling
        {
            // Scaling is supported exactly when Create added a scaling proxy.
            get { return ProcessingElementProxiesByType.ContainsKey(DAQmxProcessingElementType.ScalingAndCalibration); }
        }

        /// <summary>
        /// A channel is accepted only if its scaling support equals this task's and every existing
        /// controller's channel service accepts it. An empty task accepts any channel whose scaling
        /// support matches.
        /// </summary>
        private bool IsCompatible(IChannelModel other)
        {
            // First throws if the channel exposes no IChannelService.
            var otherService = other.QueryService<IChannelService>().First();
            if (otherService.SupportsScaling != SupportsScaling)
            {
                return false;
            }

            var tasks = Controllers;
            if (!tasks.Any())
            {
                return true;
            }

            foreach (var controller in tasks)
            {
                var service = controller.SubsystemInfo.QueryService<IChannelService>().First();
                if (service != null && !service.IsCompatible(otherService))
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc />
        public void ClearErrors(IMessageContext context)
        {
            // Clears model messages raised by this task. On each active channel it clears messages
            // raised by any task controller, not only this one.
            context.ClearMessagesWhere(Model, message => message.OriginatingSourceAsObject == this, callerMemberName: "ClearErrors");
            ActiveChannels.OfType<Element>().ForEach(c =>
                                   context.ClearMessagesWhere(
                                           c,
                                           message => message.OriginatingSourceAsObject is ITaskController,
                                           callerMemberName: "ClearErrors"));
        }

        private bool IsActive(IProcessingElementCommonController controller)
        {
            // IsActive reads model state, so it runs under the model read lock.
            using (Model.AcquireModelReadLock())
                return controller.IsActive();
        }

        /// <inheritdoc />
        public void HandleError(int errorCode)
        {
            using (var transaction = Model.TransactionManager.BeginTransaction("Clean up after error"))
            {
                // Several channels can share one subsystem; Distinct makes each subsystem handle
                // the error only once, and a null subsystem is skipped.
                foreach (var channelSubsystem in ActiveChannels
                                                 .Select(c => c.QueryService<IChannelService>().First())
                                                 .Select(c => c.ChannelSubsystemModel).Distinct())
                {
                    channelSubsystem?.HandleError();
                }

                transaction.Commit();
            }
        }

        public IReadOnlyList<ProcessingElementConfiguration> GetProcessingElementConfigurations(string nodeAlias)
        {
            var returnValue = new List<ProcessingElementConfiguration>();

            // Proxies that return no configuration for the node are left out of the result.
            foreach (var proxy in ProcessingElementProxies)
            {
                var peConfiguration = proxy.GetConfiguration(nodeAlias);
                if (peConfiguration != null)
                {
                    returnValue.Add(peConfiguration);
                }
            }

            return returnValue;
        }

        public void UpdateProcessingElementConfigurations(IReadOnlyList<IProcessingElement> processingElements)
        {
            // Every proxy receives the full list and picks out what applies to it.
            foreach (var proxy in ProcessingElementProxies)
            {
                proxy.UpdateFromConfiguration(processingElements);
            }
        }

        public async Task SetupLinksAsync(CancellationToken cancellationToken)
        {
            var pefEngine = Model.Host.PefEngine();

            // Setup InitialCallback for supervisory PEs (DAQmx, Scaling, and Resampling)
            foreach (var proxy in ProcessingElementProxies)
            {
                await proxy.AddInitialCallbacksAsync(cancellationToken);
            }

            // Setup links between supervisory PEs
            ProcessingElementProxy prevProcessingElement = DAQmxProcessingElementProxy;
            // The chain runs DAQmx, then the resampler if present, then scaling if present; with
            // no resampler, scaling links straight to DAQmx. The type pattern also rejects the
            // null proxy returned for a missing type.
            if (GetProcessingElementForType(DAQmxProcessingElementType.Resampler)
                    is ResamplerProcessingElementProxy resamplerProxy)
            {
                await ProcessingElementProxy.LinkProcessingElementsAsync(pefEngine, DAQmxProcessingElementProxy, resamplerProxy, cancellationToken);
                prevProcessingElement = resamplerProxy;
            }

            if (GetProcessingElementForType(DAQmxProcessingElementType.ScalingAndCalibration)
                    is ScalingProcessingElementProxy scalingProxy)
            {
                await ProcessingElementProxy.LinkProcessingElementsAsync(pefEngine, prevProcessingElement, scalingProxy, cancellationToken);
            }
        }

        /// <summary>
        /// Remove any processing elements of this TaskController from the PE engine.
        /// </summary>
        public async Task RemoveProcessingElementsAsync(CancellationToken cancellationToken)
        {
            // Proxies are removed one at a time, each awaited before the next.
            foreach (var processingElementProxy in ProcessingElementProxies)
            {
                await processingElementProxy.RemoveAsync(cancellationToken);
            }
        }

        /// <inheritdoc />
        public bool OwnsProcessingElement(IProcessingElement processingElement)
        {
            return ProcessingElementProxies.Any(proxy => proxy.OwnsProcessingElement(processingElement));
        }

        /// <inheritdoc />
        public IReadOnlyCollection<string> ProcessingElementAliases
        {
            get
            {
                // Proxies without an engine alias are left out.
                var result =
                    ProcessingElementProxies.Select(proxy => proxy?.EngineAlias)
                                             .WhereNotNull()
                                             .ToList();

                return result;
            }
        }

        /// <summary>
        /// Registered with the DAQmx proxy in the constructor. It resends the current active
        /// channels without awaiting, so failures are not observed by this caller.
        /// </summary>
        private void DAQProcessingElementQueryConfigurationChanged()
        {
            DAQmxProcessingElementProxy.HandleQueryConfigurationChangedAsync(ActiveChannels)
                .IgnoreAwait("DAQProcessingElementQueryConfigurationChanged");
        }

        /// <summary>
        /// Guards _controllers and _activeChannels; it is always taken for a short step and never
        /// held across an await.
        /// </summary>
        private readonly object _collectionLock = new object();
        private readonly HashSet<IProcessingElementCommonController> _controllers = new HashSet<IProcessingElementCommonController>();
        private readonly List<IChannelModel> _activeChannels = new List<IChannelModel>();
        /// <summary>
        /// Set by adds, removes and TryDirtyController, and cleared only by
        /// TryCollectConfiguration.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// The proxies dictionary must contain a DAQmx entry, because that proxy's callback is
        /// registered here.
        /// </summary>
        protected TaskController(DAQmxProcessingElementModel model, Dictionary<DAQmxProcessingElementType, IProcessingElementProxy> proxies)
        {
            Model = model;
            // A new GUID per instance makes ErrorCategory unique to this task, so the errors it
            // reports can be matched to it.
            ErrorCategoryIdentifier = Guid.NewGuid().ToString();

            ProcessingElementProxiesByType = proxies;

            DAQmxProcessingElementProxy.RegisterQueryConfigurationCallback(DAQProcessingElementQueryConfigurationChanged);
        }

        /// <summary>
        /// Always creates the DAQmx proxy with its own task proxy. It adds scaling when requested,
        /// and adds resampling only when requested and the resampling feature toggle is on.
        /// </summary>
        public static TaskController Create(DAQmxProcessingElementModel model, bool supportsScaling, bool supportsResampling)
        {
            var processingElements = new Dictionary<DAQmxProcessingElementType, IProcessingElementProxy>()
            {
                {
                    DAQmxProcessingElementType.DAQmx,
                    new DAQmxProcessingElementProxy(model, new LumberjackTaskProxy(Guid.NewGuid().ToString()))
                }
            };

            if (supportsScaling)
            {
                processingElements[DAQmxProcessingElementType.ScalingAndCalibration] =
                    new ScalingProcessingElementProxy(model);
            }

            if (supportsResampling && FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled)
            {
                processingElements[DAQmxProcessingElementType.Resampler] =
                    new ResamplerProcessingElementProxy(model);
            }

            return new TaskController(model, processingElements);
        }

        /// <summary>
        /// Assigned only in the constructor; the set of proxy types is fixed for the life of the
        /// task.
        /// </summary>
        private IReadOnlyDictionary<DAQmxProcessingElementType, IProcessingElementProxy> ProcessingElementProxiesByType { get; set; }

        public const string GetCalibrationStatisticsMessageId = "Get Calibration Statistics";
        public const string PerformBridgeCalibrationMessageId = "PerformBridgeCalibration";
        public const string ScanForTedsMessageId = "ScanForTeds";
        /// <summary>
        /// Added as a tag to the transaction that completes a TEDS scan.
        /// </summary>
        public const string TedsScanTransactionTag = "CompleteScanForTeds";

        // This calibration timeout error code comes from the PE engine and is not defined in a codebase that we control.
        private const int CalibrationTimeoutErrorCode = 12;
    }
}
