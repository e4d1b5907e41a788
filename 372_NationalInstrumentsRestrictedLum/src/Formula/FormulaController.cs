/*
 * Runs a formula channel on a processing engine. On first configure it creates a formula
 * processing element and a resampler element, links every resampler output to the formula input,
 * commits them, and queues all current consumers. Model events such as added or removed consumers,
 * property changes, link updates, cyclic-reference notices and renames only record pending
 * consumers under a lock and request a reconfigure. Each reconfigure pass drains those sets,
 * validates the consumers and derives a common sample rate. It pushes parameters to both elements
 * when something changed or a full update was forced through _forcePeReconfigures. Alias renames
 * are queued and applied in one batch once a 500 ms UI timer stops being restarted.
 */
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using NationalInstruments.Core;
using NationalInstruments.CBSCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Hmi.Core;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resampler;
using NationalInstruments.Lumberjack.Core.CycleDetection;
using NationalInstruments.PefSupervisor;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Composition;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Diagnostics;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    [DebuggerDisplay("Formula '{_formulaModel.Producer.UserAlias}', text: {_formulaModel.FormulaText}")]
    public class FormulaController
        : SourceModelProcessingElementController
        , IParticipatesInCycleDetection
        , IFormulaController
        , ISystemManagerObserver
        , IRenameSubscriber
    {
        /// <summary>
        /// Lifecycle of the controller: ConfigureAsync acts only in Constructed, ReconfigureAsync
        /// acts only in Configured, and ReconfigureInternalAsync stops early once Removed is set by
        /// RemoveProcessingElementsAsync.
        /// </summary>
        private enum State
        {
            Constructed,
            Configured,
            Removed
        }

        private State _configurationStatus;
        private readonly FormulaModel _formulaModel;
        /// <summary>
        /// Holds the mapping full names of consumers flagged by cycle detection.
        /// GetErrorForConsumerAsync checks this set first, so a cyclic consumer reports the
        /// cyclic-reference code before any other error.
        /// </summary>
        private readonly HashSet<string> _consumersWithCyclicReference = new HashSet<string>();
        private readonly FormulaErrorManager _formulaErrorManager;

        /// <summary>
        /// Holds the concatenated producer channel strings sent to the resampler on the last valid
        /// PE update. Null or empty forces a PE update and a resampler reset on the next pass, and
        /// the value is cleared whenever a pass turns out invalid.
        /// </summary>
        private string _lastProducerChannels;
        
        /// <summary>
        /// Pending work sets filled by event handlers under _collectionLock.
        /// ReconfigureInternalAsync swaps each one for a fresh set instead of clearing it, so
        /// handlers that fire during the await-heavy pass write into the new sets and their work is
        /// picked up on the following pass.
        /// </summary>
        private HashSet<IConsumerSubsystemChannel> _consumersToValidate = new HashSet<IConsumerSubsystemChannel>();
        private HashSet<IConsumerSubsystemChannel> _consumersToAdd = new HashSet<IConsumerSubsystemChannel>();
        private HashSet<IConsumerSubsystemChannel> _consumersToRemove = new HashSet<IConsumerSubsystemChannel>();
        private readonly object _collectionLock = new object();
        
        /// <summary>
        /// Rename requests collected by AliasRenamedAsync under _aliasLock and drained as a single
        /// batch by HandleAliasRenames.
        /// </summary>
        private readonly Queue<AliasRenameRequest> _aliasRenameRequests = new Queue<AliasRenameRequest>();
        private readonly object _aliasLock = new object();
        /// <summary>
        /// Debounce timer on the UI dispatcher. Each rename stops and restarts it, so it fires 500
        /// ms after the last rename of a burst rather than once per rename.
        /// </summary>
        private readonly PlatformDispatcherTimer _batchRenameTimer;
        /// <summary>
        /// When false, the timer only stops itself and queued renames wait until HandleAliasRenames
        /// is called directly.
        /// </summary>
        internal bool HandleRenamesAutomatically { get; set; } = true;

        /// <summary>
        /// Flag holding 0 or 1, set with CompareExchange(1, 0) by callers that need the PE
        /// parameters resent even when the consumers are unchanged. The reconfigure pass reads it
        /// and resets it to 0 in one atomic step, so a request that arrives after that read leaves
        /// it at 1 for the next pass.
        /// </summary>
        private int _forcePeReconfigures;
        internal const string FormulaProcessingElementTypeId = "NI_FORMULA_PLUGIN";
        /// <summary>
        /// When set, this value in seconds is sent as the resampler history length instead of the
        /// one computed by SampleRateCalculator.
        /// </summary>
        internal double? ResamplerHistorySizeOverride;
        /// <summary>
        /// Upper bound in Hz on the effective rate when the resampler is in use; a computed 250000
        /// Hz is clamped to 100000 Hz.
        /// </summary>
        public const double MaximumResamplerRate = 100000.0;

        /// <summary>
        /// Hands the error manager to the model and registers for system manager changes and alias
        /// renames. RemoveControllerAsync undoes both registrations and disposes the timer.
        /// </summary>
        public FormulaController(FormulaModel model)
            : base(model)
        {
            _formulaModel = model;
            _formulaErrorManager = new FormulaErrorManager(model, base.OnPeError);
            _formulaModel.ErrorManager = _formulaErrorManager;
            _configurationStatus = State.Constructed;
            //Delay between PE reconfigures.
            CollatingReconfiguresDelay = 150;
            _formulaModel.Host.ActivePefSystemManager().AddSystemManagerObserver(this);
            _formulaModel.Host.ActiveSystemReflector().GetRenameHelper().SubscribeToRenames(this);

            _batchRenameTimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(500), PlatformDispatcher.UIDispatcher,
                PlatformDispatcherPriority.ContextIdle, OnBatchRenameTimerFired);
        }

        internal bool IsConfigured => _configurationStatus == State.Configured;
        internal bool IsRemoved => _configurationStatus == State.Removed;

        /// <summary>
        /// Accepts a producer only if it is not the formula's own output (compared by full name),
        /// is valid, has a data type in the formula's supported set and is user visible. A null
        /// producer gives false. If the model has no producer, the self check passes for any named
        /// producer.
        /// </summary>
        public static bool IsValidAsFormulaConsumer(IFormulaModel model, ProducerChannelController producer)
        {
            if (producer == null)
            {
                return false;
            }

            var isNotSelf = producer.Model.FullName != model.Producer?.FullName;
            var isTypeSupported = ValriTorHelpers.IsTypeSupported(FormulaModel.GetSupportedDataTypes(), producer.Model.DataType);
            return isNotSelf
                && producer.Valid
                && isTypeSupported
                && producer.Model.IsUserVisible;
        }

        //Configure method, which makes a call to the internal reconfigure. The reconfigure internal is
        //called multiple times to ensure all consumers are available before determining PE settings.
        //If the PE settings call is odd or out of batch, we may receive error messages from the engine.
        protected override async Task ConfigureAsync()
        {
            LumberjackEventSource.Log.ControllerConfigureAsyncStart("FormulaController");
            // A second call after configuration, or any call after removal, does nothing, so the
            // two elements are created at most once per controller.
            if (_configurationStatus != State.Constructed)
            {
                LumberjackEventSource.Log.ControllerConfigureAsyncStop("FormulaController", "State is not constructed");
                return;
            }

            var engineSupervisor = _formulaModel.Host.PefEngine();

            //Create placeholders for required elements.
            var node = await engineSupervisor.GetGroupSupervisorNodeAsync("localhost", EngineShutdownToken);
            // Collects the elements in creation order so one loop below can add both to the node
            // and register both with the controller.
            List<IProcessingElement> processingElements = new List<IProcessingElement>();

            //Create all processing elements up front to ensure process create is called for all engines prior to multi-engine validation.
            var formulaProcessingElement = await engineSupervisor.CreateProcessingElementAsync(FormulaProcessingElementTypeId, EngineShutdownToken);
            processingElements.Add(formulaProcessingElement);
            // Digital producers send "Digital"; every other producer type sends "Analog". The
            // parameter is set before the element is added to the node.
            if (formulaProcessingElement != null)
            {
                await formulaProcessingElement.SetParameterAsync(
                    "ProducerType",
                    _formulaModel.FormulaProducerType == FormulaProducerType.Digital ? "Digital" : "Analog",
                    StringParameter.ImmutableByInterface,
                    EngineShutdownToken);
            }

            var resamplerProcessingElement = await engineSupervisor.CreateProcessingElementAsync("NI_RESAMPLER", EngineShutdownToken);
            processingElements.Add(resamplerProcessingElement);

            // Any missing piece ends configuration while the state is still Constructed, so later
            // ReconfigureAsync calls return early and nothing is linked or committed.
            if (node == null || resamplerProcessingElement == null || formulaProcessingElement == null)
            {
                LumberjackEventSource.Log.ControllerConfigureAsyncStop("FormulaController", "node, resampler or formula pe is null");
                return;
            }
            
            //format x/y channel corresponds to 'Resampler' IO name
            await NodeConfigurationAsync(formulaProcessingElement);
            // Starts the resampler with the default producer configuration. The real per-channel
            // configuration is only sent by ReconfigureInternalAsync after the consumers have been
            // validated.
            await resamplerProcessingElement.SetResamplerProducerConfigurationAsync(
                ResamplerProducerConfiguration.DefaultConfiguration,
                EngineShutdownToken);
            // Declares one resampler output channel per public name in the formula JSON; the
            // returned name map is not needed at this point.
            await SetResamplerChannelInfoAsync(resamplerProcessingElement, _formulaModel.JsonPublicNames);
            
            // Each element is added to the engine node and also registered with the controller.
            // GetAllProcessingElements later indexes OwnedProcessingElements by type id and
            // expects one formula entry and one resampler entry.
            foreach (var processingElement in processingElements)
            {
                await node.AddProcessingElementAsync(processingElement, EngineShutdownToken);
                await AddProcessingElementAsync(processingElement);
            }

            // Links every resampler output channel to the formula element's Input, so consumers
            // routed to the resampler reach the formula already resampled.
            await engineSupervisor.AddLinkAsync(resamplerProcessingElement, "Output", "*",
                formulaProcessingElement, "Input", EngineShutdownToken);

            // Commits element creation, parameters and the link as one engine transaction before
            // any consumer is processed.
            await engineSupervisor.CommitTransactionAsync(EngineShutdownToken);

            // Points the formula producer's controller at the formula element's Output terminal.
            GetOrCreateControllerForProducer(_formulaModel.Producer).SourceLinkInfo = GetLinkNodeInfo(_formulaModel.Producer);
            // Every existing consumer is treated as newly added. The first pass therefore
            // registers and validates each one, and it forces a PE update because consumersToAdd
            // is not empty.
            foreach (var c in _formulaModel.Consumers)
            {
                _consumersToAdd.Add(c);
            }

            //Update dependent values to mark as static for configuration.
            _formulaModel.UpdateDependentPropertiesAfterStateChange(rewireChildren: false);
            // Runs while the state is still Constructed. ReconfigureAsync would ignore that state,
            // so the internal pass is called directly.
            await ReconfigureInternalAsync();

            // Configured is set only after the first pass finishes. Reconfigures enqueued
            // meanwhile return early in ReconfigureAsync, but their pending sets stay filled for
            // the next pass.
            Configured = true;
            _configurationStatus = State.Configured;
            LumberjackEventSource.Log.ControllerConfigureAsyncStop("FormulaController");
        }

        //Reconfigure call defaults to our internal implementation.
        protected override async Task ReconfigureAsync()
        {
            LumberjackEventSource.Log.ControllerReconfigureAsyncStart("FormulaController");
            // Skips the pass until ConfigureAsync has finished and after removal. The pending
            // consumer sets are left untouched for a later pass.
            if (_configurationStatus != State.Configured)
            {
                LumberjackEventSource.Log.ControllerReconfigureAsyncStop("FormulaController", "state is not configured");
                return;
            }

            await ReconfigureInternalAsync();
            LumberjackEventSource.Log.ControllerReconfigureAsyncStop("FormulaController");
        }

        /// <summary>
        /// Performs one reconfigure pass. It drains the pending consumer sets, turns consumers into
        /// error codes, decides whether the whole configuration is valid and computes a common
        /// sample rate. When something changed, it sends the formula JSON, channel names and
        /// resampler settings before reconfiguring both elements. In either outcome the producer
        /// and all consumer controllers get their validity set.
        /// </summary>
        private async Task ReconfigureInternalAsync()
        {
            var formulaProducer = _formulaModel.Producer;
            Log.Assert(3654240120, formulaProducer != null, "Formula producer cannot be null when attempting to reconfigure.");
            
            //This call removes duplicate or unnecessary errors at configuration.
            await _formulaErrorManager.ClearDefaultCategoryAsync();
            
            // Checked after the awaited clear, so a removal that finished during that await stops
            // the pass before any element is touched.
            if (IsRemoved)
                return;

            HashSet<IConsumerSubsystemChannel> allConsumers;

            // Snapshot taken under the model read lock, so the rest of the pass works on a fixed
            // consumer list.
            using (_formulaModel.AcquireModelReadLock())
            {
                allConsumers = new HashSet<IConsumerSubsystemChannel>(_formulaModel.Consumers);
            }
            
            //This section guards against conflicts with newly arriving consumers we haven't validated.
            //Save the PE configuration for after the FP is updated. The PE settings do not need to
            //be updated if the consumers don't change.
            HashSet<IConsumerSubsystemChannel> consumersToAdd;
            HashSet<IConsumerSubsystemChannel> consumersToRemove;
            HashSet<IConsumerSubsystemChannel> consumersToValidate;
            // Each pending set is handed over and replaced in one locked step. Handlers that add
            // afterwards fill the new sets, which the next pass picks up.
            lock (_collectionLock)
            {
                consumersToAdd = _consumersToAdd;
                _consumersToAdd = new HashSet<IConsumerSubsystemChannel>();

                consumersToRemove = _consumersToRemove;
                _consumersToRemove = new HashSet<IConsumerSubsystemChannel>();

                consumersToValidate = _consumersToValidate;
                // It's possible that some consumers have been removed since we added
                // them to consumersToValidate, in which case we don't need to validate
                consumersToValidate.IntersectWith(allConsumers);

                _consumersToValidate = new HashSet<IConsumerSubsystemChannel>();
            }

            // A PE update is needed when a full update was forced (the flag is read and cleared
            // atomically), when consumers were added or removed, or when no producer channel list
            // has been stored yet. Example: a pass after only a link update, with the flag at 0
            // and a stored channel list, skips the parameter block and only reapplies validity.
            var peReconfigureNecessary = Interlocked.CompareExchange(ref _forcePeReconfigures, 0, 1) == 1
                                         || consumersToAdd.Count > 0
                                         || consumersToRemove.Count > 0
                                         || string.IsNullOrEmpty(_lastProducerChannels);
            
            // Removals run before additions. ComponentAdded and ComponentRemoved never leave a
            // consumer in both sets, so this order cannot cancel a consumer that was just added.
            foreach (var consumer in consumersToRemove)
            {
                UnRegisterConsumer(consumer);
                _formulaModel.ErrorManager.ClearErrorsForKnownFormulaConsumersAndNotify(consumer.MappingFullName);
            }

            // Every newly added consumer is validated in this pass, even if no link update arrived
            // for it.
            foreach (var consumer in consumersToAdd)
            {
                RegisterConsumer(consumer);
                consumersToValidate.Add(consumer);
            }

            // Only consumers in consumersToValidate get fresh codes: 0 when usable, otherwise an
            // ErrorCode value.
            var actualConsumers = await ValidateConsumersAsync(consumersToValidate);
            _formulaModel.ErrorManager.UpdateFormulaConsumerErrors(actualConsumers);

            // Any recorded error, empty formula text or a disabled formula output makes the whole
            // configuration invalid, not only the failing consumer.
            bool invalidConfiguration = _formulaModel.ErrorManager.HasErrors()
                || string.IsNullOrEmpty(_formulaModel.FormulaText) || formulaProducer.Disabled;
            var consumerRatesAndTypes = new Dictionary<string, Tuple<double, ValriTor>>();

            // One link target is shared by all consumers: the resampler Input when
            // ShouldUseResampler is true, otherwise the formula element's Input.
            var consumerLinkNodeInfo = GetConsumerLinkNodeInfo();
            var consumerControllers = allConsumers.Select(c => GetOrCreateControllerForConsumer(c)).ToList();
            // The publicNames of all the consumers that are part of the Formula's Json
            var jsonPublicNames = _formulaModel.JsonPublicNames;
            // Check if all consumers we have correspond to an entry in the Json
            invalidConfiguration |= consumerControllers.Any(controller => !jsonPublicNames.Contains(controller.MappingFullName.GetPublicName()));
            // Maps each consumer's public name to its mapping full name, so the JSON order can
            // later be turned back into aliases.
            var consumerControllerPublicNameToMappingAlias = new Dictionary<string, string>();
            
            // On a valid configuration this fills the rate and type table keyed by mapping full
            // name and the public-name map, one entry per consumer. On an invalid one both stay
            // empty.
            foreach (var controller in consumerControllers)
            {
                if (invalidConfiguration)
                    controller.Valid = false;
                else
                {
                    controller.DestinationLinkInfo = consumerLinkNodeInfo;
                    controller.Valid = true;
                    consumerRatesAndTypes.Add(controller.MappingFullName, Tuple.Create(controller.SampleRate.StreamedRate, controller.DataType));
                    consumerControllerPublicNameToMappingAlias.Add(controller.MappingFullName.GetPublicName(), controller.MappingFullName);
                }
            }
            
            // A consumer whose acquired rate is NaN or infinite invalidates the configuration,
            // even though its entries were already added above.
            invalidConfiguration |= consumerControllers.Any(c => c.SampleRate.AcquiredRate.IsNanOrInfinity());

            if (invalidConfiguration)
            {
                //A common validation handler simplifies disabled call on validation fail,
                consumerControllers.SafeForEach(c => c.Valid = false);
            }

            // Stays Invalid unless a rate is computed below, and an Invalid rate also marks the
            // configuration invalid.
            var effectiveSampleRate = SampleRate.Invalid;

            var rateCalculator = new SampleRateCalculator(consumerRatesAndTypes);
            // The rate-difference warning is refreshed on every pass from whatever
            // consumerRatesAndTypes holds, which is empty if the loop saw an invalid
            // configuration.
            UpdateSampleRateDifferenceWarning(rateCalculator.HaveLargeRateDifference);
            if (!invalidConfiguration && consumerRatesAndTypes.Any() && _formulaModel.Host != null)
            {
                effectiveSampleRate = rateCalculator.GetSampleRateForRatesAndTypes();
                // Clamping applies only when the resampler is used. Example: 250000 Hz with the
                // resampler becomes 100000 Hz, while without the resampler the computed rate is
                // kept.
                if (ShouldUseResampler() && effectiveSampleRate.StreamedRate > MaximumResamplerRate)
                {
                    //Rate was too high.
                    effectiveSampleRate = SampleRate.WithSameRate(MaximumResamplerRate);
                }

                // A changed rate forces a PE update in this pass. It is also written to the model
                // on the UI thread, and that write later enqueues another full reconfigure from
                // its post-transaction side effect.
                if (formulaProducer.SampleRate != effectiveSampleRate)
                {
                    peReconfigureNecessary = true; //samplerates changed, cause reconfigure
                    await UpdateSampleRateAsync(formulaProducer, effectiveSampleRate);
                }
            }

            invalidConfiguration |= effectiveSampleRate.IsInvalid;

            // Both type ids were registered by ConfigureAsync; the dictionary is keyed by
            // ProcessingElementTypeId.
            var processingElementsDict = GetAllProcessingElements();
            var formulaProcessingElement = processingElementsDict[FormulaProcessingElementTypeId];
            var resamplerProcessingElement = processingElementsDict["NI_RESAMPLER"];

            var producerController = GetOrCreateControllerForProducer(_formulaModel.Producer);

            // When invalid, the producer is marked invalid and the resampler goes back to the
            // default configuration and is reconfigured. The stored channel list is cleared, so
            // the next valid pass resends everything and resets the resampler.
            if (invalidConfiguration)
            {
                producerController.Valid = false;

                //Toggle resampler off.
                await resamplerProcessingElement.SetResamplerProducerConfigurationAsync(ResamplerProducerConfiguration.DefaultConfiguration, EngineShutdownToken);
                _lastProducerChannels = string.Empty;

                await resamplerProcessingElement.ReconfigureAsync(IntPtr.Zero, EngineShutdownToken);
            }
            else
            {
                // Parameters are sent in a fixed order: JSON, channel count, unit, formula input
                // channel info, resampler output channel info, formula channel names, resampler
                // producer configuration, reset, block size, rate and history length. Then both
                // elements reconfigure, formula first.
                if (peReconfigureNecessary)
                {
                    await formulaProcessingElement.SetParameterAsync(
                        "Config",
                        _formulaModel.Json,
                        StringParameter.Default,
                        EngineShutdownToken);

                    await formulaProcessingElement.SetParameterAsync("ChannelCount", allConsumers.Count, EngineShutdownToken);

                    await formulaProcessingElement.SetParameterAsync("Unit",
                        _formulaModel.Producer?.Units,
                        StringParameter.ImmutableByInterface,
                        EngineShutdownToken);

                    //Configure the formula input.
                    var txFormulaInput = ChannelSpecificationExtensions.ChannelInfoForProducers(Subsystem.Producers.ToList());
                    
                    // Formula input channel info is sent only when the producers yield a non-empty
                    // description.
                    if (!string.IsNullOrEmpty(txFormulaInput))
                    {
                        await SetChannelInfoAsync(txFormulaInput, formulaProcessingElement);
                    }
                    // jsonPublicNames represents the order of input consumers. The resampler's output consumers should be ordered wrt the jsonPublicNames
                    // formulaControllerPublicNameToResamplerPublicName will be used to order the sortedResamplerConsumerChannelName

                    var formulaControllerPublicNameToResamplerPublicName =
                        await SetResamplerChannelInfoAsync(resamplerProcessingElement, jsonPublicNames);

                    // Puts the consumer aliases in JSON order by looking each public name up.
                    // Example: JSON [b, a] gives [alias of b, alias of a].
                    var sortedConsumerControllerMappingAliases = jsonPublicNames.Select(name => consumerControllerPublicNameToMappingAlias[name])
                        .ToList();
                    
                    // With the resampler, the formula reads the resampler's output channel names;
                    // without it, it reads the consumers' own aliases. Zip pairs the two lists by
                    // position and stops at the shorter one.
                    var useResampler = ShouldUseResampler();
                    var sortedResamplerConsumerChannelNames = sortedConsumerControllerMappingAliases.Zip(
                        formulaControllerPublicNameToResamplerPublicName["Output"],
                        (controllerAlias, resamplerAlias) => new {
                            controllerAlias,
                            resamplerAlias
                        })
                        .Select(pair => useResampler ? pair.resamplerAlias : pair.controllerAlias)
                        .ToArray();

                    await formulaProcessingElement.SetParameterAsync(
                        "ChannelNames",
                        sortedResamplerConsumerChannelNames,
                        EngineShutdownToken);

                    //Configure resampler input.
                    var producerChannelConfiguration = ResamplerProducerConfiguration.CreateConfiguration(
                        sortedConsumerControllerMappingAliases,
                        consumerRatesAndTypes,
                        _formulaModel.Host.ActivePefSystemManager());

                    await resamplerProcessingElement.SetResamplerProducerConfigurationAsync(
                        producerChannelConfiguration,
                        EngineShutdownToken);

                    // The joined producer channel strings act as a change fingerprint. The
                    // resampler receives Reset true only when the fingerprint differs from the
                    // stored one or none is stored, and the new one is stored afterwards.
                    var concatenatedChannelInfo = string.Join(string.Empty, producerChannelConfiguration.ProducerChannels);
                    var channelInfoHasChanged = string.IsNullOrEmpty(_lastProducerChannels) || !_lastProducerChannels.Equals(concatenatedChannelInfo, StringComparison.Ordinal);
                    await resamplerProcessingElement.SetParameterAsync("Reset", channelInfoHasChanged, EngineShutdownToken);
                    _lastProducerChannels = concatenatedChannelInfo;

                    //Resampler block size, resampler rate, history length.
                    var blockSize = SampleRateCalculator.GetResamplerBlockSize(effectiveSampleRate.StreamedRate);
                    // Block size is derived from the effective streamed rate by
                    // SampleRateCalculator; the same rate is then sent as the resample rate.
                    await resamplerProcessingElement.SetParameterAsync("Block Size (s)", blockSize, EngineShutdownToken);
                    await resamplerProcessingElement.SetParameterAsync("Resample Rate (Hz)", effectiveSampleRate.StreamedRate, EngineShutdownToken);
                    // An override set on the controller takes the place of the history length
                    // computed from the consumer rates.
                    if (ResamplerHistorySizeOverride.HasValue)
                    {
                        await resamplerProcessingElement.SetParameterAsync("History Length (s)", ResamplerHistorySizeOverride.Value, EngineShutdownToken);
                    }
                    else
                    {
                        //Calculate required history length at the end, used to update all configuration parameters to engine.
                        var requiredHistoryLength = rateCalculator.RequiredHistoryLength(Host);
                        await resamplerProcessingElement.SetParameterAsync("History Length (s)", requiredHistoryLength, EngineShutdownToken);
                    }

                    // The formula element is reconfigured before the resampler.
                    await formulaProcessingElement.ReconfigureAsync(IntPtr.Zero, EngineShutdownToken);
                    await resamplerProcessingElement.ReconfigureAsync(IntPtr.Zero, EngineShutdownToken);
                }

                // On every valid pass the producer is pointed back at the formula Output and
                // marked valid, even when the parameter block was skipped.
                producerController.SourceLinkInfo = GetProducerLinkNodeInfo();
                producerController.Valid = true;
            }
        }

        /// <summary>
        /// Subscribes through a weak event manager to the consumer controller's link updates, so
        /// the subscription does not keep this controller alive. If the consumer's source is itself
        /// a producer channel, this controller also becomes an observer of that producer.
        /// </summary>
        private void RegisterConsumer(IConsumerSubsystemChannel consumer)
        {
            WeakEventManager<ConsumerChannelController, EventArgs>.AddHandler(
                GetOrCreateControllerForConsumer(consumer),
                nameof(ProcessingElementController.LinkUpdatedEvent),
                OnLinkUpdated);

            //If the consumer is a producer, we need to be informed if its values change.
            if (Host.ActivePefSystemManager().GetProducerForFullName(consumer.MappingFullName) is ProducerSubsystemChannel producer)
            {
                producer.AddObserver(this);
            }
        }

        /// <summary>
        /// Mirrors RegisterConsumer, but uses GetControllerForConsumer rather than creating a
        /// controller, and removes the producer observer if the source is a producer channel.
        /// </summary>
        private void UnRegisterConsumer(IConsumerSubsystemChannel consumer)
        {
            //Remove event events on the way out.
            WeakEventManager<ConsumerChannelController, EventArgs>.RemoveHandler(
                GetControllerForConsumer(consumer),
                nameof(ProcessingElementController.LinkUpdatedEvent),
                OnLinkUpdated);

            //If the consumer is a producer, we need to be informed if its values change.
            if (Host.ActivePefSystemManager().GetProducerForFullName(consumer.MappingFullName) is ProducerSubsystemChannel producer)
            {
                producer.RemoveObserver(this);
            }
        }

        /// <summary>
        /// Sets the new rate on the formula producer inside a non-user transaction run on the UI
        /// thread. After commit, a side effect sets the force flag and enqueues a reconfigure, so
        /// the new rate leads to a full PE update.
        /// </summary>
        private async Task UpdateSampleRateAsync(ProducerSubsystemChannel producer, SampleRate effectiveSampleRate)
        {
            // Captured so the UI-thread callback works on this model.
            var actualModel = _formulaModel;

            // If we are called from OnProducersAddedOrRemoved more than once, we may be called a second time after the model is no longer rooted.
            // To avoid an assert on begin transaction in that case, schedule a task to run on the UI thread to make these model changes.
            await _formulaModel.Host.GetSharedExportedValue<ScheduledActivityManager>().RunCancellableUIActivityAsync(
                AsyncTaskPriorityToken.WorkerNormal, EngineShutdownToken, "update sample rate",
                (token) =>
                {
                    using (actualModel.AcquireModelReadLock())
                    {
                        // A model that is no longer rooted is left alone; returning here skips the
                        // transaction and the follow-up reconfigure.
                        if (!actualModel.Rooted)
                        {
                            return Task.CompletedTask;
                        }
                    }
                    using (var activeTransaction = actualModel.TransactionManager.BeginTransaction("update sample rate", TransactionPurpose.NonUser))
                    {
                        producer.SampleRate = effectiveSampleRate;
                        actualModel.TransactionManager.AttachNamedPostTransactionSideEffect(actualModel, $"SampleRateReconfigure", () =>
                        {
                            // Sample rate changes should trigger a full reconfiguration, rather than the
                            // reconfigure that is typically performed when a link is added.  Setting
                            // _forcePeReconfigures = 1 guarantees a full reconfiguration.
                            Interlocked.CompareExchange(ref _forcePeReconfigures, 1, 0);
                            base.EnqueueReconfigureAsync().IgnoreAwait($"{nameof(UpdateSampleRateAsync)}");
                        });
                        activeTransaction.Commit();
                    }

                    return Task.CompletedTask;
                });
        }

        /// <summary>
        /// Posts work to the UI thread that first clears any earlier large-rate-difference message
        /// on the formula producer and then adds a warning when the flag is set. The post is not
        /// awaited, so the pass does not wait for it.
        /// </summary>
        private void UpdateSampleRateDifferenceWarning(bool haveLargeRateDifference)
        {
            // Captures the producer now, so the posted action uses the producer of this pass.
            var producer = _formulaModel.Producer;
            _formulaModel.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(
                $"Report warning for consumer channels with large samplerate differences",
                () =>
                {
                    producer.ClearLumberjackMessagesByCode((int) ErrorCode.UnusableBecauseLargeSamplerateDifference);
                    if (haveLargeRateDifference)
                    {
                        //Add a warning message for channels with large differences in sample rates.
                        producer.ReportLumberjackMessage(
                            "Formula",
                            null,
                            (int) ErrorCode.UnusableBecauseLargeSamplerateDifference,
                            LocalizedStrings.Warning_LargeSampleRateDifference,
                            MessageSeverity.Warning);
                    }
                }).IgnoreAwait($"{nameof(UpdateSampleRateDifferenceWarning)}");
        }

        /// <summary>
        /// The link to the formula's consumer has updated, the validity of this channel must be tested.
        /// This callback is not called from the main thread, therefore we should let the main
        /// reconfigure path handle the reconfigure.
        /// </summary>
        private void OnLinkUpdated(object sender, EventArgs e)
        {
            // Senders other than a consumer channel controller are ignored.
            var controller = sender as ConsumerChannelController;
            if (controller == null)
                return;
            // Only queues the consumer here; validation happens in the reconfigure pass.
            lock (_collectionLock)
                _consumersToValidate.Add(controller.Subsystem);

            //Let the reconfigure happen while avoiding serious deadlocks.
            EnqueueReconfigureAsync().IgnoreAwait($"{nameof(OnLinkUpdated)}");
        }

        /// <summary>
        /// Checks consumers one at a time, each awaited in turn, and records every one of them,
        /// including those with code 0.
        /// </summary>
        private async Task<Dictionary<IConsumerSubsystemChannel, int>> ValidateConsumersAsync(IEnumerable<IConsumerSubsystemChannel> consumersToCheck)
        {
            // Create a dictionary with all consumers with the valid state, this is necessary when deleting the only channel
            var actualConsumers = new Dictionary<IConsumerSubsystemChannel, int>();
            foreach (var consumer in consumersToCheck)
            {
                //Check errors for the consumer. If the consumer has no error, the error is set to 0.
                int error = await GetErrorForConsumerAsync(consumer);
                actualConsumers.Add(consumer, error);
            }
            return actualConsumers;
        }

        /// <summary>
        /// Gets the error associated with an input consumer (if any).
        /// </summary>
        /// <param name="consumer">
        /// An <see cref="IConsumerSubsystemChannel"/> to check for an error
        /// </param>
        /// <returns>
        /// The error corresponding to the input consumer, or 0 if there are no errors.
        /// </returns>
        private async Task<int> GetErrorForConsumerAsync(IConsumerSubsystemChannel consumer)
        {        
            // Checks run in a fixed priority order and the first failure wins: cyclic reference,
            // missing producer, disabled, unavailable, invalid, unsupported type. Example: a
            // producer that is both disabled and invalid reports the disabled code.
            if (_consumersWithCyclicReference.Contains(consumer.MappingFullName))
            {                
                return (int)ErrorCode.UnusableBecauseCyclicReference;
            }
            
            var producer = Host.ActivePefSystemManager().GetProducerForFullName(consumer.MappingFullName);
            if (producer == null)
            {
                return (int)ErrorCode.NoChannelInLink;
            }
            if (producer.Disabled)
            {
                return (int)ErrorCode.UnusableBecauseChannelIsDisabled;
            }
            if (producer.Available == false)
            {
                return (int)ErrorCode.UnusableBecauseUnavailable;
            }
            // For producers owned by another subsystem, waits for their processing element
            // controller before validity is read. The formula's own producer skips this wait.
            if (producer.OwningSubsystem != _formulaModel)
            {
                await producer.WaitForProcessingElementControllerAsync();
            }
            if (producer.Valid() == false)
            {
                return (int)ErrorCode.UnusableBecauseInvalid;
            }
            // A type counts as unsupported when no supported type of the consumer matches the
            // producer's data type; an empty supported list therefore counts as unsupported.
            var isTypedUnsupported = consumer.SupportedDataTypes.All(t => t.SupportedType != producer.DataType);
            if (isTypedUnsupported)
            {
                return (int)ErrorCode.UnusableBecauseInvalidDataType;
            }

            return 0;
        }

        /// <summary>
        /// Producers of this subsystem link from the formula Output terminal and consumers link to
        /// the active input element. Channels that belong to neither give null.
        /// </summary>
        public override ILinkNodeInfo GetLinkNodeInfo(ISubsystemChannel info)
        {
            if (Subsystem.Producers.Contains(info))
            {
                return GetProducerLinkNodeInfo();
            }
            else if (Subsystem.Consumers.Contains(info))
            {               
                return GetConsumerLinkNodeInfo();
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Channel expression 0 on the Output terminal of the formula element.
        /// </summary>
        private ILinkNodeInfo GetProducerLinkNodeInfo()
        {
            return new LinkNodeInfo(0.ToChannelExpression(), "Output", GetPe(FormulaProcessingElementTypeId));
        }

        private LinkNodeInfo GetConsumerLinkNodeInfo()
        {
            return new LinkNodeInfo(0.ToChannelExpression(), "Input", GetActiveProcessingElementForConsumer());
        }
        /// <summary>
        /// Chooses between the resampler and the formula element at each call, so consumer links
        /// follow changes in the consumers' producers.
        /// </summary>
        private IProcessingElement GetActiveProcessingElementForConsumer()
        {
            var resamplerGroup = ShouldUseResampler() ? "NI_RESAMPLER" : FormulaProcessingElementTypeId;
            return GetPe(resamplerGroup);
        }

        /// <summary>
        /// Checks if we should use the resampler
        /// </summary>
        /// <returns> 
        /// <c>false</c> if we don't need to use the resampler; <c>true</c> if we do.
        /// </returns>
        private bool ShouldUseResampler()
        {
            // Producers are resolved again each time the sequence is enumerated, and this method
            // enumerates it several times.
            IEnumerable<IProducerSubsystemChannel> consumerProducers = GetProducersForConsumers();
            // If any consumer's producer cannot be resolved, the resampler is not used.
            if (consumerProducers.Any(producer => producer == null))
            {
                return false;
            }

            // XY data always goes through the resampler.
            if (consumerProducers.Any(producer => producer.DataType == CustomTypes.XY))
                return true;

            // More than one distinct rate needs the resampler. Example: producers at 1000 Hz and
            // 2000 Hz give two distinct rates, so the result is true.
            if (consumerProducers.Select(producer => producer.SampleRate).Distinct().Count() > 1)
                return true;

            //Finally check for differing sourcelink nodes between producers using the same sample rates
            var outputs = new List<string>();
            // With equal rates, sources on different engine elements or terminals still need the
            // resampler. Producers without link info are left out, so one known source plus
            // unknown ones gives false.
            foreach (var producer in consumerProducers)
            {
                ILinkNodeInfo sourceLinkNodeInfo = producer.GetProducerController()?.LinkNodeInfo;
                if (sourceLinkNodeInfo != null && sourceLinkNodeInfo.ProcessingElement != null)
                {
                    string output = $"{sourceLinkNodeInfo.ProcessingElement.EngineAlias}/{sourceLinkNodeInfo.Terminal}";
                    outputs.Add(output);
                }
            }
            return outputs.Distinct().Count() > 1;
        }

        /// <summary>
        /// Requests one output group named Output with one channel per JSON public name. The
        /// returned map holds the generated channel names per group, and ReconfigureInternalAsync
        /// reads its Output entry.
        /// </summary>
        private async Task<Dictionary<string, IList<string>>> SetResamplerChannelInfoAsync(IProcessingElement processingElement, IList<string> jsonPublicNames)
        {
            return await this.SetGenericProducerChannelInfoAsync(
                processingElement,
                new Dictionary<string, int> {
                    { "Output", jsonPublicNames.Count }
                });
        }
        
        /// <summary>
        /// Engine errors are dropped while the formula output is disabled; otherwise they go to the
        /// formula error manager.
        /// </summary>
        protected override void OnPeError(int code, string errorMessage, IProcessingElement processingElement, string errorCategory, MessageSeverity messageSeverity)
        {
            if (!_formulaModel.Producer.Disabled)
            {
                _formulaErrorManager.OnPeError(code, errorMessage, processingElement, errorCategory, messageSeverity);
            }
        }

        public Task ClearMessagesIfOldAsync()
        {
            return _formulaErrorManager.ClearMessagesIfOldAsync();
        }

        public Task ClearAllMessagesAsync()
        {
            return _formulaErrorManager.ClearAllMessagesAsync();
        }
        
        public override async Task OnConfigurationCommittingAsync()
        {
            //Clearing messages on configuration prevents bugs where a formula message appears from a test configure.
            await ClearAllMessagesAsync();
            await base.OnConfigurationCommittingAsync();
        }

        /// <summary>
        /// Returns the first owned element with the given type id, searched under the processing
        /// element lock, or null when none matches.
        /// </summary>
        private IProcessingElement GetPe(string peIdentifier)
        {
            using (AcquireProcessingElementLock())
            {
                return OwnedProcessingElements.FirstOrDefault(pe =>
                    pe.ProcessingElementTypeId == peIdentifier);
            }
        }

        private IDictionary<string, IProcessingElement> GetAllProcessingElements()
        {
            return GetProcessingElementDictionary(false);
        }
        private IDictionary<string, IProcessingElement> GetAllProcessingElementsAndRemoveFromCollection()
        {
            return GetProcessingElementDictionary(true);
        }
        /// <summary>
        /// Builds a dictionary keyed by type id under the processing element lock. With
        /// removeFromCollection, the elements are also taken out of the owned collection inside the
        /// same locked section.
        /// </summary>
        private IDictionary<string, IProcessingElement> GetProcessingElementDictionary(bool removeFromCollection)
        {
            using (AcquireProcessingElementLock())
            {
                var dictionary = OwnedProcessingElements.ToDictionary(pe => pe.ProcessingElementTypeId);
                if (removeFromCollection)
                {
                    foreach (var processingElement in dictionary.Values)
                    {
                        OwnedProcessingElements.Remove(processingElement);
                    }
                }

                return dictionary;
            }
        }

        /// <summary>
        /// After base removal and clearing messages, takes the elements out of the owned collection
        /// and removes each from the engine. The state becomes Removed only after every removal has
        /// returned, because a coded exception propagates before that line.
        /// </summary>
        protected override async Task RemoveProcessingElementsAsync(ICompositionHost host)
        {
            await base.RemoveProcessingElementsAsync(host);
            await _formulaErrorManager.ClearAllMessagesAsync();
            var dictionary = GetAllProcessingElementsAndRemoveFromCollection();
            var pefEngine = host.PefEngine();
            try
            {
                foreach (var processingElement in dictionary)
                {
                    await pefEngine.RemoveProcessingElementAsync(processingElement.Value, EngineShutdownToken);
                }
            }
            catch (CodedException)
            {
                throw;
            }
            _configurationStatus = State.Removed;
        }

        /// <summary>
        /// Drops the rename and system manager subscriptions, then disposes the timer on the UI
        /// thread where it runs, and only then removes the base controller.
        /// </summary>
        protected override async Task RemoveControllerAsync(ICompositionHost host)
        {
            host.ActiveSystemReflector().GetRenameHelper().UnsubscribeFromRenames(this);
            host.ActivePefSystemManager().RemoveSystemManagerObserver(this);

            await _formulaModel.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("manage batch rename timer on UI thread",
                () => { _batchRenameTimer?.Dispose(); });

            await base.RemoveControllerAsync(host);
        }

        /// <summary>
        /// Refreshes producer error messages and clears all formula messages when the producer
        /// becomes disabled. It always enqueues a reconfigure, so a disabled producer is reflected
        /// on the consumers.
        /// </summary>
        public override void OnDisabledStateChanged(IProducerSubsystemChannel producer, bool isDisabled)
        {
            base.OnDisabledStateChanged(producer, isDisabled);
            
            //The formula producer always clears its errors on disable.
            _formulaModel.ErrorManager.RefreshProducerErrorMessages();

            if (isDisabled)
            {
                _formulaErrorManager.ClearAllMessagesAsync().IgnoreAwait($"{nameof(OnDisabledStateChanged)}");
            }
            
            //Reconfigure so that users see errors for disabled producers on consumers.
            EnqueueReconfigureAsync().IgnoreAwait($"{nameof(OnDisabledStateChanged)}");
        }

        /// <summary>
        /// Model collection changes go through the ModelCollectionChanged API, other model changes go through
        /// ModelPropertyChangedAsync.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, 
            TransactionItem transactionItem)
        {
            // Handle all possible options for a state change

            // This should always be the FormulaModel.
            if (modelElement is FormulaModel && propertyName == nameof(FormulaModel.FormulaText))
            {
                //Formula text changed, need to update formulaText, consumer internal names and
                //possibly sample rate.
                Interlocked.CompareExchange(ref _forcePeReconfigures, 1, 0);
                // Formula text changes force a full PE update, so the new JSON and channel names
                // are sent.
                RequestReconfigure();
                return;
            }
            
            // A mapping alias change only queues that consumer for revalidation without forcing a
            // PE update.
            if (modelElement is ConsumerSubsystemChannel && propertyName == nameof(ConsumerSubsystemChannel.MappingAlias))
            {
                lock (_collectionLock)
                    _consumersToValidate.Add((ConsumerSubsystemChannel)modelElement);
                RequestReconfigure();

                return;
            }

            // Test the Producer model
            if (modelElement is ProducerSubsystemChannel)
            {
                // A Disabled change only refreshes dependent model properties here, without
                // rewiring.
                if (propertyName == nameof(ProducerSubsystemChannel.Disabled))
                {
                    _formulaModel.UpdateDependentPropertiesAfterStateChange(rewireChildren: false);
                    return;
                }
                // DataType and SampleRate changes force a full update only when the consumer list
                // is not empty.
                if (propertyName == nameof(ProducerSubsystemChannel.DataType) ||
                    propertyName == nameof(ProducerSubsystemChannel.SampleRate))
                {
                    //At this point, we don't know if this virtual channel is used in the formula.
                    //If it is not used, it is possible to receive orphan virtual channel errors.
                    var producersForConsumers = GetProducersForConsumers();

                    //Data type, sample rate, are affected by producers,
                    //Optimization: If the producer for consumer, cause reconfigure.
                    if (producersForConsumers.Any())
                    {
                        Interlocked.CompareExchange(ref _forcePeReconfigures, 1, 0);
                        RequestReconfigure();
                    }
                    return;
                }
                if (propertyName == nameof(ProducerSubsystemChannel.FullName) ||
                    propertyName == nameof(ProducerSubsystemChannel.Units))
                {
                    //Formula names may need to be updated.
                    Interlocked.CompareExchange(ref _forcePeReconfigures, 1, 0);
                    RequestReconfigure();
                    return;
                }
            }
        }

        /// <summary>
        /// Takes a consumer snapshot under the read lock, then maps each consumer to a producer
        /// lazily by mapping full name. Unresolved names yield null, and lookups repeat every time
        /// the result is enumerated.
        /// </summary>
        private IEnumerable<IProducerSubsystemChannel> GetProducersForConsumers()
        {
            List<ConsumerSubsystemChannel> consumers;
            using (_formulaModel.AcquireModelReadLock())
            {
                consumers = _formulaModel.Consumers.ToList();
            }
            var pefSystemManager = Host.ActivePefSystemManager();
            return consumers.Select(consumer => pefSystemManager.GetProducerForFullName(consumer.MappingFullName));
        }

        /// <summary>
        /// Queues a new consumer for registration and cancels a pending removal of the same
        /// consumer, so remove-then-add within one batch ends up as an add.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            var newConsumer = newComponent as ConsumerSubsystemChannel;
            if (newConsumer != null)
            {
                lock (_collectionLock)
                {
                    _consumersToAdd.Add(newConsumer);
                    //If firing during transaction merge, will remove and add.
                    if (_consumersToRemove.Contains(newConsumer))
                        _consumersToRemove.Remove(newConsumer);
                }
                RequestReconfigure();
            }
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <summary>
        /// Queues removal and cancels a pending add, so add-then-remove within one batch never
        /// registers the consumer.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            var oldConsumer = oldComponent as ConsumerSubsystemChannel;
            if (oldConsumer != null)
            {
                lock (_collectionLock)
                {
                    _consumersToRemove.Add(oldConsumer);
                    if (_consumersToAdd.Contains(oldConsumer))
                        _consumersToAdd.Remove(oldConsumer);
                }
                RequestReconfigure();
            }
            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }
        
        /// <summary>
        /// Records the consumer as cyclic. Every formula consumer whose mapping name is in the
        /// cyclic set is then queued for revalidation and a reconfigure is enqueued. If no consumer
        /// matches, it returns without enqueuing.
        /// </summary>
        public void SetCyclicReferenceError(string consumerMappingAlias, string producerAlias)
        {            
            _consumersWithCyclicReference.Add(consumerMappingAlias);
            var consumersAliasToValidate = _consumersWithCyclicReference;
            consumersAliasToValidate.Add(consumerMappingAlias);

            //Get consumers to urgently reconfigure
            IEnumerable<ConsumerSubsystemChannel> consumersToUrgentlyReconfigure =
                _formulaModel.Consumers.Where(c => consumersAliasToValidate.Contains(c.MappingFullName));
            if (!consumersToUrgentlyReconfigure.Any())
            {
                return;
            }
            
            //Set unhealthy consumers and reconfigure
            lock (_collectionLock)
            {
                _consumersToValidate.AddRange(consumersToUrgentlyReconfigure);
            }
            //Let the reconfigure happen while avoiding serious deadlocks.
            EnqueueReconfigureAsync().IgnoreAwait($"{nameof(SetCyclicReferenceError)}");
        }

        /// <summary>
        /// Clears the cyclic flag, queues the matching consumer for revalidation and enqueues a
        /// reconfigure so its error is recomputed. An unknown alias only clears the flag.
        /// </summary>
        public void RemoveCyclicReferenceError(string consumerMappingAlias, string producerAlias)
        {
            _consumersWithCyclicReference.Remove(consumerMappingAlias);
            //Clear mapping error and reconfigure
            var consumer = _formulaModel.Consumers.FirstOrDefault(i => i.MappingFullName == consumerMappingAlias);
            if (consumer == null)
            {
                return;
            }
            lock (_collectionLock)
            {
                _consumersToValidate.Add(consumer);
            }
            //Let the reconfigure happen while avoiding serious deadlocks.
            EnqueueReconfigureAsync().IgnoreAwait($"{nameof(RemoveCyclicReferenceError)}");
        }

        public bool ExistsInternalRouteBetween(string consumerMappingAlias, string producerAlias)
        {
            //PE doesn't know about this route, but we know the software will feed an input channel into the resampler, so return true.
            return true;
        }

        /// <summary>
        /// Only ChangeSet and Undo actions are handled; other action types are ignored.
        /// </summary>
        public void SystemManagerStateChanged(IList<SystemManagerAction> actions)
        {
            foreach (var action in actions)
            {
                switch (action.ActionType)
                {
                    case SystemManagerActionType.ChangeSet:
                    case SystemManagerActionType.Undo:
                        OnProducersAddedOrRemoved(action);
                        break;
                }
            }
        }

        //Producers are changed, the formula needs to evaluate(internal send,onReconfigure,OnConfigure , OnLinkUpdated) if the updated producers are in this formula before it can send its complete virtual channel map to the PE.
        private void OnProducersAddedOrRemoved(SystemManagerAction action)
        {
            // Compares public names of the affected producers with the names the formula uses.
            // Only on a match, and only when a transaction manager exists, are dependent
            // properties updated with rewiring in a discarded top-level transaction.
            var producerNames = action.GetProducersAction().ProducerActions.Select(producerAction => producerAction.ProducerChannel.FullName.GetPublicName());

            //If none of the affected producers are in the virtual channel map, do nothing.
            if (!_formulaModel.UsedPublicNames.Intersect(producerNames).Any() || _formulaModel.TransactionManager == null)
                return;

            _formulaModel.TransactionManager.TransactTopLevelAndDiscard("rewire consumers", () => _formulaModel.UpdateDependentPropertiesAfterStateChange(rewireChildren: true));
        }

        public async Task<IList<string>> GetWatchedAliasesAsync()
        {
            return null;
        }

        /// <summary>
        /// Ignores null or unchanged names. Otherwise it queues the rename and restarts the
        /// debounce timer on the UI thread. Example: renames at 0, 200 and 400 ms fire one batch at
        /// about 900 ms.
        /// </summary>
        public async Task AliasRenamedAsync(string oldUserAlias, string newUserAlias)
        {
            if (oldUserAlias == null || newUserAlias == null || newUserAlias == oldUserAlias)
            {
                return;
            }

            lock (_aliasLock)
            {
                var renameRequest = new AliasRenameRequest(oldUserAlias, newUserAlias);
                _aliasRenameRequests.Enqueue(renameRequest);
            }

            await _formulaModel.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync(
                "manage batch rename timer on UI thread",
                () =>
                {
                    _batchRenameTimer.Stop();
                    _batchRenameTimer.Start();
                });
        }

        /// <summary>
        /// Stops the timer so it stays idle until the next rename restarts it.
        /// </summary>
        private void OnBatchRenameTimerFired(object state, EventArgs eventArgs)
        {
            _batchRenameTimer.Stop();
            if (HandleRenamesAutomatically)
            {
                HandleAliasRenames();
            }
        }

        /// <summary>
        /// Copies and clears the queue under the lock, so renames arriving during the remap wait
        /// for the next batch. It then remaps all aliases in one discarded top-level transaction
        /// and forces a full PE update.
        /// </summary>
        internal void HandleAliasRenames()
        {
            Queue<AliasRenameRequest> aliasRenameRequests;
            lock (_aliasLock)
            {
                aliasRenameRequests = new Queue<AliasRenameRequest>(_aliasRenameRequests);
                _aliasRenameRequests.Clear();
            }

            if (!aliasRenameRequests.Any())
                return;

            _formulaModel.TransactionManager.TransactTopLevelAndDiscard(
                "Remap aliases",
                () => _formulaModel.HandleRenamedAliases(aliasRenameRequests));

            Interlocked.CompareExchange(ref _forcePeReconfigures, 1, 0);
            RequestReconfigure();
        }

        /// <summary>
        /// The two iteration-constrained codes clear drift messages in the error manager instead of
        /// going to the base handler.
        /// </summary>
        protected override void OnPeClearError(int code, string errorMessage, IProcessingElement processingElement)
        {
            //Errors handle by FormulaErrorManager
            if (code == (int)ErrorCode.IterationsConstrained1 ||
                code == (int)ErrorCode.IterationsConstrained2)
            {
                _formulaErrorManager.ClearDriftMessagesAsync().IgnoreAwait($"{nameof(OnPeClearError)}");
                return;
            }

            base.OnPeClearError(code, errorMessage, processingElement);
        } 
    }
}
