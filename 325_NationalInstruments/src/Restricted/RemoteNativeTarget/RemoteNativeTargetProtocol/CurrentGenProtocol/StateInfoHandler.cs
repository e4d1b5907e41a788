/*
 * Turns VIStateInfo and AttachAck messages from the target into resolutions of a remote VI's
 * channels and endpoints. CreateAndRegister checks its four arguments and registers one handler
 * for both opcodes as a global channel on the dispatcher. For each message, Unflatten reads the
 * server channel id and the state info from the header at once and returns an action. When that
 * action runs, it maps the runtime identity to an editor name, binds the name to the server
 * channel id, binds the debugger and execution endpoints, and only then raises
 * OnStateInfoReceived.
 */
using System;

using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class StateInfoHandler : IOpCodeBasedMethodBuilder, IMethodBuilder
    {
        private readonly IRemoteObjectResolveHandler _remoteObjectResolveHandler;
        private readonly IScopedChannelResolveHandler _opCodeResolveHandler;
        private readonly Func<CompilableDefinitionName, IRuntimeEntityIdentity> _createTargetedCompileSpecificationForLinkIdentity;

        #region Initialization and cleanup methods.
        public static StateInfoHandler CreateAndRegister(IRemoteObjectResolveHandler remoteObjectResolveHandler, IScopedChannelResolveHandler opCodeResolveHandler, IProtocolDispatcher dispatcher, Func<CompilableDefinitionName, IRuntimeEntityIdentity> createTargetedCompileSpecificationForLinkIdentity)
        {
            Verifier.VerifyArgumentIsNotNull(remoteObjectResolveHandler, nameof(remoteObjectResolveHandler));
            Verifier.VerifyArgumentIsNotNull(opCodeResolveHandler, nameof(opCodeResolveHandler));
            Verifier.VerifyArgumentIsNotNull(dispatcher, nameof(dispatcher));
            Verifier.VerifyArgumentIsNotNull(createTargetedCompileSpecificationForLinkIdentity, nameof(createTargetedCompileSpecificationForLinkIdentity));

            var handler = new StateInfoHandler(remoteObjectResolveHandler, opCodeResolveHandler, createTargetedCompileSpecificationForLinkIdentity);
            // A global channel is looked up by opcode alone, so it receives these messages
            // whatever server channel id they carry.
            dispatcher.CreateGlobalLogicalChannelForOpCodes(new[] { OpCode.VIStateInfo, OpCode.AttachAck }, handler);
            return handler;
        }

        private StateInfoHandler(IRemoteObjectResolveHandler remoteObjectResolveHandler, IScopedChannelResolveHandler opCodeResolveHandler,
                                 Func<CompilableDefinitionName, IRuntimeEntityIdentity> createTargetedCompileSpecificationForLinkIdentity)
        {
            _remoteObjectResolveHandler = remoteObjectResolveHandler;
            _opCodeResolveHandler = opCodeResolveHandler;
            _createTargetedCompileSpecificationForLinkIdentity = createTargetedCompileSpecificationForLinkIdentity;
        }

        public event EventHandler<StateInfoEventArgs> OnStateInfoReceived;

        #endregion //Initialization and cleanup methods.

        #region IOpCodeBasedMethodBuilder Members

        public Action Unflatten(Restricted.RemoteNativeTarget.ConnectionManager.IMessageDeserializer message)
        {
            throw new NotImplementedException();
        }

        public IMessageWriter GetMessage(IMethodDescription method)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Parsing happens here rather than inside the action, so the returned closure captures
        /// only the copied channel id and the parsed state info, not the header reader.
        /// </summary>
        public Action Unflatten(IReadableMessageHeader headerReader)
        {
            int serverChannelId = headerReader.ServerChannelId;
            VirtualInstrumentStateInfo stateInfo = VirtualInstrumentStateInfo.CreateFromBuffer(headerReader.GetTailDeserializer());
            return () => ResolveRefs(serverChannelId, stateInfo);
        }

        #endregion
        private void ResolveRefs(int serverChannelId, VirtualInstrumentStateInfo stateInfo)
        {
            IRuntimeEntityIdentity identity = _createTargetedCompileSpecificationForLinkIdentity(stateInfo.RuntimeIdentity);
            CompilableDefinitionName editorName = identity.EditorName;
            // Binding the scoped channels first attaches them with this server channel id before
            // the endpoint resolutions and the event run.
            _opCodeResolveHandler.ResolveToServerId(editorName, serverChannelId);
            _remoteObjectResolveHandler.ResolveToEndpointId(editorName, RemoteObjectServiceIds.DebuggerInterface, stateInfo.DebugServerRef, stateInfo);
            _remoteObjectResolveHandler.ResolveToEndpointId(editorName, RemoteObjectServiceIds.ExecutionInterface, stateInfo.ExecutionServerRef, stateInfo);

            // Raised last, after every resolution; when there are no subscribers, nothing happens.
            OnStateInfoReceived?.Invoke(this, new StateInfoEventArgs(identity));
        }
    }
}
