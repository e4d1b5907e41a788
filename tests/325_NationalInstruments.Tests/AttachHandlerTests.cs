/*
 * An endpoint fake records every message writer that the dispatcher sends, and a manager fake
 * stands in for a live connection. The test builds a dispatcher on both and has an AttachHandler
 * send the target configuration. It then replays the single captured writer into a big-endian
 * header and reads the opcode and tail fields in the order they were written. The two fakes are
 * shared with the deployer tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The attach handler's configuration message: the runtime configuration the target is given before a deploy.
    /// </summary>
    public class AttachHandlerTests
    {
        /// <summary>
        /// Send only stores the writer; tests serialize it later by calling WriteMessageToHeader,
        /// and the list's order is the send order.
        /// </summary>
        internal sealed class CapturingEndpoint : ITargetWriteEndpoint
        {
            public List<IMessageWriter> Sent { get; } = new List<IMessageWriter>();

            public void Send(IMessageWriter writer) => Sent.Add(writer);
        }

        /// <summary>
        /// Always reports a connected, error-free X64 Linux64 peer; status handlers are discarded,
        /// so no status change is ever raised.
        /// </summary>
        internal sealed class ConnectedManager : ITargetCommunicationManager
        {
            public Task<bool> TryEnsureConnectedAsync() => Task.FromResult(true);
            public void AddStatusChangedHandler(ClientStatusChangedHandler handler) { }
            public void RemoveStatusChangedHandler(ClientStatusChangedHandler handler) { }
            public ClientStatus Status => ClientStatus.ConnectedAndTransmittingNormally;
            public ProtocolError CurrentError => ProtocolError.Success;
            public DataTypes.TargetProcessor PeerProcessor => DataTypes.TargetProcessor.X64;
            public DataTypes.TargetOperatingSystem PeerOperatingSystem => DataTypes.TargetOperatingSystem.Linux64;
            public Task EnsureDisconnectedAsync() => Task.FromResult(0);
        }

        [Fact]
        public void TargetConfiguration_GoesDownWithEachPropertyFlattenedToTheSizeItsHeaderAnnounces()
        {
            var endpoint = new CapturingEndpoint();
            var manager = new ConnectedManager();
            var dispatcher = ProtocolMessageDispatcher.Create(manager, endpoint);

            new AttachHandler(dispatcher, null, manager).DeployTargetConfigurationInfo();
            // The header's byte order matches the big-endian reads that follow.
            var sent = new MessageHeader(ByteOrder.BigEndian);
            ((IOpCodeBasedMessageWriter)endpoint.Sent.Single()).WriteMessageToHeader(sent);
            Assert.Equal(OpCode.SendConfigurationInfo, sent.OpCode);
            var tail = sent.GetTailDeserializer();
            // Three fixed fields precede the byte size of the property list.
            Assert.Equal(1, tail.ReadSigned32(ByteOrder.BigEndian));
            Assert.Equal(1u, tail.ReadUnsigned32(ByteOrder.BigEndian));
            Assert.Equal(11, tail.ReadSigned32(ByteOrder.BigEndian));
            var listSize = (int)tail.ReadUnsigned32(ByteOrder.BigEndian);
            // Trace: four 32-bit fields (16 bytes) come before the list, then listSize bytes of
            // properties, then 28 trailing bytes, so the tail is 16 + listSize + 28 = 44 +
            // listSize.
            Assert.Equal(44 + listSize, (int)sent.TailMessageLength);
            // The first property: the server's TCP switch (index 206), a 4-byte value (off), no error.
            Assert.Equal(0xCE, tail.ReadSigned32(ByteOrder.BigEndian));
            // Each property is four 32-bit fields: identifier, value size, value and error.
            Assert.Equal(4u, tail.ReadUnsigned32(ByteOrder.BigEndian));
            Assert.Equal(0, tail.ReadSigned32(ByteOrder.BigEndian));
            Assert.Equal(0u, tail.ReadUnsigned32(ByteOrder.BigEndian));
            // The first property used 16 of the list's bytes; skipping the rest of the list leaves
            // exactly the 28 trailing bytes.
            tail.AdvanceReadPosition(listSize - 16);
            Assert.Equal(28, tail.UnreadData);
        }
    }
}
