/*
 * Owns the single protocol client for a target and runs connect and disconnect requests against a
 * locally tracked status. EnsureConnected and EnsureDisconnected decide under a lock whether to
 * reuse, replace or close the client, and queue one-shot callbacks. Client StatusChanged events
 * reach HandleClientStatusChange. On entry into a connected or disconnected state, it detaches the
 * queued callbacks, fires the persistent status handlers, then runs those callbacks outside the
 * lock. The async methods wrap the callbacks in tasks, and Send forwards writers only while the
 * client reports connected.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class RemoteNativeTargetCommunicationManager : ITargetCommunicationManager, ITargetWriteEndpoint
    {
        private readonly IRemoteNativeTargetClientFactory _factory;
        /// <summary>
        /// Persistent subscribers, fired on every client status change; unlike the one-shot queue,
        /// they are never cleared by firing.
        /// </summary>
        private ClientStatusChangedHandler _statusChangedHandlers;

        // fields below this line are protected by a lock on _connectDisconnectSubscriptionLock for thread safety
        private IRemoteNativeTargetClient _client;
        /// <summary>
        /// One-shot callbacks waiting for the next entry into a connected or disconnected state;
        /// they are removed as they are taken.
        /// </summary>
        private ClientStatusChangedHandler _connectDisconnectHandlers;
        /// <summary>
        /// Status as the connect and disconnect logic sees it. It can run ahead of the client:
        /// EnsureConnected sets NegotiatingConnection before BeginConnection, and
        /// EnsureDisconnected sets ShuttingDownConnection before CloseConnection.
        /// </summary>
        private ClientStatus _lockProtectedStatusForConnectDisconnectHandlers;

        private readonly object _connectDisconnectSubscriptionLock = new object();

        protected RemoteNativeTargetCommunicationManager(IRemoteNativeTargetClientFactory factory)
        {
            _factory = factory;
        }

        public void AddStatusChangedHandler(ClientStatusChangedHandler handler)
        {
            _statusChangedHandlers += handler;
        }

        public void RemoveStatusChangedHandler(ClientStatusChangedHandler handler)
        {
            _statusChangedHandlers -= handler;
        }

        private void HandleClientStatusChange(object sender, ProtocolClientStatusChangeEventArgs args)
        {
            // Order matters. Queued callbacks are detached under the lock first, so a callback
            // that calls EnsureConnected or EnsureDisconnected again registers into a fresh queue
            // instead of being swept into this firing. Persistent handlers run next, and the
            // one-shot callbacks run last.
            var connectDisconnectAction = CheckAndPrepareConnectDisconnectHandlers(args.NewState);
            CheckAndFireStatusChangedHandlers(args.NewState);
            connectDisconnectAction();
        }
        protected void CheckAndFireStatusChangedHandlers(ClientStatus newState)
        {
            // A local copy, so a concurrent remove cannot null the delegate between the check and
            // the call.
            var handlers = _statusChangedHandlers;
            if (handlers != null)
            {
                handlers(newState);
            }
        }
        private Action CheckAndPrepareConnectDisconnectHandlers(ClientStatus newState)
        {
            ClientStatusChangedHandler handlersToFire = null;
            lock (_connectDisconnectSubscriptionLock)
            {
                var oldState = _lockProtectedStatusForConnectDisconnectHandlers;
                _lockProtectedStatusForConnectDisconnectHandlers = newState;

                // Only edges count. Moving from one status that counts as connected to another
                // connected status fires nothing; only crossing into connected or into
                // disconnected releases the queue.
                var connectedChanged = newState.IsConnected() && !oldState.IsConnected();
                var disconnectedChanged = newState.IsDisconnected() && !oldState.IsDisconnected();

                if (connectedChanged || disconnectedChanged)
                {
                    handlersToFire = _connectDisconnectHandlers;
                    _connectDisconnectHandlers = null;
                }
            }

            // Always returns a runnable action, so the caller needs no null check; newState is
            // captured so the callbacks receive the status that released them.
            return handlersToFire == null ? new Action(() => {}) : () => handlersToFire(newState);
        }

        // Returns an internal default, Uninitialized, if no client
        public ClientStatus Status
        {
            get
            {
                return _client?.Status ?? ClientStatus.Uninitialized;
            }
        }

        public void Send(IMessageWriter writer)
        {
            // Reading the field once means the null check, the status check and the send all use
            // the same client, even if EnsureConnected swaps _client meanwhile.
            var c = _client;
            if (c != null && c.Status.IsConnected())
            {
                c.SendMessage(writer);
            }
            else
            {
                // Sending never queues or reconnects; callers must connect first, for example
                // through TryEnsureConnectedAsync.
                throw new RemoteNativeTargetProtocolDisconnectedException("attempt to send while not connected");
            }
        }

        // Returns an internal default, NotConnected, if no client
        public ProtocolError CurrentError
        {
            get
            {
                return _client?.CurrentError ?? ProtocolError.NotConnected;
            }
        }

        public TargetProcessor PeerProcessor
        {
            get
            {
                return _client?.PeerProcessor ?? TargetProcessor.Unknown;
            }
        }

        public TargetOperatingSystem PeerOperatingSystem
        {
            get
            {
                return _client?.PeerOperatingSystem ?? TargetOperatingSystem.Unknown;
            }
        }

        public static RemoteNativeTargetCommunicationManager Create(IRemoteNativeTargetClientFactory factory)
        {
            return new RemoteNativeTargetCommunicationManager(factory);
        }

        /// <summary>
        /// The choice depends on the tracked status. If connected, the callback runs now. If
        /// shutting down, a whole new EnsureConnected is deferred until the next edge. If
        /// negotiating, the client is reused only if the factory's address list still matches it,
        /// and replaced otherwise. If disconnected, a new client is created.
        /// </summary>
        private void EnsureConnected(ClientStatusChangedHandler onConnectionComplete)
        {
            var needToStartNewConnect = false;
            var needToNotifyNow = false;
            var needToCreateClient = false;
            IRemoteNativeTargetClient oldNegotiatingClient = null;

            ClientStatus currentStatus;
            lock (_connectDisconnectSubscriptionLock)
            {
                currentStatus = _lockProtectedStatusForConnectDisconnectHandlers;
                if (currentStatus.IsConnected())
                {
                    // A null callback is allowed; in that case nothing runs.
                    needToNotifyNow = (onConnectionComplete != null);
                }
                else if (currentStatus == ClientStatus.ShuttingDownConnection)
                {
                    // When the shutdown reaches its edge, this reruns EnsureConnected, which then
                    // sees the new status and chooses again.
                    RegisterConnectDisconnectHandler(_ => EnsureConnected(onConnectionComplete));
                }
                else if (currentStatus == ClientStatus.NegotiatingConnection)
                {
                    // Only if neither of the states above apply and the current state
                    // is NegotiatingConnection can we possibly reuse the current client.
                    if (_factory.IsTargetAddressListEqual(_client.TargetAddresses))
                    {
                        RegisterConnectDisconnectHandler(onConnectionComplete);
                    }
                    else
                    {
                        needToCreateClient = true;
                    }
                }
                else if (currentStatus.IsDisconnected())
                {
                    // never attempted or failed
                    needToCreateClient = true;
                }

                if (needToCreateClient)
                {
                    needToStartNewConnect = true;
                    RegisterConnectDisconnectHandler(onConnectionComplete);

                    // The old client is unsubscribed before it is replaced, so its later status
                    // events can no longer reach the callback queue or the tracked status.
                    if (_client != null)
                    {
                        _client.StatusChanged -= HandleClientStatusChange;
                        if (currentStatus == ClientStatus.NegotiatingConnection)
                        {
                            oldNegotiatingClient = _client;
                        }
                    }

                    _client = _factory.Create();
                    _client.StatusChanged += HandleClientStatusChange;

                    // Marked negotiating at once, so a concurrent EnsureConnected joins this
                    // attempt through the address-list check instead of starting another.
                    _lockProtectedStatusForConnectDisconnectHandlers = ClientStatus.NegotiatingConnection;
                }
            }

            // CloseConnection ignores a client that is still negotiating, so the old one is moved to
            // Disconnected, which stops its connection.
            (oldNegotiatingClient as CurrentGenProtocol.IProtocolStateOwner)?.RecordErrorAndChangeToDisconnectedState(ProtocolError.NotConnected);

            // BeginConnection and the immediate callback run only after the lock is released, and
            // at most one of them runs; deferred cases do neither and wait for
            // HandleClientStatusChange.
            if (needToStartNewConnect)
            {
                _client.BeginConnection();
            }
            else if (needToNotifyNow)
            {
                onConnectionComplete(currentStatus);
            }
        }

        private void RegisterConnectDisconnectHandler(ClientStatusChangedHandler onConnectOrDisconnect)
        {
            // Null is ignored, so callers can pass an absent callback without adding an empty
            // delegate entry.
            if (onConnectOrDisconnect != null)
            {
                _connectDisconnectHandlers += onConnectOrDisconnect;
            }
        }

        /// <summary>
        /// Mirrors EnsureConnected. If negotiating, a retry is deferred until negotiation settles.
        /// If connected, the callback is queued, the status is marked shutting down and the client
        /// is closed. If already shutting down, the callback is only queued. If uninitialized or
        /// disconnected, the callback runs at once.
        /// </summary>
        private void EnsureDisconnected(ClientStatusChangedHandler onDisconnectComplete)
        {
            ClientStatus status;
            lock (_connectDisconnectSubscriptionLock)
            {
                status = _lockProtectedStatusForConnectDisconnectHandlers;
                switch (status)
                {
                    case ClientStatus.NegotiatingConnection:
                        RegisterConnectDisconnectHandler(newStatus => EnsureDisconnected(onDisconnectComplete));
                        break;
                    case ClientStatus.ConnectedButUnresponsive:
                    case ClientStatus.ConnectedAndTransmittingNormally:
                        RegisterConnectDisconnectHandler(onDisconnectComplete);
                        // Marking the status here makes later EnsureConnected calls wait for the
                        // shutdown instead of reusing a client that is closing.
                        _lockProtectedStatusForConnectDisconnectHandlers = ClientStatus.ShuttingDownConnection;
                        break;
                    case ClientStatus.ShuttingDownConnection:
                        RegisterConnectDisconnectHandler(onDisconnectComplete);
                        break;
                    case ClientStatus.Uninitialized:
                    case ClientStatus.Disconnected:
                        // handled below
                        break;
                    default:
                        // Regardless of the cause, simply log the error as non-actionable and then
                        // run the requested action to do what it can given the current state.
                        Log.ReportError(1753980860u, "Unrecognized ClientStatus \"{0}\"", status.ToString());
                        break;
                }
            }

            // These branches use the status read under the lock, before it was changed to
            // ShuttingDownConnection. CloseConnection runs only when that status was neither
            // disconnected nor transitioning.
            if (status.IsDisconnected())
            {
                // We know we're disconnected - just trigger the re-try action and quit
                onDisconnectComplete?.Invoke(status);
            }
            else if (!status.IsTransitioning())
            {
                // if negotiating, continue to wait for negotiation to finish; otherwise drop out the bottom and disconnect
                _client.CloseConnection();
            }
        }

        public Task<bool> TryEnsureConnectedAsync()
        {
            // The callback completes the task with whether the final status counts as connected,
            // so a failed attempt yields false rather than a faulted task.
            var completionSource = new NITaskCompletionSource<bool>(nameof(RemoteNativeTargetCommunicationManager) + " connect");
            EnsureConnected(status => completionSource.SetResult(status.IsConnected()));
            return completionSource.Task;
        }

        public Task EnsureDisconnectedAsync()
        {
            var completionSource = new NITaskCompletionSource<bool>(nameof(RemoteNativeTargetCommunicationManager) + " disconnect");
            // Completed with a bool but returned as a plain Task, so callers can only await
            // completion.
            EnsureDisconnected(status => completionSource.SetResult(status.IsDisconnected()));
            return completionSource.Task;
        }
    }

    /// <summary>
    /// Snapshot of one client status transition, built with the client, new status and old status;
    /// the manager reads only NewState.
    /// </summary>
    internal class ProtocolClientStatusChangeEventArgs : EventArgs
    {
        private readonly IRemoteNativeTargetClient _client;
        private readonly ClientStatus _newState;
        private readonly ClientStatus _oldState;

        public ProtocolClientStatusChangeEventArgs(IRemoteNativeTargetClient client, ClientStatus newState, ClientStatus oldState)
            : base()
        {
            Verifier.VerifyArgumentIsNotNull(client, nameof(client));

            _client = client;
            _newState = newState;
            _oldState = oldState;
        }

        public IRemoteNativeTargetClient Client
        {
            get { return _client; }
        }

        public ClientStatus NewState
        {
            get { return _newState; }
        }

        public ClientStatus OldState
        {
            get { return _oldState; }
        }
    }
}
