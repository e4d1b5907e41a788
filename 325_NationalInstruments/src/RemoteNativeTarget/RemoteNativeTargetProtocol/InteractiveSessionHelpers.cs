using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Extension method for <see cref="InteractiveSessionState"/>
    /// </summary>
    public static class InteractiveSessionStateExtensions
    {
        /// <summary>
        /// Determines if the state means the system is connected, or in the
        /// process of connecting, to its underlying components.
        /// </summary>
        /// <returns>True if the state means this component is connecting (or connected) to its underlying systems</returns>
        public static bool IsConnected(this InteractiveSessionState state)
        {
            // Unstable counts as connected, so callers treat a connection in progress as already
            // established.
            return state == InteractiveSessionState.Unstable ||
                state == InteractiveSessionState.TransmittingNormally;
        }
    }

    /// <summary>
    /// Helper to connect to a target which does not have an interactive session (or active presenter).
    /// </summary>
    public sealed class NonInteractiveConnectToTargetHelper
    {
        private readonly Envoy _targetEnvoy;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="targetEnvoy">Target to connect to.</param>
        public NonInteractiveConnectToTargetHelper(Envoy targetEnvoy)
        {
            Verifier.VerifyArgumentIsNotNull(targetEnvoy, nameof(targetEnvoy));

            _targetEnvoy = targetEnvoy;
        }

        /// <summary>
        /// Connects to target synchronously. This method should only be used when it is
        /// known in advance that this target has no active interactive session.
        /// </summary>
        /// <returns>
        /// The state of the interactive session, once the connect operation is complete.
        /// </returns>
        /// <remarks>
        /// This method may connect, connect and sync, or connect and sync and cleanup, as determined by the
        /// the interactive session.
        /// </remarks>
        public async Task<InteractiveSessionState> ConnectToTargetAsync()
        {
            // FirstOrDefault is used so that every missing service can be reported together as one
            // InvalidOperationException.
            var connectionService = _targetEnvoy.QueryService<IInteractiveSessionConnectionService>().FirstOrDefault();
            var sessionService = _targetEnvoy.QueryService<IInteractiveSessionStateService>().FirstOrDefault();
            var pullSyncService = _targetEnvoy.QueryService<IRemoteNativeTargetPullSyncService>().FirstOrDefault();
            var conflictPresenter = _targetEnvoy.QueryService<IConflictPresenter>().FirstOrDefault();

            if (connectionService == null ||
                sessionService == null ||
                conflictPresenter == null ||
                pullSyncService == null)
            {
                throw new InvalidOperationException("NonInteractiveConnectToTargetHelper must be used with a valid remote native target");
            }

            // Returns at once when already connected, so no connect or sync is started and
            // interactivity is left unchanged.
            if (sessionService.CurrentInteractiveSessionState.IsConnected())
            {
                return sessionService.CurrentInteractiveSessionState;
            }

            // Any conflict raised during the connect is answered with CleanUpTarget automatically,
            // because no user is present to answer a prompt.
            using (conflictPresenter.TemporarilyDisableInteractivity(ConflictResolutionOption.CleanUpTarget))
            {
                await WaitForConnectAsync(connectionService, pullSyncService);
                // The state is read inside the using block, before interactivity is restored.
                return sessionService.CurrentInteractiveSessionState;
            }
        }

        private static async Task WaitForConnectAsync(IInteractiveSessionConnectionService connectionService,
            IRemoteNativeTargetPullSyncService pullSyncService)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // The handler is kept in a local so that the same delegate can be removed in the
            // finally block.
            EventHandler<PullSyncStateUpdateEventArgs> signalPullSyncComplete = 
                (sender, args) => CheckForPullSyncComplete(args, taskCompletionSource);

            try
            {
                // The subscription is made before connecting, so a pull sync that finishes quickly
                // cannot be missed.
                pullSyncService.PullSyncStatusUpdate += signalPullSyncComplete;

                // If the connect attempt fails, nothing waits for a pull sync. Otherwise the wait
                // has no timeout and lasts until a terminal pull sync state arrives.
                if ((await connectionService.TryEnsureConnectedAsync()).IsSuccess())
                {
                    await taskCompletionSource.Task;
                }
            }
            finally
            {
                pullSyncService.PullSyncStatusUpdate -= signalPullSyncComplete;
            }
        }

        private static void CheckForPullSyncComplete(
            PullSyncStateUpdateEventArgs args, 
            TaskCompletionSource<bool> taskCompletionSource)
        {
            if (args.State == PullSyncState.PullSyncComplete ||
                args.State == PullSyncState.PullSyncCanceled ||
                args.State == PullSyncState.PullSyncFailed)
            {
                // SetResult throws if a second terminal state arrives before the handler is
                // removed.
                taskCompletionSource.SetResult(true);
            }
        }
    }

    /// <summary>
    /// Interactive session connect status when changed.
    /// </summary>
    public class InteractiveSessionStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The service for the interactive session object on the target envoy.
        /// </summary>
        public IInteractiveSessionStateService SessionStateService { get; }

        /// <summary>
        /// The previous state of the interactive session.
        /// </summary>
        public InteractiveSessionState OldState { get; }

        /// <summary>
        /// The new state of the interactive session.
        /// </summary>
        public InteractiveSessionState NewState { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionStateService">Interactive session for the target.</param>
        /// <param name="oldState">Old state of the interaction session.</param>
        /// <param name="newState">New state of the interaction session.</param>
        public InteractiveSessionStateChangedEventArgs(
            IInteractiveSessionStateService sessionStateService,
            InteractiveSessionState oldState,
            InteractiveSessionState newState)
        {
            SessionStateService = sessionStateService;
            OldState = oldState;
            NewState = newState;
        }
    }
}
