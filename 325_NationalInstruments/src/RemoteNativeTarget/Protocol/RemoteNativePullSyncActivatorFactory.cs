/*
 * Starts a pull sync of the remote target automatically once a connection has been negotiated and
 * then reaches normal transmission. The factory creates one RemoteNativePullSyncActivator per
 * call. On attach, the activator finds the session-state service and the communication manager and
 * listens to status changes; on detach, it cancels any running pull sync and stops listening. The
 * _needToPullSync flag links the negotiating and transmitting statuses.
 * _pullSyncCancellationSource is replaced on each pull sync and lets later status changes or
 * detach cancel it.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Protocol
{
    [ExportEnvoyServiceFactory]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindOnTargeted]
    internal sealed class RemoteNativePullSyncActivatorFactory : EnvoyServiceFactory
    {
        protected sealed override EnvoyService CreateService()
        {
            return new RemoteNativePullSyncActivator();
        }
    }

    /// <summary>
    /// Listens to <see cref="ITargetCommunicationManager.Status"/> and starts pull sync process automatically
    /// when connection is estabilished.
    /// </summary>
    internal class RemoteNativePullSyncActivator : EnvoyService
    {
        private ITargetCommunicationManager _manager;
        /// <summary>
        /// Set when negotiation begins and cleared once a pull sync is started, so each negotiation
        /// triggers at most one pull sync; e.g. Unresponsive followed by TransmittingNormally
        /// without renegotiation starts none.
        /// </summary>
        private bool _needToPullSync;
        private IInteractiveSessionStateService _sessionStateService;
        private CancellationTokenSource<CompileCancellationToken> _pullSyncCancellationSource;

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            _sessionStateService = associatedEnvoy.QueryService<IInteractiveSessionStateService>().First();
            _manager = (associatedEnvoy.QueryService<IProtocolChannelManagementService>().First()).CommunicationManager;
            _manager.AddStatusChangedHandler(OnConnectionStatusChanged);
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            _pullSyncCancellationSource?.Cancel();
            _manager.RemoveStatusChangedHandler(OnConnectionStatusChanged);

            base.OnDetach(associatedEnvoy);
        }

        private void OnConnectionStatusChanged(ClientStatus newStatus)
        {
            switch (newStatus)
            {
                case ClientStatus.NegotiatingConnection:
                    _needToPullSync = true;
                    break;
                case ClientStatus.ConnectedAndTransmittingNormally:
                    if (_needToPullSync)
                    {
                        // The task is not awaited; the async method runs synchronously up to its
                        // first await, so the cancellation source already exists before the flag
                        // is cleared.
                        AsyncHelpers.IgnoreAwait(TryPullSyncTargetAsync());
                        _needToPullSync = false;
                    }

                    break;
                // cancel pull sync if protocol is reset before pull sync is completed
                case ClientStatus.Disconnected:
                case ClientStatus.ShuttingDownConnection:
                case ClientStatus.ConnectedButUnresponsive:
                    // Cancels only the most recent source; if no pull sync has started yet, the
                    // null check makes this a no-op.
                    _pullSyncCancellationSource?.Cancel();
                    break;
            }
        }

        private async Task TryPullSyncTargetAsync()
        {
            var pullSyncService = GetAssociatedEnvoyIfAttached().QueryService<IRemoteNativeTargetPullSyncService>().First();

            try
            {
                _pullSyncCancellationSource = CompileCancellationToken.CreateNewSource();
                // Only FailedToPullSyncException is caught below; any other exception is left in
                // the task that the caller ignores.
                await pullSyncService.PullSyncTargetAsync(_sessionStateService, _pullSyncCancellationSource.Token);
            }
            catch (FailedToPullSyncException)
            {
                // failed to pull sync, use existing compiled code and accept the risk
            }
        }
    }
}
