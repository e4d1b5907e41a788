/*
 * Builds the current-generation RT protocol channel for remote execution and built-application
 * debug target envoys. It stacks a communication manager, a protocol message dispatcher on that
 * manager, a method-ops dispatcher registered with it, and a remote-object dispatcher over the
 * method ops. A composite unresolver sends unresolve calls to the protocol and remote-object
 * dispatchers. Client status is tracked under a lock. On the move into a connected state the
 * dispatcher is told about the new connection, and on Disconnected everything is unresolved.
 * Detaching unresolves unless the client is already disconnected, then starts a disconnect without
 * waiting for it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    [ExportEnvoyServiceFactory(typeof(IRemoteNativeTargetCommunicationService))]
    [ProvidedInterface(typeof(IProtocolChannelManagementService))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    public sealed class CurrentGenRtProtocolCommunicationServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<CurrentGenRtProtocolCommunicationService>();
        }
    }

    internal class CurrentGenRtProtocolCommunicationService : EnvoyService, IProtocolChannelManagementService, IRemoteNativeTargetCommunicationService, IRemoteNativeTargetClientFactory
    {
        public CurrentGenRtProtocolCommunicationService()
        {
            // The order matters: each dispatcher wraps the one made before it, and the manager
            // fills both arguments of the message dispatcher.
            _manager = RemoteNativeTargetCommunicationManager.Create(this);
            _dispatcher = ProtocolMessageDispatcher.Create(_manager, _manager);
            var methodOpsDispatcher = MethodOpsDispatcher.CreateAndRegister(_dispatcher);
            _remoteObjDispatcher = RemoteObjectServiceDispatcher.Create(methodOpsDispatcher);
            // Unresolve calls reach the protocol dispatcher first, then the remote-object
            // dispatcher.
            var unresolveHandlers = new IUnresolveHandler[] { _dispatcher, _remoteObjDispatcher };
            _globalUnresolver = GlobalUnresolver.Create(unresolveHandlers);
        }

        /// <summary>
        /// Fans each unresolve call out to every wrapped handler in the order given.
        /// </summary>
        private class GlobalUnresolver : IUnresolveHandler
        {
            private readonly IEnumerable<IUnresolveHandler> _unresolvers;

            private GlobalUnresolver(IEnumerable<IUnresolveHandler> unresolvers)
            {
                _unresolvers = unresolvers;
            }

            public static IUnresolveHandler Create(IEnumerable<IUnresolveHandler> unresolvers)
            {
                return new GlobalUnresolver(unresolvers);
            }

            public void UnresolveAll()
            {
                foreach (var unresolver in _unresolvers)
                {
                    unresolver.UnresolveAll();
                }
            }

            public void Unresolve(CompilableDefinitionName identity)
            {
                foreach (var unresolver in _unresolvers)
                {
                    unresolver.Unresolve(identity);
                }
            }
        };

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            var host = AssociatedEnvoy.Host;
            // Status tracking starts when the service attaches; until the first callback,
            // _currentStatus holds its default value.
            _manager.AddStatusChangedHandler(OnClientStatusChanged);
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            lock (_statusLock)
            {
                // Skips unresolving when the client is already disconnected.
                if (!_currentStatus.IsDisconnected())
                {
                    _globalUnresolver.UnresolveAll();
                }
            }
            _manager.RemoveStatusChangedHandler(OnClientStatusChanged);
            // Detaching does not wait for the disconnect to finish.
            AsyncHelpers.IgnoreAwait(_manager.EnsureDisconnectedAsync());
            base.OnDetach(associatedEnvoy);
        }

        public ITargetCommunicationManager CommunicationManager
        {
            get { return _manager; }
        }

        public ITargetDispatcher Dispatcher
        {
            get { return _remoteObjDispatcher; }
        }

        public IProtocolDispatcher ProtocolDispatcher
        {
            get { return _dispatcher; }
        }

        public IUnresolveHandler UnresolveHandler
        {
            get { return _globalUnresolver; }
        }

        public IRemoteObjectResolveHandler RemoteObjResolver
        {
            get { return _remoteObjDispatcher; }
        }

        public IScopedChannelResolveHandler OpCodeResolver
        {
            get { return _dispatcher; }
        }

        public IRemoteNativeTargetClient Create()
        {
            // We know that here we're in a design-mode
            // So the RemoteNativeTargetCommunicationService is going to exist
            var target = AssociatedEnvoy.QueryService<IRemoteNativeTargetInformationService>().First().TargetInformation;
            // The compiler must be a NativeTargetCompiler, because its version is needed to
            // negotiate the protocol; any other compiler throws.
            var targetCompilerService = AssociatedEnvoy.QueryService<ITargetCompilerServices>().First().Compiler;
            var nativeCompiler = targetCompilerService as NativeTargetCompiler;
            if (nativeCompiler == null)
            {
                throw new InvalidOperationException("Cannot initialize Rt protocol client without valid Native compiler for version negotiation");
            }

            return ProtocolClient.Create(
                ClientProperties.CreateDefault(nativeCompiler.GetVersion()),
                target,
                _dispatcher);
        }

        public bool IsTargetAddressListEqual(IEnumerable<string> oldTargetAddresses)
        {
            // We know that here we're in a design-mode
            // So the RemoteNativeTargetCommunicationService is going to exist
            var target = AssociatedEnvoy.QueryService<IRemoteNativeTargetInformationService>().First().TargetInformation;
            // The comparison is ordered, so the same addresses in a different order count as a
            // change.
            return oldTargetAddresses.SequenceEqual(target.Addresses);
        }

        private void OnClientStatusChanged(ClientStatus newStatus)
        {
            bool connecting = false;
            bool statusChanged = false;
            lock (_statusLock)
            {
                // The decision is made under the lock, and the dispatcher calls run after the lock
                // is released.
                statusChanged = _currentStatus != newStatus;
                if (statusChanged)
                {
                    // We are connecting if we are not connected currently
                    // And the new status shows that we are connected
                    connecting = !_currentStatus.IsConnected() && newStatus.IsConnected();
                    _currentStatus = newStatus;
                }
            }

            if (statusChanged)
            {
                if (connecting)
                {
                    // When we are connecting. We should make sure that
                    // the dispatcher is fully initialized so subsequent Requests
                    // can be consumed properly.
                    _dispatcher.NotifyNewConnection();
                }
                else if (newStatus == ClientStatus.Disconnected)
                {
                    // Only a plain Disconnected status unresolves; other changes that are not a
                    // connect take no action.
                    _globalUnresolver.UnresolveAll();
                }
            }
        }

        private readonly RemoteNativeTargetCommunicationManager _manager;
        private readonly ProtocolMessageDispatcher _dispatcher;
        private readonly RemoteObjectServiceDispatcher _remoteObjDispatcher;
        private readonly object _statusLock = new object();
        /// <summary>
        /// Reads and writes of this field happen under _statusLock.
        /// </summary>
        ClientStatus _currentStatus;
        private readonly IUnresolveHandler _globalUnresolver;
    }
}
