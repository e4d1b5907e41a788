/*
 * Tests how ProtocolMessageDispatcher handles one VI identity across its channel's lifetime. A
 * scoped channel created for an op-code list stays unattached until ResolveToServerId binds the
 * identity to a server channel id. Its sends are captured by a fake endpoint and decoded into a
 * MessageHeader. Incoming headers reach the mediator only when their id matches the resolved one,
 * and Unresolve ends that routing.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The protocol dispatcher: a VI's scoped channel sends under the server channel id it was resolved to, and the
    /// target's answer on that id reaches the VI's execution mediator.
    /// </summary>
    public class ProtocolDispatcherTests
    {
        /// <summary>
        /// The endpoint records each writer instead of sending it, so the test can decode what
        /// would have gone on the wire.
        /// </summary>
        private sealed class CapturingEndpoint : ITargetWriteEndpoint
        {
            public List<IMessageWriter> Sent { get; } = new List<IMessageWriter>();

            public void Send(IMessageWriter writer) => Sent.Add(writer);
        }

        [Fact]
        public void ResetCommand_GoesOutUnderTheResolvedServerId_AndItsAckComesBackToTheMediator()
        {
            var endpoint = new CapturingEndpoint();
            var dispatcher = ProtocolMessageDispatcher.Create(null, endpoint);
            var identity = new CompilableDefinitionName(new QualifiedName(new[] { "Project", "Main.gvi" }), null);
            var mediator = new RemoteExecutionMediator();
            int acks = 0;
            mediator.DoResetCommandAck += (sender, args) => acks++;
            var channel = dispatcher.CreateScopedLogicalChannelForOpCodes(identity, new[] { OpCode.DoResetCommandAck }, new ExecutionOpCodeBasedMethodBuilder(mediator));
            // The channel is created unattached; resolving its identity below is what attaches it.
            Assert.NotEqual(ChannelState.Attached, channel.State);

            dispatcher.ResolveToServerId(identity, 7);
            Assert.Equal(ChannelState.Attached, channel.State);
            // DoResetOp goes out under the DoResetCommand op code, stamped with the resolved id 7.
            channel.SendCommit(new DoResetOp());
            var sent = new MessageHeader(ByteOrder.BigEndian);
            ((IOpCodeBasedMessageWriter)endpoint.Sent.Single()).WriteMessageToHeader(sent);
            Assert.Equal(OpCode.DoResetCommand, sent.OpCode);
            Assert.Equal(7, sent.ServerChannelId);

            var ack = new MessageHeader(ByteOrder.BigEndian) { OpCode = OpCode.DoResetCommandAck, ServerChannelId = 8 };
            // An ack on id 8 matches no resolved identity, so RouteMessage returns false and the
            // counter stays at 0.
            Assert.False(dispatcher.RouteMessage(ack));
            ack.ServerChannelId = 7;
            // The same header on id 7 raises the mediator's DoResetCommandAck event once.
            Assert.True(dispatcher.RouteMessage(ack));
            Assert.Equal(1, acks);

            // After unresolving, the same id-7 ack is no longer routed and the count stays at 1.
            dispatcher.Unresolve(identity);
            Assert.False(dispatcher.RouteMessage(ack));
            Assert.Equal(1, acks);
        }
    }
}
