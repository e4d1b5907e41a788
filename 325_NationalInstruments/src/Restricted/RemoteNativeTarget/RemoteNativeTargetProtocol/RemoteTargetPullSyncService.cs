/*
 * Pulls a connected remote target's state into the editor. A connection negotiation followed by
 * normal transmission triggers one pull sync. That sync reads the target hierarchy, lets the
 * registered UI delegates settle running startup applications or conflicting items, deploys target
 * configuration info and attaches the selected items. Each attach adds a pending
 * TaskCompletionSource keyed by runtime name, and incoming state info completes the matching
 * entry, so the sync reports complete only after every attached item has answered. Timeouts and
 * protocol, package-manager and execution failures cancel the sync and force a disconnect.
 * OnAttached subscribes to both event sources and OnDetach unsubscribes.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Define the remote attach and connect state machine.
    /// </summary>
    internal class RemoteTargetPullSyncService : EnvoyService, IRemoteNativeTargetPullSyncService
    {
        IAttachHandler _attachHandler;
        TargetDeployer _deployer;
        TargetCompiler _compiler;
        StateInfoHandler _stateInfoHandler;
        ITargetCommunicationManager _manager;
        IUnresolveHandler _unresolver;
        IScheduledActivityManager _scheduledActivityManager;
        /// <summary>
        /// Set on NegotiatingConnection and cleared once a pull sync has been started, so each
        /// negotiated connection triggers at most one pull sync.
        /// </summary>
        bool _needToPullSync = false;
        IRemoteTargetPackageManager _targetPackageManager;
        IAttachStrategy _attachStrategy;
        ConflictDetectedAsync _conflictDetected;
        StartupApplicationRunningAsync _startupApplicationRunning;
        /// <summary>
        /// Backing field for PullSyncStatus; write through the property so that subscribers are
        /// notified.
        /// </summary>
        PullSyncState _pullSyncStatus;

        /// <summary>
        /// Pending attach operations keyed by runtime name. Entries are added just before each
        /// Attach call and completed by OnStateInfoReceived. Every access takes a lock on the
        /// dictionary itself, because state info can arrive on another thread.
        /// </summary>
        private Dictionary<ExtendedQualifiedName, TaskCompletionSource<bool>> _attachingTaskCompletionSources
            = new Dictionary<ExtendedQualifiedName, TaskCompletionSource<bool>>();

        /// <summary>
        /// Constructs the service.  Used by the service initialization class, RemoteTargetPullSyncServiceInitialization.
        /// </summary>
        public RemoteTargetPullSyncService()
        {
        }

        #region Overrides OnAttached() and OnDetach()

        /// <inheritdoc/>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // First() throws if the envoy has no protocol channel management service, so attaching
            // requires that service to exist.
            var protocolChannelManagementService =
                    associatedEnvoy.QueryService<IProtocolChannelManagementService>().First();

            _manager = protocolChannelManagementService.CommunicationManager;
            _unresolver = protocolChannelManagementService.UnresolveHandler;
            _scheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();

            // The cast requires the concrete RemoteNativeTargetCompilerServices type; any other
            // ITargetCompilerServices implementation throws InvalidCastException here.
            var targetCompilerServices = (NationalInstruments.Restricted.RemoteNativeTarget.Compiler.RemoteNativeTargetCompilerServices)associatedEnvoy.QueryService<ITargetCompilerServices>().First();
            _attachHandler = targetCompilerServices.AttachHandler;
            _deployer = targetCompilerServices.DeployTarget;
            _compiler = targetCompilerServices.Compiler;
            _stateInfoHandler = targetCompilerServices.StateInfoHandler;
            // This subscription is what lets pending attach operations complete; OnDetach removes
            // it.
            _stateInfoHandler.OnStateInfoReceived += OnStateInfoReceived;

            // FirstOrDefault makes the package manager optional, which is why every use below
            // checks it for null.
            _targetPackageManager = (IRemoteTargetPackageManager)associatedEnvoy.QueryService<IRemoteTargetPackageManager>().FirstOrDefault();
            _attachStrategy = AssociatedEnvoy.QueryService<IAttachStrategy>().First();

            // From here on, connection status changes drive PullSyncWhenConnect.
            _manager.AddStatusChangedHandler(PullSyncWhenConnect);
        }

        private void OnStateInfoReceived(object sender, StateInfoEventArgs e)
        {
            lock (_attachingTaskCompletionSources)
            {
                // When no attach is pending, state info is ignored without logging, for example
                // after ClearPendingAttachOperations has run.
                if (_attachingTaskCompletionSources.Any())
                {
                    var identity = e.Identity.RuntimeName.ToExtendedQualifiedName();

                    if (_attachingTaskCompletionSources.ContainsKey(identity))
                    {
                        // TrySetResult makes a repeated state-info message for the same identity
                        // harmless; the task stays completed with true.
                        _attachingTaskCompletionSources[identity].TrySetResult(true);
                    }
                    else
                    {
                        // An identity is reported only while other attaches are pending; it does
                        // not complete or fail any waiting task.
                        Log.ReportErrorInternal(0, "received unexpected stateinfo identity {0}".FormatInvariant(identity));
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Undoes both subscriptions made in OnAttached.
            _manager.RemoveStatusChangedHandler(PullSyncWhenConnect);
            _stateInfoHandler.OnStateInfoReceived -= OnStateInfoReceived;
        }
        #endregion

        #region Attaching Methods

        /// <summary>
        /// This give UI a DfirRoot name identifier and we create a target-specific spec and symbol name from it.
        /// </summary>
        /// <param name="runtimeIdentity">Runtime identity in dfir root name including DfirRoot%|%</param>
        private Task<IRuntimeEntityIdentity> CreateTargetedSpecAndQNameForLinkIdentityAsync(ExtendedQualifiedName runtimeIdentity)
        {
            // Converts the DfirRoot-style name to a runtime string, then to an editor name for
            // this compiler's target, and resolves that name like any other editor identity.
            string editorIdentity = ExtendedQualifiedNameHelper.RuntimeNameToEditorName(ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(runtimeIdentity), _compiler.TargetName);
            return CreateTargetedSpecAndQNameForIdentityAsync(editorIdentity);
        }

        private async Task<IRuntimeEntityIdentity> CreateTargetedSpecAndQNameForIdentityAsync(string identity)
        {
            // The parsed name has an empty component part, which is filled in below from the
            // resolved entity.
            var extendedQualifiedNameWithEmptyComponent =
                ExtendedQualifiedNameHelper.ParseSimpleFullyQualifiedNameWithExtraNameInfo(identity);
            var entities = await AssociatedEnvoy.GetTargetScopeService().TargetScope.ResolveAsync(extendedQualifiedNameWithEmptyComponent.Name);
            var entity = entities.FirstOrDefault();
            // Returns null when nothing resolves; PullSyncTargetAsync skips null identities rather
            // than attaching them.
            if (entity == null)
            {
                Log.ReportErrorInternal(1817253481u, "Attach operation cannot find corresponding envoy for " + identity);
                return null;
            }
            // The entity's component name supplies the assembly part of the qualified name; the
            // other parts are copied from the parsed identity.
            var assemblyName = entity.GetComponentName();
            var qualifiedNameOfSymbolResult =
                ExtendedQualifiedName.CreateName(
                    extendedQualifiedNameWithEmptyComponent.Name,
                    assemblyName,
                    extendedQualifiedNameWithEmptyComponent.ExtraInfo,
                    extendedQualifiedNameWithEmptyComponent.SourceModelId,
                    extendedQualifiedNameWithEmptyComponent.SubpartId);
            IReadOnlySymbolTable sourceModelReadOnlySymbolTable = entity.ComputeSymbolTable();
            // The build spec is created against the entity's own symbol table, so it matches the
            // resolved source model.
            BuildSpec targetedSpec = _compiler.CreateDefaultBuildSpec(qualifiedNameOfSymbolResult, sourceModelReadOnlySymbolTable);
            var symbolResult = new SpecAndQName(targetedSpec, qualifiedNameOfSymbolResult);
            return symbolResult;
        }
        #endregion

        #region Conflict detection and resolution

        /// <summary>
        /// Register conflictDetected eventhandler.
        /// </summary>
        public void RegisterConflictDetected(ConflictDetectedAsync conflictDetected)
        {
            Verifier.VerifyArgumentIsNotNull(conflictDetected, "conflictDetected");

            // Delegate equality compares target and method, so registering the same handler again
            // is a no-op.
            if (conflictDetected == _conflictDetected)
            {
                return; //The same delegate to register, returning silently.
            }

            // A different handler still replaces the existing one after the error is logged; only
            // the last registration is kept.
            if (_conflictDetected != null)
            {
                Log.ReportError(674464969u, "We do not support multiple subscribers for ConflictDetected.");
            }
            _conflictDetected = conflictDetected;
        }

        /// <summary>
        /// Register StartupApplicationRunning eventhandler.
        /// </summary>
        public void RegisterStartupApplicationRunning(StartupApplicationRunningAsync startupApplicationRunning)
        {
            Verifier.VerifyArgumentIsNotNull(startupApplicationRunning, "startupApplicationRunning");

            if (startupApplicationRunning == _startupApplicationRunning)
            {
                return; //The same delegate to register, returning silently.
            }

            if (_startupApplicationRunning != null)
            {
                Log.ReportError(205637179u, "We do not support multiple subscribers for StartupApplicationRunning.");
            }
            _startupApplicationRunning = startupApplicationRunning;
        }

        /// <summary>
        /// Unregisters for UI to regain detected conflict information.
        /// </summary>
        public void UnregisterConflictDetected()
        {
            _conflictDetected = null;
        }

        /// <summary>
        /// Unregisters for UI to regain shutdown application information.
        /// </summary>
        public void UnregisterStartupApplicationRunning()
        {
            _startupApplicationRunning = null;
        }

        /// <summary>
        /// Temporarily registers a ConflictDetected handler without host environment checks.  The registered will be restored to the 
        /// previous value when the returned object is disposed.  This method is not thread-safe and is not intended for use outside of
        /// unit testing.
        /// </summary>
        /// <remarks>
        /// A temporary conflict handler is needed for unit testing because unit tests may run in a non-UI context, but still
        /// need to resolve conflicts normally handled by the UI.
        /// </remarks>
        internal IDisposable SetAndRestoreConflictDetectedUnchecked(ConflictDetectedAsync conflictDetected)
        {
            Verifier.VerifyArgumentIsNotNull(conflictDetected, "conflictDetected");

            // The previous handler, possibly null, is captured so that disposing the returned
            // object puts it back.
            var oldDelegate = _conflictDetected;

            _conflictDetected = conflictDetected;

            return new DisposeAction(() => _conflictDetected = oldDelegate);
        }

        /// <inheritdoc/>
        public event EventHandler<PullSyncStateUpdateEventArgs> PullSyncStatusUpdate;

        /// <inheritdoc/>
        public PullSyncState PullSyncStatus
        {
            get
            {
                return _pullSyncStatus;
            }
            private set
            {
                _pullSyncStatus = value;
                // The event is raised on every assignment, even when the value does not change,
                // and it runs synchronously on the setting thread.
                this.PullSyncStatusUpdate?.Invoke(this, new PullSyncStateUpdateEventArgs(_pullSyncStatus));
            }
        }
        #endregion

        #region Constructor for Testing

        /// <summary>
        /// Internal creator of state machine for unit test.
        /// </summary>
        /// <returns>Returns created remote native target protocol state machine</returns>
        internal static RemoteTargetPullSyncService Create(
            IAttachHandler attachHandler,
            ITargetCommunicationManager manager,
            IUnresolveHandler unresolveHandler,
            IScheduledActivityManager scheduledActivityManager,
            IAttachStrategy attachStrategy,
            IRemoteTargetPackageManager targetPackageManager,
            TargetDeployer deployer)
        {
             return new RemoteTargetPullSyncService(
                 attachHandler,
                 manager,
                 unresolveHandler,
                 scheduledActivityManager,
                 attachStrategy,
                 targetPackageManager,
                 deployer);
        }

        /// <summary>
        /// Private constructor for unit testing.
        /// </summary>
        /// <param name="attachHandler">attach operation handler.</param>
        /// <param name="manager">Manager for communication.</param>
        /// <param name="unresolver"><see cref="IUnresolveHandler"/> instance.</param>
        /// <param name="scheduledActivityManager"><see cref="IScheduledActivityManager"/> instance.</param>
        /// <param name="attachStrategy">IAttachStrategy</param>
        /// <param name="targetPackageManager">IRemoteTargetPackageManager instance</param>
        /// <param name="deployer"><see cref="TargetDeployer"/> instance.</param>
        private RemoteTargetPullSyncService(
            IAttachHandler attachHandler,
            ITargetCommunicationManager manager,
            IUnresolveHandler unresolver,
            IScheduledActivityManager scheduledActivityManager,
            IAttachStrategy attachStrategy,
            IRemoteTargetPackageManager targetPackageManager,
            TargetDeployer deployer)
        {
            // This constructor does not set _compiler or _stateInfoHandler and does not subscribe
            // to state info; only the status handler is registered.
            _attachHandler = attachHandler;
            _manager = manager;
            _unresolver = unresolver;
            _scheduledActivityManager = scheduledActivityManager;
            _attachStrategy = attachStrategy;
            _targetPackageManager = targetPackageManager;
            _deployer = deployer;
            _manager.AddStatusChangedHandler(PullSyncWhenConnect);
        }
        #endregion

        #region Methods to respond to TargetCommunicationManager

        private void PullSyncWhenConnect(ClientStatus newStatus)
        {
            switch (newStatus)
            {
                // Only these two statuses matter here; all others leave the flag unchanged.
                case ClientStatus.NegotiatingConnection:
                    _needToPullSync = true;
                    break;

                case ClientStatus.ConnectedAndTransmittingNormally:
                    // We'll attach items based on deployed target configuration item.
                    // So if there's target configuration item, we need to deploy configuration item before attaching.
                    if (_needToPullSync)
                    {
                        // PullSyncTarget does not wait for the sync, so the flag is cleared as
                        // soon as the sync has started, not when it finishes.
                        PullSyncTarget(newStatus);
                        _needToPullSync = false;
                    }
                    break;
            }
        }
        #endregion

        #region Calls for conflict detection and resolution

        internal async Task<ConflictResolutionOption> CallConflictDetectedEventAsync(IEnumerable<RemoteItemInfo> conflictingVIs)
        {
            // Copying to a local keeps a concurrent Unregister call from nulling the delegate
            // between the check and the call.
            var handler = _conflictDetected;
            if (handler != null)
            {
                ConflictResolutionOption option = await handler(conflictingVIs);
                await HandleConflictResolutionAsync(option);
                return option;
            }

            // No conflictDetected event handler. We have no choice but to disconnect from target.
            await HandleConflictResolutionAsync(ConflictResolutionOption.DisconnectFromTarget);
            // The caller sees DisconnectFromTarget and cancels the sync; the disconnect has
            // already been requested at this point.
            return ConflictResolutionOption.DisconnectFromTarget;
        }

        internal async Task<ConflictResolutionOption> CallStartupApplicationRunningEventAsync()
        {
            var handler = _startupApplicationRunning;
            if (handler != null)
            {
                var option = await handler();
                await HandleConflictResolutionAsync(option);
                return option;
            }

            // No startup application running event handler. We have no choice but to disconnect from target.
            await HandleConflictResolutionAsync(ConflictResolutionOption.DisconnectFromTarget);
            return ConflictResolutionOption.DisconnectFromTarget;
        }

        /// <summary>
        /// CleanUpTarget unloads all deployed items and, if a connected package manager exists,
        /// uninstalls startup applications. DisconnectFromTarget forces a disconnect. Any other
        /// option does nothing here.
        /// </summary>
        private async Task HandleConflictResolutionAsync(ConflictResolutionOption conflictResolutionOption)
        {
            switch (conflictResolutionOption)
            {
                case ConflictResolutionOption.CleanUpTarget:
                    await _deployer.UnloadAllAsync();
                    if (_targetPackageManager != null && _targetPackageManager.IsConnected)
                    {
                        await _targetPackageManager.UninstallAllStartupApplicationsAsync();
                    }
                    break;
                case ConflictResolutionOption.DisconnectFromTarget:
                    await ForceDisconnectAsync();
                    break;
            }
        }
        #endregion

        #region Handling for network message receiving

        /// <summary>
        /// Pull sync the target.
        /// </summary>
        /// <param name="newStatus">Connection status</param>
        private void PullSyncTarget(ClientStatus newStatus)
        {
            // Fire-and-forget: the connection status callback returns at once while the sync
            // continues asynchronously.
            PullSyncTargetAsync(newStatus).IgnoreAwait2("PullSyncTarget");
        }

        private async Task PullSyncTargetAsync(ClientStatus newStatus)
        {
            // A disconnected status logs an internal error and leaves PullSyncStatus untouched.
            if (newStatus.IsDisconnected())
            {
                Log.ReportErrorInternal(2072667749u,
                    "PullSyncTarget() should not be called when the connection state is disconnect.");
                return;
            }

            // Invalid marks a sync in progress until it ends in Started, Complete or Canceled.
            this.PullSyncStatus = PullSyncState.Invalid;
            try
            {
                IEnumerable<RemoteItemInfo> remoteItems = await _attachHandler.GetTargetHierarchyAsync();
                // The short-circuit skips the remote query when there is no package manager or it
                // is not connected.
                bool anyRunningStartupApplications = (_targetPackageManager != null && _targetPackageManager.IsConnected)
                    && await _targetPackageManager.HasAnyRunningStartupApplicationsAsync();
                if (anyRunningStartupApplications)
                {
                    var conflictResolutionStrategy = await this.CallStartupApplicationRunningEventAsync();
                    if (conflictResolutionStrategy == ConflictResolutionOption.DisconnectFromTarget)
                    {
                        this.PullSyncStatus = PullSyncState.PullSyncCanceled;
                        return;
                    }
                }

                // Both queries are deferred, so the strategy predicates run again each time they
                // are enumerated: at Any(), inside the conflict handler and when building
                // identities.
                IEnumerable<RemoteItemInfo> itemsToAttach = remoteItems.
                   Where(item => _attachStrategy.ShouldAttachToItem(item));

                IEnumerable<RemoteItemInfo> conflicts =
                    itemsToAttach.Where(item => _attachStrategy.DoesItemHasConflict(item));

                bool anyConflicts = conflicts.Any();
                if (anyConflicts)
                {
                    // Any option other than DisconnectFromTarget lets the sync continue, but
                    // attaching below is skipped because conflicts were found.
                    ConflictResolutionOption conflictResolutionStrategy = await this.CallConflictDetectedEventAsync(conflicts);
                    if (conflictResolutionStrategy == ConflictResolutionOption.DisconnectFromTarget)
                    {
                        this.PullSyncStatus = PullSyncState.PullSyncCanceled;
                        return;
                    }
                }

                // If the configuration file is not deployed to the target, deploy it.
                _attachHandler.DeployTargetConfigurationInfo();

                // The pending-operation table is cleared when this block exits, including by
                // exception. State info arriving after a timeout is then ignored instead of
                // completing stale tasks.
                using (new DisposeAction(() =>
                {
                    ClearPendingAttachOperations();
                }))
                {
                    // Attaching and waiting for results:
                    if (!anyConflicts && itemsToAttach.Any())
                    {
                        // Identities are resolved in parallel; results keep the order of
                        // itemsToAttach and may contain nulls for items that did not resolve.
                        IRuntimeEntityIdentity[] identitiesToAttach = await Task.WhenAll(
                            itemsToAttach.Select(
                                item => this.CreateTargetedSpecAndQNameForLinkIdentityAsync(item.LinkIdentity)));

                        await _scheduledActivityManager.RunBackgroundActivityAsync("Pull sync from target",
                            () =>
                            {
                                foreach (IRuntimeEntityIdentity identityToAttach in identitiesToAttach)
                                {
                                    if (identityToAttach != null)
                                    {
                                        // The pending entry is registered before Attach so that a
                                        // fast state-info reply finds it. Adding a runtime name
                                        // that is already pending throws, because the table is a
                                        // Dictionary.
                                        AddPendingAttachOperation(identityToAttach.RuntimeName);
                                        _attachHandler.Attach(identityToAttach);
                                    }
                                }
                            });
                    }

                    // Started is published after the attach requests have been issued but before
                    // any of them has been acknowledged.
                    this.PullSyncStatus = PullSyncState.PullSyncStarted;

                    // Waits until state info has arrived for every attached identity.
                    await WaitForAllPendingAttachOperationsAsync();
                }
                this.PullSyncStatus = PullSyncState.PullSyncComplete;
            }
            catch (TimeoutException toex)
            {
                // Each listed exception type is logged, marks the sync canceled and forces a
                // disconnect; exception types not listed here are not caught in this method.
                await CancelPullSyncAndDisconnectAsync(toex);
            }
            catch (RemoteTargetPackageManagerException rde)
            {
                await CancelPullSyncAndDisconnectAsync(rde);
            }
            catch (RemoteNativeTargetProtocolException rtpEx)
            {
                await CancelPullSyncAndDisconnectAsync(rtpEx);
            }
            catch (ExecutionException ex)
            {
                await CancelPullSyncAndDisconnectAsync(ex);
            }
        }

        private async Task CancelPullSyncAndDisconnectAsync(Exception e)
        {
            RemoteNativeTargetEventSource.Log.PullSyncCanceledDueToException(e);
            this.PullSyncStatus = PullSyncState.PullSyncCanceled;
            await ForceDisconnectAsync();
        }

        private void AddPendingAttachOperation(string runtimeName)
        {
            lock (_attachingTaskCompletionSources)
            {
                // The key uses the same name conversion as OnStateInfoReceived, so that replies
                // match their entries.
                _attachingTaskCompletionSources.Add(runtimeName.ToExtendedQualifiedName(), new TaskCompletionSource<bool>());
            }
        }

        private void ClearPendingAttachOperations()
        {
            lock (_attachingTaskCompletionSources)
            {
                _attachingTaskCompletionSources.Clear();
            }
        }

        private async Task WaitForAllPendingAttachOperationsAsync()
        {
            IEnumerable<Task> tasksToWaitOn;

            lock (_attachingTaskCompletionSources)
            {
                // The tasks are copied to a list under the lock and awaited outside it;
                // OnStateInfoReceived needs the same lock to complete them.
                tasksToWaitOn = _attachingTaskCompletionSources.Values.Select(t => t.Task).ToList();
            }
            
            await Task.WhenAll(tasksToWaitOn);
        }

        /// <summary>
        /// Forcibly disconnect from target and unresolve everything
        /// </summary>
        internal Task ForceDisconnectAsync()
        {
            // Everything is unresolved before the disconnect is awaited.
            _unresolver.UnresolveAll();
            return _manager.EnsureDisconnectedAsync();
        }
        #endregion
    }
}
