using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Helper base class for the creation of new pull sync strategies. This class provides the template for executing LabVIEW Code pull sync as well as other Pull Sync operations.
    /// </summary>
    public abstract class PullSyncStrategyBase : EnvoyService, IPullSyncStrategy
    {
        #region Abstract

        /// <summary>
        /// The type of conflict associated with this pull sync operation
        /// </summary>
        protected abstract ConflictType ConflictType { get; }

        /// <summary>
        /// Checks for a conflict
        /// </summary>
        /// <param name="cancellationToken">Cancellation for canceling the pull sync operation</param>
        /// <returns></returns>
        protected abstract Task<bool> HasConflictAsync(CompileCancellationToken cancellationToken);

        /// <summary>
        /// Clean up items on the target due to one more conflict resolution options.
        /// </summary>
        /// <param name="cancellationToken">Cancellation for canceling the pull sync operation</param>
        /// <returns>A task representing the asynchronous operation</returns>
        protected abstract Task CleanupItemsOnTargetAsync(CompileCancellationToken cancellationToken);

        /// <summary>
        /// Pull snyc all items to target
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        protected abstract Task PullSyncItemsAsync(CompileCancellationToken cancellationToken);

        #endregion

        /// <summary>
        /// Check for a possible conflict, prompt the user on how to resolve it, and potentially execute the pull sync and cleanup if needed
        /// </summary>
        /// <param name="conflictHandler"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>The <see cref="PullSyncState"/> corresponding to the execution state of the pull sync operation.</returns>
        public virtual async Task<PullSyncState> TryPullSyncAsync(
            IConflictHandler conflictHandler,
            CompileCancellationToken cancellationToken)
        {
            // When a conflict is found, the items are never pulled. The result reports whether the
            // target was cleaned up or left in conflict.
            if (await HasConflictAsync(cancellationToken))
            {
                cancellationToken.ThrowIfCanceled();

                var resolutionOption = await conflictHandler.NotifyConflictAndGetResolutionAsync(ConflictType, cancellationToken);
                cancellationToken.ThrowIfCanceled();

                await ResolveConflictAsync(resolutionOption, cancellationToken);
                cancellationToken.ThrowIfCanceled();

                // CleanUpTarget gives PullSyncCanceled. Every other option, including Unknown,
                // gives PullSyncCanceledCantSyncBecauseConflictUnresolved.
                if (resolutionOption == ConflictResolutionOption.CleanUpTarget)
                    return PullSyncState.PullSyncCanceled;
                else
                    return PullSyncState.PullSyncCanceledCantSyncBecauseConflictUnresolved;
            }

            cancellationToken.ThrowIfCanceled();
            await PullSyncItemsAsync(cancellationToken);
            cancellationToken.ThrowIfCanceled();

            return PullSyncState.PullSyncComplete;
        }

        /// <summary>
        /// Only CleanUpTarget acts on the target. Disconnecting is left to the caller, and options
        /// not listed here fall through and do nothing.
        /// </summary>
        private async Task ResolveConflictAsync(ConflictResolutionOption conflictResolutionOption, CompileCancellationToken cancellationToken)
        {
            switch (conflictResolutionOption)
            {
                case ConflictResolutionOption.CleanUpTarget:
                    await CleanupItemsOnTargetAsync(cancellationToken);
                    cancellationToken.ThrowIfCanceled();
                    break;
                case ConflictResolutionOption.DisconnectFromTarget:
                case ConflictResolutionOption.Unknown:
                    break;
            }
        }

    }
}
