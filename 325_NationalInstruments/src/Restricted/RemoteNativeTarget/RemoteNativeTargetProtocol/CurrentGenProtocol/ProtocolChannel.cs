/*
 * Logical channels over one target write endpoint. Each channel tracks its own ChannelState and
 * notifies subscribers when it changes. It sends method descriptions by wrapping their writers in
 * ScopedOpCodeBasedMessageWriter, so every header carries the server channel id from idMapper.
 * Received messages go to a method builder. ProtocolChannelFactory picks the subclass by testing
 * the builder's type, and the base class's Execute ignores messages.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class AsyncMethodBasedProtocolChannel : ProtocolChannel
    {
        private readonly IMethodBuilder _builder;

        internal AsyncMethodBasedProtocolChannel(IMethodBuilder builder, ITargetWriteEndpoint endpoint, ChannelState initialState, ProtocolMessageDispatcher.GetServerChannelId idMapper)
            : base(endpoint, initialState, idMapper)
        {
            _builder = builder;
        }

        public override void Execute(IReadableMessageHeader message)
        {
            // Unflatten decodes the call from the tail deserializer and returns a delegate, which
            // is invoked at once on the caller's thread.
            _builder.Unflatten(message.GetTailDeserializer())();
        }
    }

    internal class OpCodeBasedProtocolChannel : ProtocolChannel
    {
        private readonly IOpCodeBasedMethodBuilder _builder;

        internal OpCodeBasedProtocolChannel(IOpCodeBasedMethodBuilder builder, ITargetWriteEndpoint endpoint, ChannelState initialState, ProtocolMessageDispatcher.GetServerChannelId idMapper)
            : base(endpoint, initialState, idMapper)
        {
            _builder = builder;
        }

        // Receipt of messages is done entirely in terms of the no-op builder methods, using generic
        // methods to unpack the tail deserializer on-demand until we get to the server/client
        // method invocations, which are handled by a strongly typed method on the builder instead of
        // extension methods operating on the non-generic interface.
        public override void Execute(IReadableMessageHeader message)
        {
            // Unlike the async-method variant, this builder receives the whole message header
            // rather than just its tail deserializer.
            _builder.Unflatten(message)();
        }
    }

    internal class ProtocolChannel : ILogicalSendChannel
    {
        protected readonly ITargetWriteEndpoint _endpoint;

        private ChannelStateChangedHandler _stateChangeHandlers;
        private ChannelState _currentState;
        /// <summary>
        /// Not evaluated here: ScopedOpCodeBasedMessageWriter calls it while writing each header,
        /// so every message gets the id current at write time.
        /// </summary>
        protected readonly ProtocolMessageDispatcher.GetServerChannelId _idMapper;

        internal ProtocolChannel(ITargetWriteEndpoint endpoint, ChannelState initialState, ProtocolMessageDispatcher.GetServerChannelId idMapper)
        {
            _endpoint = endpoint;
            _currentState = initialState;
            _idMapper = idMapper;
        }

        public virtual void Execute(IReadableMessageHeader message)
        { }

        public void SendCommit(IMethodDescription method)
        {
            _endpoint.Send(ScopedOpCodeBasedMessageWriter.Create(method.CreateMessageWriter(), _idMapper));
        }

        public void SendCommit(IEnumerable<IMethodDescription> methods)
        {
            foreach (var method in methods)
            {
                // Methods are sent one by one in enumeration order; if one send throws, the
                // methods after it are not sent.
                SendCommit(method);
            }
        }

        public ChannelState State
        {
            get
            {
                return _currentState;
            }
        }

        public void AddStateChangedHandler(ChannelStateChangedHandler handler)
        {
            _stateChangeHandlers += handler;
        }

        public void RemoveStateChangedHandler(ChannelStateChangedHandler handler)
        {
            _stateChangeHandlers -= handler;
        }

        public void NotifyStateChange(ChannelState newState, object serverData)
        {
            // Setting the current state again fires nothing, so handlers see only real
            // transitions.
            if (newState != _currentState)
            {
                _currentState = newState;
                // Copying the delegate first means a concurrent remove cannot null it between the
                // check and the call.
                var changedHandler = _stateChangeHandlers;
                if (changedHandler != null)
                {
                    changedHandler(this, newState, serverData);
                }
            }
        }
    }

    internal class ProtocolChannelFactory
    {
        public static ProtocolChannel CreateChannel(IMethodBuilder builder, ITargetWriteEndpoint endpoint, ChannelState initialState, ProtocolMessageDispatcher.GetServerChannelId idMapper)
        {
            // The runtime type alone decides the receive path: IOpCodeBasedMethodBuilder gets
            // OpCodeBasedProtocolChannel, and any other builder gets
            // AsyncMethodBasedProtocolChannel. Sending is the same for both.
            var opCodeBuilder = builder as IOpCodeBasedMethodBuilder;
            if (opCodeBuilder != null)
            {
                return new OpCodeBasedProtocolChannel(opCodeBuilder, endpoint, initialState, idMapper);
            }
            return new AsyncMethodBasedProtocolChannel(builder, endpoint, initialState, idMapper);
        }
    }
}
