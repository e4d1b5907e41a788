/*
 * Lets a caller ask the target for a channel by identity and service, and turns incoming
 * PublishChannel messages into ChannelPublished events. Create registers the requester with the
 * dispatcher as the builder for PublishChannel opcodes, then keeps the returned send channel,
 * which RequestChannel uses to commit RequestChannelMethod messages. Unflatten parses each
 * received PublishChannel header tail and returns a deferred action that raises the event. When
 * the send channel reports the Detached state, Detached is raised.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class ChannelRequester : IChannelRequester, IOpCodeBasedMethodBuilder, IMethodBuilder
    {
        private ILogicalSendChannel _sendChannel;

        /// <summary>
        /// The constructor is private, so this is the only way to get an instance; the requester is
        /// built first because it is itself passed to the dispatcher as the opcode builder.
        /// </summary>
        public static ChannelRequester Create(IProtocolDispatcher dispatcher)
        {
            var requester = new ChannelRequester();

            var sendChannel = dispatcher.CreateGlobalLogicalChannelForOpCodes(
                OpCode.PublishChannel.ToEnumerable(),
                requester);

            // RequestChannel uses the stored channel directly, so it must be set and hooked here
            // before any request is sent.
            requester.SetChannel(sendChannel);

            return requester;
        }

        private ChannelRequester()
        {
            // Private constructor
        }

        public event EventHandler<HandlerDetachedEventArgs> Detached;

        public event EventHandler<ChannelPublishedEventArgs> ChannelPublished;

        #region IChannelRequestor Members

        public void RequestChannel(string identity, RemoteObjectServiceId serviceId)
        {
            _sendChannel.SendCommit(new RequestChannelMethod(identity, serviceId));
        }

        #endregion

        #region IOpCodeBasedMethodBuilder Members

        public Action Unflatten(IReadableMessageHeader headerReader)
        {
            Verifier.Verify(headerReader, header => header.OpCode == OpCode.PublishChannel, ExceptionGenerator.Argument, "headerReader");
            var publishChannelMessageTail = headerReader.GetTailDeserializer();

            // The tail is read in a fixed order: identity string, service name string, then a
            // signed 32-bit server ref, all big-endian; parsing happens now, but the event fires
            // only when the returned action runs.
            var identity = publishChannelMessageTail.ReadLabVIEWEncodedString(ByteOrder.BigEndian);
            var serviceName = new RemoteObjectServiceId(publishChannelMessageTail.ReadLabVIEWEncodedString(ByteOrder.BigEndian));
            var serverRef = new ServerRef(publishChannelMessageTail.ReadSigned32(ByteOrder.BigEndian), ServerRef.ServerRefType.OtherInterfaceServerRef);

            return () => OnChannelPublished(identity, serviceName, serverRef);
        }

        #endregion

        #region IMethodBuilder Members

        public Action Unflatten(IMessageDeserializer message)
        {
            // Only header-based unflattening is used by this builder; this raw-message overload
            // always throws.
            throw new NotSupportedException();
        }

        #endregion

        private void HandleChannelStateChanged(ILogicalSendChannel channel, ChannelState newState, object channelData)
        {
            // Every state other than Detached is ignored.
            if (newState == ChannelState.Detached)
            {
                OnDetached();
            }
        }

        private void SetChannel(ILogicalSendChannel channel)
        {
            _sendChannel = channel;
            _sendChannel.AddStateChangedHandler(HandleChannelStateChanged);
        }

        private void OnChannelPublished(string identity,
                                        RemoteObjectServiceId service,
                                        ServerRef serverRef)
        {
            ChannelPublished?.Invoke(this, new ChannelPublishedEventArgs(identity, service, serverRef));
        }

        private void OnDetached()
        {
            Detached?.Invoke(this, new HandlerDetachedEventArgs());
        }
    }
}
