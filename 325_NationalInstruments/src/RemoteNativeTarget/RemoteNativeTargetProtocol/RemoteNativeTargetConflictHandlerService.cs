/*
 * Prepares an interactive run on a remote target. Before deploy, it waits for semantic analysis
 * and skips when the execution service reports non-deploy errors. It cancels with a dialog when
 * connection is not permitted or the host is not uniquely identifiable; otherwise it connects and
 * waits, inside a background activity, for pull sync to finish. The dialog helper is created in
 * OnAttached and cleared in OnDetach, so PreDeployActionAsync relies on the service being
 * attached. PullSyncStatusMonitor turns pull sync status events into a single bool task.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class RemoteNativeTargetConflictHandlerService : ConflictPresenterService, IInteractiveRunPreparationService
    {
        /// <summary>
        /// Set in OnAttached and set to null in OnDetach; PreDeployActionAsync calls it for both of
        /// its cancel dialogs.
        /// </summary>
        private IConnectionStateDialogHelper _connectionStateDialogHelper;

        public RemoteNativeTargetConflictHandlerService()
        {
        }

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            // Runs after base.OnAttached, so ConnectionService, ScheduledActivityManager and
            // TargetInformationService are read only once the base has attached.
            var connectionStateDialogHelper =
                CreateConnectionStateDialogHelper(ConnectionService, ScheduledActivityManager, TargetInformationService.TargetInformation);
            InitializeConnectionDialogHelper(connectionStateDialogHelper);
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Cleared before the base detaches, so a PreDeployActionAsync call made after detach
            // finds no helper.
            _connectionStateDialogHelper = null;
            base.OnDetach(associatedEnvoy);
        }

        /// <summary>
        /// Lets the helper be swapped for any IConnectionStateDialogHelper; OnAttached passes the
        /// one it builds.
        /// </summary>
        protected void InitializeConnectionDialogHelper(IConnectionStateDialogHelper connectionStateDialogHelper)
        {
            _connectionStateDialogHelper = connectionStateDialogHelper;
        }

        /// <summary>
        /// Gives the base a new RemoteNativeTargetConflictPresenter, initialized with the same
        /// connection service, activity manager and target information passed in.
        /// </summary>
        protected override IConflictPresenter CreateAndInitializePresenter(RemoteNativeTargetConnectionService connectionService,
            IScheduledActivityManager activityManager, IRemoteNativeTargetInformation targetInformation)
        {
            var presenter = new RemoteNativeTargetConflictPresenter();
            presenter.Initialize(connectionService, activityManager, targetInformation);
            return presenter;
        }

        #region InteractiveRunPreparationService

        /// <summary>
        /// Result order: Skip on non-deploy errors, then Cancel when connection is not permitted or
        /// the host is a duplicate. After that, Proceed only if the background
        /// connect-and-pull-sync step reported true, otherwise Cancel.
        /// </summary>
        public virtual async Task<InteractiveRunPreparationResult> PreDeployActionAsync(Envoy topLevelEnvoy)
        {
            if (topLevelEnvoy != null)
            {
                // Analysis must finish first so that HasNonDeployErrors sees the current state of
                // the code rather than stale results.
                await CompilerServiceHelper.GetCompilerService(topLevelEnvoy).WaitForSemanticAnalysisAsync();

                if (((ExecutionService)IExecutionServiceHelper.GetExecutionService(topLevelEnvoy)).HasNonDeployErrors())
                {
                    // There are deploy-relevant semantic errors, we ignore this step and let the dependency
                    // analysis report the problem so the user can click on the error list to see the problem
                    // in the code.
                    return InteractiveRunPreparationResult.Skip;
                }
            }
            if (!TargetInformationService.TargetStatus.IsConnectionPermitted)
            {
                // The not-permitted dialog appears only while no interaction-disabled state is
                // set, but the result is Cancel either way.
                if (CurrentInteractionDisabledState == null) //Only show the dialog if attach is permitted
                {
                    await _connectionStateDialogHelper.ShowConnectionNotPermittedDialogAsync();
                }
                return InteractiveRunPreparationResult.Cancel;
            }

            if(!TargetInformationService.TargetInformation.IsUniquelyIdentifiable)
            {
                await _connectionStateDialogHelper.ShowHostNameIsDuplicateDialogAsync();
                return InteractiveRunPreparationResult.Cancel;
            }

            // Written inside the background lambda and read only after that activity has been
            // awaited.
            bool pullSyncCompleted = false;
            await ScheduledActivityManager.RunBackgroundActivityAsync("Connect and show conflict dialog if necessary",
                async () =>
                {
                    // The monitor subscribes to pull sync updates when constructed and
                    // unsubscribes when disposed, so events are observed only while this block
                    // runs.
                    using (var pullSyncStatusMonitor = new PullSyncStatusMonitor(ConnectionService, ConnectionService, PullSyncService))
                    {
                        pullSyncCompleted = await pullSyncStatusMonitor.TryConnectAndPullSyncAsync();
                    }
                });

            return pullSyncCompleted ? InteractiveRunPreparationResult.Proceed : InteractiveRunPreparationResult.Cancel;
        }

        public Task<InteractiveRunPreparationResult> PostDeployActionAsync(ITopLevelExecutable executable)
        {
            // A run already in progress counts as a skipped deploy and maps to Cancel; every other
            // executable maps to Proceed.
            if (executable.IsRunInProgressAsTopLevel)
            {
                // Deploy of this executable was skipped because it's already running -- signal this by
                // returning Cancel.
                return Task.FromResult(InteractiveRunPreparationResult.Cancel);
            }

            return Task.FromResult(InteractiveRunPreparationResult.Proceed);
        }

        private class PullSyncStatusMonitor : Disposable
        {
            private readonly IRemoteNativeTargetPullSyncService _pullSyncService;
            private readonly IInteractiveSessionConnectionService _connectionService;
            private readonly IInteractiveSessionStateService _sessionService;
            /// <summary>
            /// Completed only by OnPullSyncUpdate; awaited only when a new connection had to be
            /// made.
            /// </summary>
            private readonly NITaskCompletionSource<bool> _taskCompletionSource;

            public PullSyncStatusMonitor(IInteractiveSessionConnectionService connectionService, IInteractiveSessionStateService sessionService, IRemoteNativeTargetPullSyncService pullSyncService)
            {
                _taskCompletionSource = new NITaskCompletionSource<bool>("PullSyncStatusMonitor");
                _connectionService = connectionService;
                _sessionService = sessionService;
                _pullSyncService = pullSyncService;
                // Subscribing in the constructor, before TryConnectAndPullSyncAsync runs, means a
                // status update raised during the connect is not lost.
                _pullSyncService.PullSyncStatusUpdate += OnPullSyncUpdate;
            }

            public async Task<bool> TryConnectAndPullSyncAsync()
            {
                // An existing connection returns true at once, without waiting for any pull sync
                // status.
                if (!_sessionService.CurrentInteractiveSessionState.IsConnected())
                {
                    var connectAndSyncResult = await _connectionService.TryEnsureConnectedAsync();
                    if (!connectAndSyncResult.IsSuccess())
                    {
                        // A failed connect throws with the session's last disconnect reason
                        // instead of returning false.
                        throw new RemoteNativeTargetProtocolDisconnectedException(
                            _sessionService.LastDisconnectReason);
                    }

                    // Resolves to false on a canceled or failed pull sync and true on completion,
                    // as set by OnPullSyncUpdate.
                    return await _taskCompletionSource.Task;
                }

                return true;
            }

            private void OnPullSyncUpdate(object sender, PullSyncStateUpdateEventArgs e)
            {
                switch (e.State)
                {
                    case PullSyncState.PullSyncCanceled:
                    case PullSyncState.PullSyncFailed:
                        _taskCompletionSource.SetResult(false);
                        break;

                    case PullSyncState.PullSyncStarted:
                        // Started leaves the task pending; only a terminal state resolves it.
                        break;

                    case PullSyncState.PullSyncComplete:
                        // TrySetResult means a repeated Complete after the task is already
                        // resolved does not throw.
                        _taskCompletionSource.TrySetResult(true);
                        break;

                    default:
                        // Any other state is logged and leaves the task unresolved.
                        Log.ReportErrorInternal(3946648821, $"Received unexpected pull sync state {e.State}");
                        break;
                }
            }

            protected override void DisposeManagedResources()
            {
                _pullSyncService.PullSyncStatusUpdate -= OnPullSyncUpdate;
                base.DisposeManagedResources();
            }
        }
        #endregion

        private static ConnectionStateDialogHelper CreateConnectionStateDialogHelper(
            RemoteNativeTargetConnectionService connectionService, IScheduledActivityManager activityManager,
            IRemoteNativeTargetInformation targetInformation)
        {
            return ConnectionStateDialogHelper.Create(connectionService, activityManager, targetInformation);
        }

        /// <summary>
        /// Creates this service for envoys bound to the RemoteExecutionTarget keyword, exposed as
        /// IInteractiveRunPreparationService and IConflictPresenter.
        /// </summary>
        [ExportEnvoyServiceFactory(typeof(IInteractiveRunPreparationService))]
        [ProvidedInterface(typeof(IConflictPresenter))]
        [BindsToKeyword("RemoteExecutionTarget")]
        [BindOnTargeted]
        internal sealed class RemoteNativeTargetInteractiveRunPreparationServiceFactory : EnvoyServiceFactory
        {
            protected override EnvoyService CreateService()
            {
                return new RemoteNativeTargetConflictHandlerService();
            }
        }
    }
}
