/*
 * Runs the pull sync for a remote native target envoy. PullSyncTargetAsync checks the connection,
 * then runs each IPullSyncStrategy queried on the envoy in turn, passing this service as the
 * IConflictHandler so a strategy can ask how to resolve a conflict. Every status change goes
 * through the PullSyncStatus setter, which raises PullSyncStatusUpdate. On cancellation or a
 * caught failure it unresolves all channels through the handler cached at attach, requests a
 * disconnect with a localized reason, and then records the final status. One conflict callback and
 * one exception callback are held at a time, registered and cleared by callers such as
 * ConflictPresenterService.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.EventTracing;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class RemoteNativeTargetPullSyncService : EnvoyService, IRemoteNativeTargetPullSyncService, IConflictHandler
    {
        /// <summary>
        /// Taken from the protocol channel management service at attach and used on the cancel and
        /// failure paths to unresolve all channels before disconnecting.
        /// </summary>
        private IUnresolveHandler _unresolveHandler;
        // This cancellation token source is used internally, and canceled upon Envoy detach.
        // This should only be touched by the thread executing Envoy callbacks.
        private readonly CancellationTokenSource<CompileCancellationToken> _pullSyncCancellationSource =
            new CancellationTokenSource<CompileCancellationToken>();

        /// <summary>
        /// Linked with the caller's token in PullSyncTargetAsync, so that detaching the envoy also
        /// cancels a pull sync in progress.
        /// </summary>
        private CompileCancellationToken PullSyncCancellationToken
        {
            get { return _pullSyncCancellationSource.Token; }
        }

        /// <summary>
        /// The single conflict callback; while it is null, every conflict resolves to
        /// DisconnectFromTarget without prompting.
        /// </summary>
        private ConflictDetectedAsync _conflictDetected;
        /// <summary>
        /// Optional; when it is null, a failure is still reported to the caller by the thrown
        /// FailedToPullSyncException.
        /// </summary>
        private HandlePullSyncExceptionAsync _handlePullSyncExceptionAsync;
        private PullSyncState _pullSyncStatus;

        /// <summary>
        /// Raised once per conflict with the conflict type and the chosen option, whether the
        /// option came from the callback or from the fallback.
        /// </summary>
        public event EventHandler<ConflictDetectedEventArgs> ConflictDetected;

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            var protocolChannelManagementService = associatedEnvoy.QueryService<IProtocolChannelManagementService>().First();

            // We can cache out the IUnresolveHandler because the protocol stack doesn't go away until after detach.
            _unresolveHandler = protocolChannelManagementService.UnresolveHandler;
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Cancel the internal cancellation source in case there's a pull sync in progress.
            _pullSyncCancellationSource.Cancel();
        }

        /// <summary>
        /// Registering the delegate already held does nothing; a different delegate while one is
        /// held logs an error but still replaces it, so the last registration wins.
        /// </summary>
        public void RegisterConflictDetected(ConflictDetectedAsync conflictDetected)
        {
            Verifier.VerifyArgumentIsNotNull(conflictDetected, "conflictDetected");

            if (conflictDetected == _conflictDetected)
            {
                return;
            }

            if (_conflictDetected != null)
            {
                Log.ReportError(674464969, "We do not support multiple subscribers for " + "ConflictDetected" + ".");
            }

            _conflictDetected = conflictDetected;
        }

        public void UnregisterConflictDetected()
        {
            _conflictDetected = null;
        }

        /// <summary>
        /// Unlike the conflict callback, this overwrites any held handler without a check and also
        /// accepts null.
        /// </summary>
        public void RegisterPullSyncExceptionHandler(HandlePullSyncExceptionAsync exceptionHandler)
        {
            _handlePullSyncExceptionAsync = exceptionHandler;
        }

        public void UnregisterPullSyncExceptionHandler()
        {
            _handlePullSyncExceptionAsync = null;
        }

        public event EventHandler<PullSyncStateUpdateEventArgs> PullSyncStatusUpdate;

        public PullSyncState PullSyncStatus
        {
            get { return _pullSyncStatus; }
            private set
            {
                _pullSyncStatus = value;
                // Raised synchronously on every assignment, even when the value is unchanged;
                // ConflictPresenterService clears its dialog on each update, and
                // NonInteractiveConnectToTargetHelper stops waiting on Complete, Canceled or
                // Failed.
                PullSyncStatusUpdate?.Invoke(this, new PullSyncStateUpdateEventArgs(_pullSyncStatus));
            }
        }

        public async Task PullSyncTargetAsync(IInteractiveSessionStateService sessionStateService, CompileCancellationToken cancellationToken)
        {
            // Only the Started state blocks a new call; after Complete, Canceled or Failed a new
            // pull sync may start.
            if (PullSyncStatus == PullSyncState.PullSyncStarted)
            {
                throw new InvalidOperationException("Pull sync already called, there is supposed to be only one caller to this method.");
            }

            if (!sessionStateService.HasConnection)
            {
                // Listeners see Failed before the throw, and no disconnect is requested on this
                // path.
                PullSyncStatus = PullSyncState.PullSyncFailed;
                throw new FailedToPullSyncException("Pull sync failed: network not connected");
            }

            PullSyncStatus = PullSyncState.PullSyncStarted;
            try
            {
                var sourceCreationStrategies = AssociatedEnvoy.QueryService<IPullSyncStrategy>();
                // Either the caller's token or a detach of the envoy cancels the strategies.
                var linkedCancellationSource = CompileCancellationToken.CreateNewSource(cancellationToken, PullSyncCancellationToken);

                // Strategies run in the order the envoy query returns them, with a cancellation
                // check before each one.
                foreach (var strategy in sourceCreationStrategies)
                {
                    linkedCancellationSource.Token.ThrowIfCanceled();
                    var strategyResult = await strategy.TryPullSyncAsync(this, linkedCancellationSource.Token);
                    // Only PullSyncCanceled, which PullSyncStrategyBase returns after a
                    // CleanUpTarget resolution, stops the loop; it is turned into a cancellation
                    // so it takes the disconnect path below.
                    if (strategyResult == PullSyncState.PullSyncCanceled)
                    {
                        throw new OperationCanceledException();
                    }
                }

                PullSyncStatus = PullSyncState.PullSyncComplete;
            }
            catch (OperationCanceledException operationCanceledException)
            {
                // The exception callback is not invoked for cancellation; the original exception
                // is rethrown after the disconnect.
                await ForceDisconnectAndSetPullSyncStatusAsync(
                    sessionStateService, PullSyncState.PullSyncCanceled, operationCanceledException);
                throw;
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                RemoteNativeTargetEventSource.Log.PullSyncCanceledDueToException(exception);

                // Disconnect from the target if any failures occur
                await ForceDisconnectAndSetPullSyncStatusAsync(
                    sessionStateService, PullSyncState.PullSyncFailed, exception);

                if (_handlePullSyncExceptionAsync != null)
                {
                    // Awaited after the disconnect request and the Failed status, before the
                    // exception is wrapped and thrown.
                    await _handlePullSyncExceptionAsync(exception);
                }

                throw new FailedToPullSyncException("Failed to pull sync.", exception);
            }
        }

        private async Task ForceDisconnectAndSetPullSyncStatusAsync(
            IInteractiveSessionStateService sessionStateService, PullSyncState newState, Exception e)
        {
            // Channels are unresolved first, then the disconnect is awaited, and the status is set
            // last, so listeners see the final state only after the disconnect request completes.
            _unresolveHandler.UnresolveAll();
            // Canceled uses a fixed reason; any other state formats the exception message into the
            // reason, so the exception must be non-null in that case.
            var disconnectReason = newState == PullSyncState.PullSyncCanceled ? LocalizedStrings.DisconnectReasonPullSyncCanceled
                                        : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DisconnectReasonPullSyncFailedFormat, e.Message);
            await sessionStateService.RequestDisconnectAsync(disconnectReason);
            PullSyncStatus = newState;
        }

        /// <summary>
        /// For example, while NonInteractiveConnectToTargetHelper has disabled interactivity with
        /// CleanUpTarget, ConflictPresenterService returns CleanUpTarget from the callback without
        /// showing a dialog.
        /// </summary>
        public async Task<ConflictResolutionOption> NotifyConflictAndGetResolutionAsync(ConflictType conflictType, CompileCancellationToken cancellationToken)
        {
            ConflictResolutionOption resolution;
            if (_conflictDetected != null)
            {
                resolution = await _conflictDetected(conflictType, cancellationToken);
            }
            else
            {
                resolution = ConflictResolutionOption.DisconnectFromTarget;
            }

            // Raised before the option is returned to the strategy that is waiting for it.
            ConflictDetected?.Invoke(this, new ConflictDetectedEventArgs(conflictType, resolution));
            return resolution;
        }
    }
}
