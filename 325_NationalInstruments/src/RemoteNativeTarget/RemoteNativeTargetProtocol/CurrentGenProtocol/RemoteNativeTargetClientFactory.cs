/*
 * Exposes, through an envoy service factory, the client factory that builds the remote native
 * target protocol stack: a communication manager, a message dispatcher, a method dispatcher, a
 * remote object dispatcher and a global unresolve handler. Initialize wires these together at
 * construction. Attaching to an envoy subscribes to connection status changes, which announce new
 * connections or unresolve all objects on disconnect. Create builds a protocol client from the
 * envoy's target information and compiler version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using Linking = NationalInstruments.Linking;
using SystemModel = NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// The same factory type serves both remote execution targets and built-application debug
    /// targets, and it also supplies the channel management interface.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IRemoteNativeTargetCommunicationService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [ProvidedInterface(typeof(IProtocolChannelManagementService))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    internal sealed class RemoteNativeTargetClientFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new RemoteNativeTargetClientFactory();
        }
    }

    internal class RemoteNativeTargetClientFactory
        : EnvoyService, IRemoteNativeTargetCommunicationService, IRemoteNativeTargetClientFactory, IProtocolChannelManagementService
    {
        public RemoteNativeTargetClientFactory()
        {
            // The manager is created with this instance as its owner, then passed to Initialize.
            var commMgr = RemoteNativeTargetCommunicationManager.Create(this);
            Initialize(commMgr);
        }

        /// <summary>
        /// Intialize the interna lstate of this object.
        /// </summary>
        protected void Initialize(RemoteNativeTargetCommunicationManager communicationManager)
        {
            CommunicationManager = communicationManager;

            // The communication manager serves as both arguments to the message dispatcher.
            _dispatcher = ProtocolMessageDispatcher.Create(communicationManager, communicationManager);
            var methodDispatcher = MethodOpsDispatcher.CreateAndRegister(_dispatcher);

            var chanReq = ChannelRequester.Create(_dispatcher);
            // The remote object dispatcher stacks on the method dispatcher and the channel
            // requester, which both sit on the message dispatcher.
            _remoteObjDispatcher = RemoteObjectServiceDispatcher.Create(methodDispatcher, chanReq);

            var handlers = new[] {
                _dispatcher as IUnresolveHandler,
                _remoteObjDispatcher as IUnresolveHandler
            };
            // The global handler combines the message and remote object dispatchers, so one
            // UnresolveAll call reaches both.
            _globalUnresolveHandler = GlobalUnresolveHandler.Create(handlers);
        }

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            var targetElement = AssociatedEnvoy.Host;
            // Status callbacks start only once the service is attached, because they rely on the
            // dispatchers reaching remote state through the envoy.
            CommunicationManager.AddStatusChangedHandler(OnClientStatusChanged);
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            lock (_statusLock)
            {
                // Unresolving on detach is skipped when already disconnected, since the disconnect
                // transition has already unresolved everything.
                if (!_currentStatus.IsDisconnected())
                {
                    _globalUnresolveHandler.UnresolveAll();
                }
            }
            CommunicationManager.RemoveStatusChangedHandler(OnClientStatusChanged);
            base.OnDetach(associatedEnvoy);
        }

        private RemoteNativeTargetCommunicationManager _manager;
        private ProtocolMessageDispatcher _dispatcher;
        private RemoteObjectServiceDispatcher _remoteObjDispatcher;

        private ClientStatus _currentStatus;
        private readonly object _statusLock = new object();
        private IUnresolveHandler _globalUnresolveHandler;

        public ITargetCommunicationManager CommunicationManager
        {
            get => _manager;
            // The setter keeps the value only if it is a RemoteNativeTargetCommunicationManager;
            // any other manager type is stored as null.
            protected set => _manager = value as RemoteNativeTargetCommunicationManager;
        }

        public ITargetDispatcher Dispatcher => _remoteObjDispatcher;
        public IProtocolDispatcher ProtocolDispatcher => _dispatcher;
        public IUnresolveHandler UnresolveHandler => _globalUnresolveHandler;
        public IRemoteObjectResolveHandler RemoteObjResolver => _remoteObjDispatcher;
        public IScopedChannelResolveHandler OpCodeResolver => _dispatcher;

        public IRemoteNativeTargetClient Create()
        {
            // Both lookups use First(), so Create throws when the envoy lacks the information or
            // compiler service.
            var targetInfo = AssociatedEnvoy.QueryService<IRemoteNativeTargetInformationService>().First().TargetInformation;
            var remoteCompiler = AssociatedEnvoy.QueryService<ITargetCompilerServices>().First().Compiler;
            var rtCompiler = remoteCompiler as NativeTargetCompiler;
            // The native compiler version drives protocol version negotiation, so no client can be
            // built without it.
            if (rtCompiler == null)
            {
                throw new InvalidOperationException("Cannot initialize Rt protocol client without valid Native compiler for version negotiation");
            }
            var clientProps = ClientProperties.CreateDefault(rtCompiler.GetVersion());
            return ProtocolClient.Create(clientProps, targetInfo, _dispatcher);
        }

        private void OnClientStatusChanged(ClientStatus newStatus)
        {
            var neverConnected = false;
            bool statusChanged;
            lock (_statusLock)
            {
                // Only the comparison and update happen under the lock; the notifications run
                // after it is released.
                statusChanged = _currentStatus != newStatus;
                if (statusChanged)
                {
                    // True on any move from a non-connected status to a connected one, so a
                    // reconnect after a disconnect also announces a new connection.
                    neverConnected = !_currentStatus.IsConnected() && newStatus.IsConnected();
                    _currentStatus = newStatus;
                }
            }
            if (statusChanged)
            {
                if (neverConnected)
                {
                    _dispatcher.NotifyNewConnection();
                }
                else if (newStatus == ClientStatus.Disconnected)
                {
                    _globalUnresolveHandler.UnresolveAll();
                }
            }
        }

        public bool IsTargetAddressListEqual(IEnumerable<string> oldTargetAddresses)
        {
            var targetInfo = AssociatedEnvoy.QueryService<IRemoteNativeTargetInformationService>().First().TargetInformation;
            // SequenceEqual compares in order, so the same addresses in a different order count as
            // a change.
            return oldTargetAddresses.SequenceEqual(targetInfo.Addresses);
        }
    }
}
