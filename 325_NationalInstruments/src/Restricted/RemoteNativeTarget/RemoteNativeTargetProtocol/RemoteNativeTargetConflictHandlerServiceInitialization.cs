/*
 * Prepares interactive runs on a remote execution target. Before deployment it checks that
 * connection is permitted. It then connects on a background activity and waits for the helper's
 * result: connected, pull sync started or complete, cancelled, or disconnected. After deployment
 * it cancels if the executable is already running as top level. While attached, it registers
 * callbacks on the pull sync service that answer conflict and startup application prompts through
 * a fresh helper for each prompt. OnAttached fills every collaborator from the target envoy, and
 * OnDetach clears them and unregisters those callbacks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.Protocol;
using NationalInstruments.Restricted.RemoteNativeTarget.SystemModel;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// The envoy system calls this factory to get a new conflict handler service for envoys with
    /// the RemoteExecutionTarget keyword.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInteractiveRunPreparationService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    public sealed
        class RemoteNativeTargetConflictHandlerServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new RemoteNativeTargetConflictHandlerService();
        }
    }

    [TargetModel("RemoteExecutionTarget", typeof(RemoteNativeTargetConflictHandlerService), 0, typeof(IInteractiveRunPreparationService))]
    internal class RemoteNativeTargetConflictHandlerService : EnvoyService, IInteractiveRunPreparationService
    {
        /// <summary>
        /// These fields are set by OnAttached or by the test constructor, and are null after
        /// OnDetach, so the actions below assume an attached service.
        /// </summary>
        private IRemoteNativeTargetPullSyncService _pullSyncService;
        private IRemoteNativeTargetInformationService _infoService;
        private ITargetCommunicationManager _targetCommunicationManager;
        private IScheduledActivityManager _scheduledActivityManager;
        private RemoteNativeTargetConnectionService _remoteNativeTargetConnectionService;

        /// <summary>
        /// Constructor used by envoy system (through reflection) to create service instance.
        /// </summary>
        public RemoteNativeTargetConflictHandlerService()
        {
        }

        /// <summary>
        /// Constructor for test purpose
        /// </summary>
        /// <param name="infoService">The RemoteNativeTargetInformationService.</param>
        protected RemoteNativeTargetConflictHandlerService(
            IRemoteNativeTargetInformationService infoService,
            IRemoteNativeTargetPullSyncService pullSyncService,
            ITargetCommunicationManager communicationManager,
            IScheduledActivityManager activityManager,
            RemoteNativeTargetConnectionService connectionService)
        {
            _infoService = infoService;
            _pullSyncService = pullSyncService;
            _targetCommunicationManager = communicationManager;
            _scheduledActivityManager = activityManager;
            _remoteNativeTargetConnectionService = connectionService;
        }

        /// <inheritdoc />
        public async Task<InteractiveRunPreparationResult> PreDeployActionAsync()
        {
            // When connection is not permitted, the user is told and deployment is cancelled
            // before any connection attempt.
            if (!_infoService.TargetStatus.IsConnectionPermitted)
            {
                var connectionDialogHelper = CreateConnectionStateDialogHelper();
                connectionDialogHelper.ShowConnectionNotPermittedDialog();
                return InteractiveRunPreparationResult.CancelDeploy;
            }

            // Stays CancelDeploy unless the background activity assigns the helper's result.
            var preparationResult = InteractiveRunPreparationResult.CancelDeploy;

            // In case of developing native shared clone is not currently syncing with original project.
            // On the actual active project we want to connect(by running the project as usual)
            // and resolve the conflict or update the pull sync state.
            await _scheduledActivityManager.RunBackgroundActivityAsync("Connect and show conflict dialog if necessary",
                async () =>
                {
                    // The helper is disposed only after its task completes, so it keeps listening
                    // to pull sync updates for the whole wait.
                    using (var helper = CreateConnectAndResolveConflictsHelper())
                    {
                        preparationResult = await helper.CallEnsureConnectedAndReportConflictsAsync();
                    }
                });

            return preparationResult;
        }

        /// <inheritdoc />
        public Task<InteractiveRunPreparationResult> PostDeployActionAsync(ITopLevelExecutable executable)
        {
            // A top-level run already in progress cancels deployment; otherwise deployment goes
            // ahead.
            if(executable.IsRunInProgressAsTopLevel)
            {
                // Abort the deployment if an interactive run is in progress
                return Task.FromResult(InteractiveRunPreparationResult.CancelDeploy);
            }

            return Task.FromResult(InteractiveRunPreparationResult.Ok);
        }

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            _infoService = QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetInformationService>(associatedEnvoy);
            // Assigning through the property rather than the field registers the conflict and
            // startup callbacks on the pull sync service.
            PullSyncService = QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetPullSyncService>(associatedEnvoy);
            _scheduledActivityManager = AssociatedEnvoy.Host.GetSharedExportedValue<IScheduledActivityManager>();
            // The "as" cast gives null when the target's attach strategy is not a
            // RemoteNativeTargetConnectionService, and the helpers then receive null.
            _remoteNativeTargetConnectionService = QueryRequiredServiceOnTargetEnvoy<IAttachStrategy>(associatedEnvoy) as RemoteNativeTargetConnectionService;
            var remoteNativeTargetCommunicationService = QueryRequiredServiceOnTargetEnvoy<IRemoteNativeTargetCommunicationService>(associatedEnvoy);
            _targetCommunicationManager = remoteNativeTargetCommunicationService.CommunicationManager;
        }

        /// <summary>
        /// First throws InvalidOperationException when the envoy offers no such service, so a
        /// missing required service fails during attach.
        /// </summary>
        private static T QueryRequiredServiceOnTargetEnvoy<T>(Envoy targetEnvoy)
            where T : class
        {
            return targetEnvoy.QueryService<T>().First();
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            _targetCommunicationManager = null;
            _remoteNativeTargetConnectionService = null;
            _scheduledActivityManager = null;
            // Clearing through the property unregisters both callbacks from the old pull sync
            // service.
            PullSyncService = null;
            _infoService = null;
            base.OnDetach(associatedEnvoy);
        }

        private IRemoteNativeTargetPullSyncService PullSyncService
        {
            get
            {
                return _pullSyncService;
            }

            set
            {
                // The equality check prevents registering twice. The old service is unregistered
                // before the new one is registered, so at most one service holds these callbacks.
                if (_pullSyncService != value)
                {
                    if (_pullSyncService != null)
                    {
                        _pullSyncService.UnregisterConflictDetected();
                        _pullSyncService.UnregisterStartupApplicationRunning();
                    }

                    _pullSyncService = value;

                    if (_pullSyncService != null)
                    {
                        _pullSyncService.RegisterConflictDetected(OnConflictDetectedAsync);
                        _pullSyncService.RegisterStartupApplicationRunning(OnStartupApplicationRunningAsync);
                    }
                }
            }
        }

        /// <summary>
        /// Each prompt gets its own helper, which is disposed once the user's choice is returned.
        /// The pull sync subscription it makes lasts only for the dialog.
        /// </summary>
        private async Task<ConflictResolutionOption> OnConflictDetectedAsync(IEnumerable<RemoteItemInfo> conflictingVIs)
        {
            using (var helper = CreateConnectAndResolveConflictsHelper())
            {
                return await helper.ShowConflictDetectedDialogAsync(conflictingVIs);
            }
        }

        private async Task<ConflictResolutionOption> OnStartupApplicationRunningAsync()
        {
            using (var helper = CreateConnectAndResolveConflictsHelper())
            {
                return await helper.ShowStartupApplicationRunningDialogAsync();
            }
        }

        private ConnectionStateDialogHelper CreateConnectionStateDialogHelper()
        {
            return ConnectionStateDialogHelper.Create(_remoteNativeTargetConnectionService, _targetCommunicationManager, _scheduledActivityManager, _infoService.TargetInformation);
        }

        private ConnectAndResolveConflictsHelper CreateConnectAndResolveConflictsHelper()
        {
            // Every helper shares the current pull sync service and the target information, read
            // at creation time.
            return ConnectAndResolveConflictsHelper.Create(_remoteNativeTargetConnectionService, _targetCommunicationManager, _scheduledActivityManager, _infoService.TargetInformation, PullSyncService);
        }
    }
}
