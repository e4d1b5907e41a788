/*
 * Pull sync strategy for deployable items on a remote target. HasConflictAsync reads the target
 * hierarchy and keeps the items the attach strategy selects. PullSyncItemsAsync resolves each kept
 * item to a compile specification, registers a pending completion source under its runtime name,
 * and asks the attach handler to attach. Each pending source is completed when state info arrives
 * for that name, and the whole pull sync waits for all of them. Pending sources are canceled if
 * the connection drops or the caller cancels, and they are cleared when the pull sync ends. The
 * services used come from the envoy in OnAttached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    // Pull Sync Deployable Items: Deployable Items as defined in Native Target Protocol are items that can be
    // deployed to the target. E.g.
    // 1) Build specification from native target
    // 2) VI Built Code from native target
    // 3) MOC Applications from remote execution target
    internal class RemoteTargetProtocolDeployableItemsPullSyncStrategy : PullSyncStrategyBase
    {
        /// <summary>
        /// One completion source per pending attach, keyed by runtime name. It is shared between
        /// the pull sync and the state info callback, so every access locks the dictionary itself.
        /// </summary>
        private Dictionary<CompilableDefinitionName, NITaskCompletionSource<bool>> _attachingTaskCompletionSources =
            new Dictionary<CompilableDefinitionName, NITaskCompletionSource<bool>>();

        private TargetCompiler _compiler;
        private TargetDeployer _deployer;
        private IAttachHandler _attachHandler;
        private StateInfoHandler _stateInfoHandler;
        private IAttachStrategy _attachStrategy;
        private ITargetCommunicationManager _communicationManager;
        /// <summary>
        /// Set by HasConflictAsync and read by PullSyncItemsAsync, so the conflict check must run
        /// first. The Where filter is deferred, so ShouldAttachToItem runs again each time the
        /// sequence is enumerated.
        /// </summary>
        private IEnumerable<RemoteItemInfo> _itemsToAttach;

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            var targetCompilerServices =
                (RemoteNativeTargetCompilerServices)associatedEnvoy.QueryService<ITargetCompilerServices>().First();
            _compiler = targetCompilerServices.Compiler;
            _deployer = targetCompilerServices.DeployTarget;
            _attachHandler = targetCompilerServices.AttachHandler;
            _stateInfoHandler = targetCompilerServices.StateInfoHandler;
            // Subscribed here and unsubscribed in OnDetach; incoming state info is how pending
            // attaches complete.
            _stateInfoHandler.OnStateInfoReceived += OnStateInfoReceived;

            _attachStrategy = associatedEnvoy.QueryService<IAttachStrategy>().First();

            _communicationManager = associatedEnvoy.QueryService<IRemoteNativeTargetCommunicationService>().First()
                .CommunicationManager;
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            _stateInfoHandler.OnStateInfoReceived -= OnStateInfoReceived;
            base.OnDetach(associatedEnvoy);
        }

        private void CancelAllPendingAttachOperations()
        {
            lock (_attachingTaskCompletionSources)
            {
                foreach (var tcs in _attachingTaskCompletionSources.Values)
                {
                    tcs.TrySetCanceled();
                }
            }
        }

        private void OnStateInfoReceived(object sender, StateInfoEventArgs e)
        {
            lock (_attachingTaskCompletionSources)
            {
                // State info that arrives while nothing is pending is ignored silently; the error
                // is logged only while an attach is pending and the name is unknown.
                if (_attachingTaskCompletionSources.Any())
                {
                    var runtimeName = e.Identity.RuntimeName.ToCompilableDefinitionName();
                    if (_attachingTaskCompletionSources.ContainsKey(runtimeName))
                    {
                        // TrySetResult, because the source may already be completed or canceled
                        // if the same name reports twice or the pull sync was canceled.
                        _attachingTaskCompletionSources[runtimeName].TrySetResult(true);
                    }
                    else
                    {
                        Log.ReportErrorInternal(2076777311,
                            $"received unexpected stateinfo identity {runtimeName}");
                    }
                }
            }
        }

        private void OnPullSyncCanceled(object sender, EventArgs args)
        {
            CancelAllPendingAttachOperations();
        }

        protected override ConflictType ConflictType => ConflictType.RemoteTargetProtocolDeployableItemConflict;

        protected override async Task<bool> HasConflictAsync(CompileCancellationToken cancellationToken)
        {
            // The hierarchy is read first and cancellation checked after, so a cancel during the
            // read stops before any conflict check.
            var hierarchyItems = await _attachHandler.GetTargetHierarchyAsync();
            cancellationToken.ThrowIfCanceled();
            _itemsToAttach = hierarchyItems.ToList()
                .Where(i => _attachStrategy.ShouldAttachToItem(i));
            // Resolves to true as soon as any selected item reports a conflict.
            return await _itemsToAttach.AnyAsync(i => _attachStrategy.DoesItemHaveConflictAsync(i, cancellationToken));
        }

        protected override Task CleanupItemsOnTargetAsync(CompileCancellationToken cancellationToken)
        {
            // Cleanup unloads everything on the target; the cancellation token is not passed on.
            return _deployer.UnloadAllAsync();
        }

        protected override async Task PullSyncItemsAsync(CompileCancellationToken cancellationToken)
        {
            using (var attachingTaskCancellationSource = new AttachingTaskCancellationSource(_communicationManager))
            {
                // Links the connection-drop token with the caller's token, so either one cancels
                // the pull sync.
                var linkedPullSyncCancellationToken = new CancellationTokenSource<CompileCancellationToken>(
                    attachingTaskCancellationSource.Token, cancellationToken).Token;
                linkedPullSyncCancellationToken.ThrowIfCanceled();

                using (new DisposeAction(() =>
                {
                    // Handlers are unsubscribed after pending operations are cleared, because
                    // DisposeAction blocks unwind innermost first.
                    linkedPullSyncCancellationToken.Canceled -= OnPullSyncCanceled;
                }))
                {
                    linkedPullSyncCancellationToken.Canceled += OnPullSyncCanceled;
                    using (new DisposeAction(() =>
                    {
                        // Runs on every exit, including cancellation and exceptions, so no stale
                        // sources remain for the next pull sync.
                        ClearPendingAttachOperations();
                    }))
                    {
                        if (_itemsToAttach.Any())
                        {
                            var runtimeIdentityTasks = _itemsToAttach.Select(item =>
                                CreateTargetedCompileSpecificationForLinkIdentityAsync(item.LinkIdentity));

                            var waitForAllIdentitiesReady = Task.WhenAll(runtimeIdentityTasks);

                            // Waits for every identity to resolve, or for cancellation, whichever
                            // comes first; ThrowIfCanceled then turns a cancel into an exception.
                            await Task.WhenAny(waitForAllIdentitiesReady,
                                linkedPullSyncCancellationToken.WaitForCanceledAsync());
                            linkedPullSyncCancellationToken.ThrowIfCanceled();

                            // Each source is registered before Attach is called, so a state info
                            // reply that arrives quickly still finds its entry. Null identities
                            // are ones whose envoy could not be found, and they are skipped.
                            foreach (var identity in await waitForAllIdentitiesReady)
                            {
                                linkedPullSyncCancellationToken.ThrowIfCanceled();
                                if (identity != null)
                                {
                                    AddPendingAttachOperation(identity.RuntimeName);
                                    _attachHandler.Attach(identity);
                                }
                            }
                        }
                        // Also runs when nothing was attached; with no pending sources, WhenAll
                        // completes at once.
                        await WaitForAllPendingAttachOperationsAsync(linkedPullSyncCancellationToken);
                    }
                }
            }
        }

        private Task<IRuntimeEntityIdentity> CreateTargetedCompileSpecificationForLinkIdentityAsync(
            CompilableDefinitionName runtimeIdentity)
        {
            // Converts the link identity to a runtime string, then to its editor name for this
            // compiler's target, and parses the qualified name back out for scope resolution.
            var editorName = ExtendedQualifiedNameHelper.RuntimeNameToEditorName(
                ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(runtimeIdentity), _compiler.TargetName);
            return CreateTargetedCompileSpecificationForIdentityAsync(
                ExtendedQualifiedNameHelper.ParseDfirRootNameFromRuntimeString(editorName).Name);
        }

        private async Task<IRuntimeEntityIdentity> CreateTargetedCompileSpecificationForIdentityAsync(
            QualifiedName identity)
        {
            // Only the first envoy that the target scope resolves is used.
            var targetScopeEnvoy = (await AssociatedEnvoy.GetTargetScopeService().TargetScope.ResolveAsync(identity))
                .FirstOrDefault();

            if (targetScopeEnvoy == null)
            {
                Log.ReportErrorInternal(1817253481,
                    $"Attach operation cannot find corresponding envoy for {identity}");
                return null;
            }

            var owningComponentId = ComponentNameProviderHelper.GetOwningComponentRuntimeName(targetScopeEnvoy);
            var targetedIdentity =
                new CompilableDefinitionName(identity, owningComponentId);

            var localScopeSession = targetScopeEnvoy.ComputeSymbolTable();

            var buildSpec = _compiler.CreateDefaultBuildSpec(targetedIdentity, localScopeSession);

            return new CompileSpecification(targetedIdentity, buildSpec);
        }

        private void AddPendingAttachOperation(string runtimeName)
        {
            lock (_attachingTaskCompletionSources)
            {
                var nitcs =
                    new NITaskCompletionSource<bool>($"Remote target attach for {runtimeName}");
                // Add throws on a duplicate runtime name, so two items resolving to the same name
                // fail the pull sync.
                _attachingTaskCompletionSources.Add(runtimeName.ToCompilableDefinitionName(), nitcs);
            }
        }

        private void ClearPendingAttachOperations()
        {
            lock (_attachingTaskCompletionSources)
            {
                _attachingTaskCompletionSources.Clear();
            }
        }

        private async Task WaitForAllPendingAttachOperationsAsync(CompileCancellationToken cancellationToken)
        {
            IEnumerable<Task> allResults;
            lock (_attachingTaskCompletionSources)
            {
                // The tasks are copied under the lock so the wait does not enumerate the
                // dictionary while callbacks change it.
                allResults = _attachingTaskCompletionSources.Values.Select(t => t.Task).ToList();
            }

            var anySignaled = await Task.WhenAny(Task.WhenAll(allResults), cancellationToken.WaitForCanceledAsync());

            cancellationToken.ThrowIfCanceled();

            // We still need to await to get the errors rethrown.
            await anySignaled;
        }

        /// <summary>
        /// Cancels its token when the communication manager reports a disconnect. Disposing it
        /// removes the status handler.
        /// </summary>
        private sealed class AttachingTaskCancellationSource : Disposable
        {
            private readonly ITargetCommunicationManager _communicationManager;

            private readonly CancellationTokenSource<CompileCancellationToken> _attachingTaskCancellationSource =
                new CancellationTokenSource<CompileCancellationToken>();

            public CompileCancellationToken Token => _attachingTaskCancellationSource.Token;

            public AttachingTaskCancellationSource(ITargetCommunicationManager communicationManager)
            {
                _communicationManager = communicationManager;
                _communicationManager.AddStatusChangedHandler(OnConnectionStatusChanged);
                // Covers a connection that was already down before the handler was added, since no
                // status change would then arrive.
                if (_communicationManager.Status.IsDisconnected())
                {
                    _attachingTaskCancellationSource.Cancel();
                }
            }

            private void OnConnectionStatusChanged(ClientStatus newState)
            {
                if (newState.IsDisconnected())
                {
                    _attachingTaskCancellationSource.Cancel();
                }
            }

            protected override void DisposeManagedResources()
            {
                _communicationManager.RemoveStatusChangedHandler(OnConnectionStatusChanged);
                base.DisposeManagedResources();
            }
        }
    }

    /// <summary>
    /// Registers this strategy for remote execution and built application debug targets; 0.5 is the
    /// factory weight.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPullSyncStrategy))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [Weight(0.5)]
    internal sealed class RemoteTargetProtocolDeployableItemsPullSyncStrategyInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new RemoteTargetProtocolDeployableItemsPullSyncStrategy();
        }
    }
}
