using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Service that provides operations to pull and synchronize the files from the development machine to
    /// the target.
    /// </summary>
    internal interface IRemoteNativeTargetPullSyncService
    {
        /// <summary>
        /// Pull sync the files from the development machine to the target machine.
        /// </summary>
        /// <param name="sessionStateService">The state service used for the interactive session.</param>
        /// <param name="cancellationToken">Cancellation token to cancel the async operation.</param>
        Task PullSyncTargetAsync(IInteractiveSessionStateService sessionStateService, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Gets the pull sync status.
        /// </summary>
        PullSyncState PullSyncStatus { get; }

        /// <summary>
        /// Event that is fired when there is any update in the PullSync status.
        /// </summary>
        event System.EventHandler<PullSyncStateUpdateEventArgs> PullSyncStatusUpdate;

        /// <summary>
        /// Clear the mapping of handler to conflictDetected events.
        /// </summary>
        void UnregisterConflictDetected();

        /// <summary>
        /// Registers the conflict detected event for debugger  deployment
        /// </summary>
        /// <param name="conflictDetected">Event handler that will handle the conflict
        /// </param>
        void RegisterConflictDetected(ConflictDetectedAsync conflictDetected);

        /// <summary>
        /// Clear the mapping of handler to exception occurs during pull sync.
        /// </summary>
        void UnregisterPullSyncExceptionHandler();

        /// <summary>
        /// Registers the event for pull sync exception occurs during target deployment
        /// </summary>
        /// <param name="exceptionHandler">Event handler that will handle the exception occurs during pull sync
        /// </param>
        void RegisterPullSyncExceptionHandler(HandlePullSyncExceptionAsync exceptionHandler);
    }
}
