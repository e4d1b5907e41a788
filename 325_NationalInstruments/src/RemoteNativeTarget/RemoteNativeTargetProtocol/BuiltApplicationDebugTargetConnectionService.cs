/*
 * Connection service for built-application debug targets: it reports no conflicts, attaches to
 * every item, and handles two status transitions itself before deferring to the base class for all
 * others.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Defines the IInteractiveSessionConnectionService for a built applicaton debug target proxy.
    /// </summary>
    internal class BuiltApplicationDebugTargetConnectionService : RemoteNativeTargetConnectionService
    {
        /// <summary>
        /// This target does not do any conflict checking.
        /// </summary>
        public override Task<bool> DoesItemHaveConflictAsync(RemoteItemInfo itemInfo, CompileCancellationToken cancellationToken)
        {
            // Completes synchronously and ignores the cancellation token.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Always attach debugger.
        /// </summary>
        public override bool ShouldAttachToItem(RemoteItemInfo item)
        {
            return true;
        }
        /// <summary>
        /// Handles changed connection status.
        /// </summary>
        protected override void OnClientStatusChanged(ClientStatus newStatus)
        {
            // While shutting down, status changes are ignored entirely, including the base
            // handling.
            if (ShuttingDown)
            {
                return;
            }

            switch (newStatus)
            {
                case ClientStatus.ConnectedAndTransmittingNormally:
                    // Only an idle session is moved to transmitting; in any other state this falls
                    // through to the base handler.
                    if (CurrentInteractiveSessionState == InteractiveSessionState.Idle)
                    {
                        HandleConnect(InteractiveSessionState.TransmittingNormally);
                        return;
                    }
                    break;
                case ClientStatus.ConnectedButUnresponsive:
                    if (CurrentInteractiveSessionState.IsConnected())
                    {
                        // An unresponsive connection drops a connected session back to Idle here
                        // instead of taking the base behavior; a session that is not connected
                        // falls through to the base.
                        ClearUnresponsiveMessagesAndUpdateSessionState(InteractiveSessionState.Idle);
                        return;
                    }
                    break;
            }

            base.OnClientStatusChanged(newStatus);
        }
    }
}
