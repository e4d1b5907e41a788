/*
 * Runs the real TcpDeviceDiscoveryService against FakeBrick, a loopback listener that plays the
 * brick's side of TCP. Each test sends a UDP announcement naming the listener's port and waits for
 * the service's acknowledgement, after which a device should exist. Connect then opens TCP: the
 * brick reads the request header and either answers or hangs up, and after that frames pass both
 * ways. Brick and manager live in nested using blocks, so the manager is disposed before the
 * brick's listener stops.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace NationalInstruments.Casper.Tests
{
    /// <summary>
    /// A brick on the network, as the brick server finds and drives it: its UDP announcement makes a
    /// device, and the device talks to it over TCP in length- and sequence-framed messages.
    /// </summary>
    public class WifiBrickTests
    {
        public WifiBrickTests()
        {
            TestLog.Start();
        }

        /// <summary>
        /// Passive scanning is enabled at once on every type the service knows, because the tests
        /// expect their announcements to produce devices.
        /// </summary>
        private static DiscoveryManager StartDiscovery()
        {
            var manager = new DiscoveryManager(new TcpDeviceDiscoveryService());
            manager.EnablePassiveScan(manager.GetKnownTransports());
            return manager;
        }

        [Fact]
        public void AnAnnouncedBrickIsConnectedAndAnswersBySequenceId()
        {
            using (var brick = new FakeBrick(true))
            using (var manager = StartDiscovery())
            {
                // The announcement carries the serial in lower case; the device reports it in
                // upper case.
                FakeBrick.Announce(brick.Announcement("0016533f0c1e", "Protocol: EV3"));

                var device = manager.KnownDevices.Single();
                Assert.Equal("0016533F0C1E", device.SerialNumber);
                Assert.Equal("MyBrick", device.Name);
                Assert.Equal("EV3", device.DeviceType);

                Assert.Equal(CasperErrorCode.NoError, device.Connect());
                Assert.Equal("TCP", device.ConnectedTransport);
                // The header carries the upper-case serial and the announced protocol line and
                // ends with a blank line, which is how FakeBrick knows the header is complete.
                Assert.Equal("GET /target?sn=0016533F0C1E VMTP1.0\r\nProtocol: EV3\r\n\r\n", brick.Request);

                var pending = device.SendMessage(new byte[] { 0x01, 0x02, 0x03 }, true);
                var frame = brick.ReadFrame();
                // Length 5 is the 2-byte sequence field plus the 3-byte payload; the length field
                // does not count itself.
                Assert.Equal(5, frame.Item1);
                Assert.Equal(new byte[] { 0x01, 0x02, 0x03 }, frame.Item3);

                // A reply for a request nobody waits for is dropped; the matching one completes the wait.
                brick.WriteFrame((short)(frame.Item2 + 100), new byte[] { 0xEE });
                brick.WriteFrame(frame.Item2, new byte[] { 0x02, 0x10 });
                byte[] reply;
                Assert.True(pending.TryReceiveMessage(out reply, 5000));
                Assert.Equal(new byte[] { 0x02, 0x10 }, reply);
            }
        }

        [Fact]
        public void AnAnnouncementWithoutPortOrProtocolMakesNoDevice()
        {
            using (var brick = new FakeBrick(true))
            using (var manager = StartDiscovery())
            {
                // This announcement has no Port line.
                FakeBrick.Announce("Serial-Number: 0016533F0C1E\r\nName: MyBrick\r\nProtocol: EV3\r\n");
                // This one has an empty protocol line. Announce waits for each acknowledgement, so
                // both announcements have been handled before the Empty check.
                FakeBrick.Announce(brick.Announcement("0016533F0C1E", string.Empty));
                Assert.Empty(manager.KnownDevices);

                FakeBrick.Announce(brick.Announcement("0016533F0C1E", "Protocol: EV3"));
                Assert.Single(manager.KnownDevices);
            }
        }

        [Fact]
        public void ABrickThatRefusesTheHandshakeIsDisabled()
        {
            using (var brick = new FakeBrick(false))
            using (var manager = StartDiscovery())
            {
                FakeBrick.Announce(brick.Announcement("0016533F0C1E", "Protocol: EV3"));
                var device = manager.KnownDevices.Single();

                // The brick closes the connection after reading the header, so Connect fails and
                // the TCP transport ends up Disabled, leaving nothing to offer.
                Assert.Equal(CasperErrorCode.TransportUnavailable, device.Connect());
                Assert.Null(device.ConnectedTransport);
                Assert.Equal(DeviceTransportStatus.Disabled, device.GetState());
                Assert.Empty(device.GetAvailableTransports());
            }
        }

        [Fact]
        public void AFrameLongerThanAMessageDropsTheConnection()
        {
            using (var brick = new FakeBrick(true))
            using (var manager = StartDiscovery())
            {
                FakeBrick.Announce(brick.Announcement("0016533F0C1E", "Protocol: EV3"));
                var device = manager.KnownDevices.Single();
                Assert.Equal(CasperErrorCode.NoError, device.Connect());

                // Only a length field of 2000 is sent, more than a message can hold, with no body
                // after it.
                brick.WriteRaw(BitConverter.GetBytes((short)2000));
                // The drop happens on the device's reading side, not in this call, so the test
                // polls up to 100 times at 50 ms, five seconds in all.
                for (int i = 0; i < 100 && device.ConnectedTransport != null; i++)
                    Thread.Sleep(50);

                Assert.Null(device.ConnectedTransport);
                Assert.Equal(DeviceTransportStatus.Disabled, device.GetState());
                // With the only transport Disabled, a new send fails with NoTransportsAvailable.
                var lost = device.SendMessage(new byte[] { 1 }, true);
                Assert.Equal("NoTransportsAvailable", Assert.Throws<IOException>(() => lost.ReceiveMessage(1000)).Message);
            }
        }

        /// <summary>
        /// The brick's side: a loopback TCP listener that answers the connection header (or closes),
        /// then reads and writes frames of [Int16 length][Int16 sequence][payload].
        /// </summary>
        private sealed class FakeBrick : IDisposable
        {
            /// <summary>
            /// The loopback port the announcements are sent to; the discovery service has to be
            /// listening there.
            /// </summary>
            private const int AnnouncePort = 3015;
            /// <summary>
            /// Port 0 lets the operating system pick a free port, which Announcement reads back.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Completes once the device has connected and the header exchange is over; its result
            /// is null if the brick refused.
            /// </summary>
            private readonly Task<NetworkStream> _session;

            public FakeBrick(bool accept)
            {
                _listener.Start();
                // Accepts one client on a pool thread, so the constructor returns at once and the
                // test can go on to announce.
                _session = Task.Run(() =>
                {
                    var client = _listener.AcceptTcpClient();
                    var stream = client.GetStream();
                    var request = new StringBuilder();
                    // Reads one byte at a time up to the blank line, so the header read consumes
                    // no byte of the first frame.
                    while (!request.ToString().EndsWith("\r\n\r\n", StringComparison.Ordinal))
                        request.Append((char)stream.ReadByte());
                    // Recorded before the reply header is written, so it is in place by the time
                    // the device can have read the reply.
                    Request = request.ToString();
                    if (!accept)
                    {
                        // Closing without a reply is how this brick refuses.
                        client.Close();
                        return null;
                    }
                    var header = Encoding.ASCII.GetBytes("Accept:EV340\r\n\r\n");
                    stream.Write(header, 0, header.Length);
                    return stream;
                });
            }

            public string Request { get; private set; }

            public string Announcement(string serial, string protocolLine)
            {
                // The port the operating system picked for the listener.
                var port = ((IPEndPoint)_listener.LocalEndpoint).Port;
                return "Serial-Number: " + serial + "\r\nPort: " + port + "\r\nName: MyBrick\r\n" + protocolLine + "\r\n";
            }

            /// <summary>
            /// Sends the announcement to this machine's discovery port and waits for the service's
            /// acknowledgement, which it sends once it has handled the announcement.
            /// </summary>
            public static void Announce(string message)
            {
                using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                {
                    // Receive gives up after five seconds with a SocketException, which fails the
                    // test if no acknowledgement arrives.
                    udp.Client.ReceiveTimeout = 5000;
                    var bytes = Encoding.ASCII.GetBytes(message);
                    udp.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, AnnouncePort));
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    Assert.NotEmpty(udp.Receive(ref from));
                }
            }

            public Tuple<short, short, byte[]> ReadFrame()
            {
                // Result blocks until the connection and header exchange are done.
                var reader = new BinaryReader(_session.Result);
                // BinaryReader reads Int16 little-endian, the byte order BitConverter produces in
                // WriteFrame on a little-endian machine.
                short length = reader.ReadInt16();
                short sequence = reader.ReadInt16();
                // The length includes the 2-byte sequence field, so the payload is length - 2
                // bytes.
                return Tuple.Create(length, sequence, reader.ReadBytes(length - 2));
            }

            public void WriteFrame(short sequence, byte[] payload)
            {
                // The length field is the payload length plus 2 for the sequence field, followed
                // by the sequence and then the payload; a 2-byte payload gives a length of 4.
                var frame = BitConverter.GetBytes((short)(payload.Length + 2)).Concat(BitConverter.GetBytes(sequence)).Concat(payload).ToArray();
                WriteRaw(frame);
            }

            public void WriteRaw(byte[] bytes)
            {
                _session.Result.Write(bytes, 0, bytes.Length);
            }

            public void Dispose()
            {
                // Stopping the listener releases its port.
                _listener.Stop();
            }
        }
    }
}
