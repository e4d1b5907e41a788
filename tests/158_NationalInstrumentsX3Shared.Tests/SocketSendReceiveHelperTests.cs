/*
 * Runs the socket helper over real loopback TCP pairs, either with a helper on both ends or with
 * one end driven by hand as raw bytes. Outgoing messages go into a blocking queue as
 * payload-then-id tuples, and incoming ones come back through a callback as id-then-payload tuples
 * gathered in a blocking collection. On the wire the client end first sends the shared secret as
 * 16 bytes, then each message as a frame laid out the way Frame builds it. ReadExactly, Take and
 * WaitUntil each wait at most Timeout, so a failing test stops instead of hanging.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using X3.Shared;
using Xunit;

namespace NationalInstruments.X3.Shared.Tests
{
    /// <summary>
    /// The launcher protocol on a loopback socket. Sockets are left open: closing one under a running
    /// loop would throw on the helper's background thread.
    /// </summary>
    public class SocketSendReceiveHelperTests
    {
        /// <summary>
        /// Ten seconds bounds every wait in these tests: socket receive timeouts, taking a received
        /// message and polling the log.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// A fresh secret for each test, since xUnit creates a new instance of the class for every
        /// test.
        /// </summary>
        private readonly Guid _secret = Guid.NewGuid();

        public SocketSendReceiveHelperTests()
        {
            // Touching DataHome forces the one-time log setup before any helper runs, so the log
            // lines the tests wait for land in the file ReadLog reads.
            Assert.NotNull(TestEnvironment.DataHome);
        }

        /// <summary>
        /// Port 0 lets the system pick a free port, and the listener is stopped once its single
        /// connection is accepted, which leaves both connected sockets open. The receive timeout
        /// makes a blocked Receive throw after Timeout rather than wait forever.
        /// </summary>
        private static void ConnectedPair(out Socket client, out Socket server)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.Connect(listener.LocalEndpoint);
            server = listener.AcceptSocket();
            listener.Stop();
            client.ReceiveTimeout = server.ReceiveTimeout = (int)Timeout.TotalMilliseconds;
        }

        /// <summary>
        /// Starts a helper with a queue of its own and returns that queue so the test can enqueue
        /// outgoing messages.
        /// </summary>
        private static SimpleBlockingQueue<Tuple<byte[], Guid>> StartHelper(Socket socket, Guid secret, bool server, BlockingCollection<Tuple<Guid, byte[]>> received)
        {
            var queue = new SimpleBlockingQueue<Tuple<byte[], Guid>>();
            StartHelper(socket, secret, server, received, queue);
            return queue;
        }

        /// <summary>
        /// Takes the queue from the caller so that two connections can be given the same queue, as
        /// the wrong-secret test needs; the callback adds each incoming message to received as an
        /// (id, payload) tuple.
        /// </summary>
        private static void StartHelper(Socket socket, Guid secret, bool server, BlockingCollection<Tuple<Guid, byte[]>> received, SimpleBlockingQueue<Tuple<byte[], Guid>> queue)
        {
            new SocketSendReceiveHelper().Start(socket, queue, (id, payload) => received.Add(Tuple.Create(id, payload)), secret, server);
        }

        /// <summary>
        /// Builds a frame as the helper is expected to write it: 16 bytes of the magic GUID, 16 of
        /// the message id, a 4-byte big-endian length whose top two bytes are always zero here,
        /// then the payload, so the header is 36 bytes. For a 300-byte payload the length bytes are
        /// 0, 0, 1, 44; for 5000 they are 0, 0, 19, 136.
        /// </summary>
        private static byte[] Frame(Guid id, byte[] payload)
        {
            return SocketSendReceiveHelper.MagicGuid.ToByteArray()
                .Concat(id.ToByteArray())
                .Concat(new byte[] { 0, 0, (byte)(payload.Length >> 8), (byte)payload.Length })
                .Concat(payload).ToArray();
        }

        /// <summary>
        /// Receive may return fewer bytes than asked for, so this loops until count bytes are in. A
        /// return of 0 means the peer closed and fails the test, and the receive timeout turns a
        /// silent peer into an exception.
        /// </summary>
        private static byte[] ReadExactly(Socket socket, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = socket.Receive(buffer, read, count - read, SocketFlags.None);
                Assert.True(n > 0, "peer closed");
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// Fails with a message instead of blocking when nothing arrives within Timeout.
        /// </summary>
        private static Tuple<Guid, byte[]> Take(BlockingCollection<Tuple<Guid, byte[]>> received)
        {
            Tuple<Guid, byte[]> item;
            Assert.True(received.TryTake(out item, Timeout), "no message arrived");
            return item;
        }

        /// <summary>
        /// Polls every 20 ms until the condition holds or Timeout passes, then checks the condition
        /// once more so that one turning true during the last sleep still counts.
        /// </summary>
        private static bool WaitUntil(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow + Timeout;
            while (!condition() && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(20);
            }
            return condition();
        }

        [Fact]
        public void RequestsAndResponsesPassBetweenClientAndServer()
        {
            Socket clientSocket, serverSocket;
            ConnectedPair(out clientSocket, out serverSocket);
            var atServer = new BlockingCollection<Tuple<Guid, byte[]>>();
            var atClient = new BlockingCollection<Tuple<Guid, byte[]>>();
            // Only the server end of each pair is started with server set to true, and the same
            // secret on both ends lets the client pass the server's check.
            var serverQueue = StartHelper(serverSocket, _secret, true, atServer);
            var clientQueue = StartHelper(clientSocket, _secret, false, atClient);

            // Small, empty, and larger than the receiver's 1 KB buffer.
            var big = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            var ids = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            // Queue items are (payload, id), while received items come back as (id, payload).
            clientQueue.Enqueue(Tuple.Create(Encoding.UTF8.GetBytes("request"), ids[0]));
            clientQueue.Enqueue(Tuple.Create(new byte[0], ids[1]));
            clientQueue.Enqueue(Tuple.Create(big, ids[2]));

            // The three arrive in the order they were enqueued, the empty one as an empty array
            // and the 5000-byte one byte for byte.
            var first = Take(atServer);
            Assert.Equal(ids[0], first.Item1);
            Assert.Equal("request", Encoding.UTF8.GetString(first.Item2));
            var second = Take(atServer);
            Assert.Equal(ids[1], second.Item1);
            Assert.Empty(second.Item2);
            var third = Take(atServer);
            Assert.Equal(ids[2], third.Item1);
            Assert.Equal(big, third.Item2);

            // The reply reuses the first request's id and travels the other way, through the
            // server's queue.
            serverQueue.Enqueue(Tuple.Create(Encoding.UTF8.GetBytes("response"), ids[0]));
            var response = Take(atClient);
            Assert.Equal(ids[0], response.Item1);
            Assert.Equal("response", Encoding.UTF8.GetString(response.Item2));
        }

        [Fact]
        public void ClientSendsSecretThenFramesWithMagicIdBigEndianLengthAndPayload()
        {
            Socket clientSocket, rawServer;
            ConnectedPair(out clientSocket, out rawServer);
            // Only the client end runs a helper; rawServer reads exactly the bytes it writes.
            var queue = StartHelper(clientSocket, _secret, false, new BlockingCollection<Tuple<Guid, byte[]>>());
            var id = Guid.NewGuid();
            var payload = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            queue.Enqueue(Tuple.Create(payload, id));

            // A Guid's 16-byte form round-trips through new Guid(bytes), so the first 16 bytes
            // must be the secret itself.
            Assert.Equal(_secret, new Guid(ReadExactly(rawServer, 16)));
            // The 36 header bytes plus the 300 payload bytes make 336, read as one frame and
            // compared byte for byte.
            Assert.Equal(Frame(id, payload), ReadExactly(rawServer, 36 + payload.Length));
        }

        [Fact]
        public void ServerIgnoresClientWithWrongSecretAndLeavesQueueForTheRightOne()
        {
            var received = new BlockingCollection<Tuple<Guid, byte[]>>();
            var queue = new SimpleBlockingQueue<Tuple<byte[], Guid>>();

            Socket intruder, intruderServerSide;
            ConnectedPair(out intruder, out intruderServerSide);
            // Both server-side helpers share queue, so the test can see whether the rejected
            // connection claimed it.
            StartHelper(intruderServerSide, _secret, true, received, queue);
            // The intruder opens with a random GUID in place of the secret, followed by an
            // otherwise valid frame.
            intruder.Send(Guid.NewGuid().ToByteArray().Concat(Frame(Guid.NewGuid(), new byte[] { 1 })).ToArray());
            // The rejection shows only in the log, so the test polls the log file for it.
            Assert.True(WaitUntil(() => TestEnvironment.ReadLog().Contains("Client didn't know shared secret")));
            // A connection with the wrong secret must leave the queue unclaimed, so that the right
            // client can still claim it below.
            Assert.False(queue.Claimed);

            Socket client, serverSide;
            ConnectedPair(out client, out serverSide);
            StartHelper(serverSide, _secret, true, received, queue);
            var id = Guid.NewGuid();
            client.Send(_secret.ToByteArray().Concat(Frame(id, new byte[] { 7 })).ToArray());
            var message = Take(received);
            Assert.Equal(id, message.Item1);
            Assert.Equal(new byte[] { 7 }, message.Item2);
            // Delivering a message leaves the queue claimed by this connection.
            Assert.True(queue.Claimed);
        }

        [Fact]
        public void SecondConnectionOnAClaimedQueueGetsNoMessages()
        {
            var queue = new SimpleBlockingQueue<Tuple<byte[], Guid>>();
            // Claiming the queue up front makes the helper's connection the second claimant.
            Assert.True(queue.Claim());
            var received = new BlockingCollection<Tuple<Guid, byte[]>>();
            Socket client, serverSide;
            ConnectedPair(out client, out serverSide);
            StartHelper(serverSide, _secret, true, received, queue);
            client.Send(_secret.ToByteArray().Concat(Frame(Guid.NewGuid(), new byte[] { 1 })).ToArray());

            Assert.True(WaitUntil(() => TestEnvironment.ReadLog().Contains("Somebody else already claimed message queue.")));
            Tuple<Guid, byte[]> item;
            // 300 ms with nothing received shows the message was not handed on.
            Assert.False(received.TryTake(out item, 300));
        }

        [Fact]
        public void FinalMessageEndsReceivingAndSending()
        {
            // Receiving: nothing after the final message is handed on.
            var received = new BlockingCollection<Tuple<Guid, byte[]>>();
            Socket rawClient, serverSide;
            ConnectedPair(out rawClient, out serverSide);
            // The raw client sends the secret, a final-message frame and an ordinary frame in one
            // write.
            StartHelper(serverSide, _secret, true, received);
            rawClient.Send(_secret.ToByteArray()
                .Concat(Frame(SocketSendReceiveHelper.FinalMessageGuid, new byte[] { 9 }))
                .Concat(Frame(Guid.NewGuid(), new byte[] { 1 })).ToArray());
            var final = Take(received);
            Assert.Equal(SocketSendReceiveHelper.FinalMessageGuid, final.Item1);
            Assert.Equal(new byte[] { 9 }, final.Item2);
            Tuple<Guid, byte[]> item;
            // The second frame was already on the wire, so its absence shows nothing after the
            // final message is handed on.
            Assert.False(received.TryTake(out item, 300));

            // Sending: the final message goes out, nothing queued after it does.
            Socket clientSide, rawServer;
            ConnectedPair(out clientSide, out rawServer);
            var queue = StartHelper(clientSide, _secret, false, new BlockingCollection<Tuple<Guid, byte[]>>());
            queue.Enqueue(Tuple.Create(new byte[] { 9 }, SocketSendReceiveHelper.FinalMessageGuid));
            queue.Enqueue(Tuple.Create(new byte[] { 1 }, Guid.NewGuid()));
            // Skips the 16 secret bytes.
            ReadExactly(rawServer, 16);
            // 37 is the 36-byte header plus the one payload byte.
            Assert.Equal(Frame(SocketSendReceiveHelper.FinalMessageGuid, new byte[] { 9 }), ReadExactly(rawServer, 37));
            // Poll waits 300,000 µs (0.3 s). False means no data arrived and the socket was not
            // closed either, since a closed connection also reads as readable.
            Assert.False(rawServer.Poll(300000, SelectMode.SelectRead));
        }
    }
}
