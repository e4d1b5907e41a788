/*
 * Tests the wire protocol against a peer written here from Frame. In the server role, Service
 * registers "Echo/TEST" and Dial connects to it, and the test sends AUTH, then SERVICE_CONNECT,
 * then data frames. In the client role, a TcpListener on _port receives the library's dial-out,
 * and AcceptDialOut answers the AUTH and collects the SERVICE_CONNECT and the heartbeat that
 * follow. Control frames are addressed by connection handles, and data frames by socket handles,
 * both swapped during the handshake. OnReceive and OnStatus feed _got and _status, which the tests
 * drain with Net.Take.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using NationalInstruments.NetworkCommunication.LogosXT;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tests
{
    // The library against a peer written here from the wire layout, on a loopback TCP connection.
    [Collection("LogosXT")]
    public class WireProtocolTests : IDisposable
    {
        private readonly ILogosXT _lib = Factory.LibraryInterfaceInstance;
        /// <summary>
        /// Readonly and never retried, unlike in LoopbackTests, so a port taken in the meantime
        /// fails the test.
        /// </summary>
        private readonly int _port = Net.FreePort();
        private readonly BlockingCollection<string> _got = new BlockingCollection<string>();
        private readonly BlockingCollection<Tuple<ConnectionStatus, int>> _status = new BlockingCollection<Tuple<ConnectionStatus, int>>();
        private readonly BlockingCollection<ISocket> _serviceSockets = new BlockingCollection<ISocket>();

        public void Dispose()
        {
            _lib.Dispose();
        }

        private void OnReceive(byte id, byte flags, BinaryReader reader)
        {
            // Logs each message as "id:flags:text" so tests can check the flags byte along with
            // the text.
            _got.Add(id + ":" + flags + ":" + Net.Text(reader));
        }

        private void OnStatus(ConnectionStatus status, StatusChain error)
        {
            _status.Add(Tuple.Create(status, error.Status));
        }

        private IServiceRegistration Service()
        {
            return _lib.CreatePrivateService("Echo", "TEST", _port, "vendor", "1.0", null, (socket, version) =>
            {
                // Logged before any message, so the first entry in _got after a SERVICE_CONNECT is
                // the version the peer asked for.
                _got.Add("version " + version);
                _serviceSockets.Add(socket);
                // The service offers version 2, which appears in the SERVICE_CONNECT_RESPONSE
                // body.
                return new OnServiceConnectResult(OnReceive, OnStatus, 2);
            });
        }

        private static NetworkStream Dial(int port)
        {
            var client = new TcpClient();
            client.Connect(IPAddress.Loopback, port);
            NetworkStream stream = client.GetStream();
            // With a 10 s read timeout, a frame that never comes fails as an IOException instead
            // of hanging the test.
            stream.ReadTimeout = 10000;
            return stream;
        }

        private static void Write(Stream stream, Frame frame)
        {
            byte[] bytes = frame.ToBytes();
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>AUTH, then the library's AUTH_RESPONSE; returns the library's connection handle.</summary>
        private static ushort Authenticate(Stream stream, ushort ours)
        {
            // The destination is 0 because the peer does not know the library's connection handle
            // until the AUTH_RESPONSE arrives.
            Write(stream, new Frame(Frame.Auth, ours, 0));
            Frame response = Frame.ReadUntil(stream, Frame.AuthResponse);
            // The reply is addressed to the peer's handle, and its non-zero source is the
            // library's handle, which later control frames are sent to.
            Assert.Equal(ours, response.Destination);
            Assert.NotEqual(0, response.Source);
            return response.Source;
        }

        /// <summary>
        /// The body holds the "name/type" string, the sender's socket handle and the version byte,
        /// all in the library's little-endian encoding.
        /// </summary>
        private static Frame ServiceConnect(string fullName, ushort socket, byte version, ushort source, ushort destination)
        {
            return new Frame(Frame.ServiceConnect, source, destination)
            {
                Body = Frame.Bytes(w => { LittleEndian.Serialize(fullName, w); LittleEndian.Serialize(socket, w); w.Write(version); })
            };
        }

        [Fact]
        public void APeerDialingInIsAuthenticatedConnectedToTheServiceAndExchangesMessages()
        {
            using (Service())
            using (NetworkStream peer = Dial(_port))
            {
                ushort connection = Authenticate(peer, 0x1111);

                // Asks for the service from peer socket 0x0042 with version 3, addressed to the
                // library's connection handle.
                Write(peer, ServiceConnect("Echo/TEST", 0x0042, 3, 0x1111, connection));
                Frame response = Frame.ReadUntil(peer, Frame.ServiceConnectResponse);
                Assert.Equal("version 3", Net.Take(_got));
                BinaryReader body = response.BodyReader;
                // In order, the response holds: result 0, the peer's socket echoed back, the
                // library's new service socket, and the version 2 the service offered. The last
                // assert checks that the body ends there.
                Assert.Equal(0, body.ReadInt32());
                Assert.Equal(0x0042, body.ReadUInt16());
                ushort serviceSocket = body.ReadUInt16();
                Assert.Equal(2, body.ReadByte());
                Assert.Equal(0, body.BaseStream.Length - body.BaseStream.Position);

                // A data frame's type is the message id, and its flags reach the receive callback
                // unchanged, which gives "12:5:ping".
                Write(peer, new Frame(12, 0x0042, serviceSocket) { Flags = 5, Body = Frame.Bytes(w => LittleEndian.Serialize("ping", w)) });
                Assert.Equal("12:5:ping", Net.Take(_got));

                Net.Take(_serviceSockets).Send(13, 0, Net.Text("pong"), true, 1000);
                Frame pong = Frame.ReadUntil(peer, 13);
                // The reply goes from the service socket to the peer socket and uses the standard
                // magic and version 1.
                Assert.Equal(Tuple.Create(serviceSocket, (ushort)0x0042, "pong"), Tuple.Create(pong.Source, pong.Destination, Net.Text(pong.BodyReader)));
                Assert.Equal(Frame.Magic, pong.MagicValue);
                Assert.Equal(1, pong.Version);
            }
        }

        [Fact]
        public void FramesTheLibraryCannotParseCloseTheConnection()
        {
            using (Service())
            {
                using (NetworkStream peer = Dial(_port))
                {
                    // Each bad frame is sent on a new connection. A wrong magic here, and version
                    // 2 below, both make the library close the connection without answering, so
                    // Read sees end of stream and returns null.
                    Write(peer, new Frame(Frame.Auth, 0x1111, 0) { MagicValue = 0x1234 });
                    Assert.Null(Frame.Read(peer));
                }
                using (NetworkStream peer = Dial(_port))
                {
                    Write(peer, new Frame(Frame.Auth, 0x1111, 0) { Version = 2 });
                    Assert.Null(Frame.Read(peer));
                }
            }
        }

        [Fact]
        public void AServiceConnectThatCannotBeReadIsAnsweredWithAnError()
        {
            using (Service())
            using (NetworkStream peer = Dial(_port))
            {
                ushort connection = Authenticate(peer, 0x1111);
                // Two bytes cannot be read as a name, socket and version, so the library answers
                // with InvalidDataEncoding and zero socket handles and version.
                Write(peer, new Frame(Frame.ServiceConnect, 0x1111, connection) { Body = new byte[] { 9, 0 } });

                BinaryReader body = Frame.ReadUntil(peer, Frame.ServiceConnectResponse).BodyReader;
                Assert.Equal(ErrorCodes.InvalidDataEncoding, body.ReadInt32());
                Assert.Equal(0, body.ReadUInt16());
                Assert.Equal(0, body.ReadUInt16());
                Assert.Equal(0, body.ReadByte());
            }
        }

        /// <summary>
        /// Accepts the library's dial-out and answers its AUTH; returns the stream, the AUTH's source and the
        /// SERVICE_CONNECT that follows.
        /// </summary>
        private NetworkStream AcceptDialOut(TcpListener listener, ushort authSource, out ushort clientConnection, out Frame serviceConnect, out Frame heartbeat)
        {
            // The library's first frame must be an AUTH to destination 0 with an empty body. Its
            // source is the client's connection handle, which the reply is addressed to.
            NetworkStream server = listener.AcceptTcpClient().GetStream();
            server.ReadTimeout = 10000;
            Frame auth = Frame.Read(server);
            Assert.Equal(Tuple.Create(Frame.Auth, (ushort)0, 0), Tuple.Create(auth.Type, auth.Destination, auth.Body.Length));
            clientConnection = auth.Source;
            Write(server, new Frame(Frame.AuthResponse, authSource, clientConnection));
            serviceConnect = null;
            heartbeat = null;
            // An authSource of 0 makes the reply a refusal, so nothing more is read; the library
            // then reports Disconnected and Dead.
            if (authSource == 0) return server;
            // The SERVICE_CONNECT and the heartbeat proposal can come in either order, so frames
            // are read until both have been seen.
            while (serviceConnect == null || heartbeat == null)
            {
                Frame frame = Frame.Read(server);
                if (frame.Type == Frame.ServiceConnect) serviceConnect = frame;
                if (frame.Type == Frame.Heartbeat) heartbeat = frame;
            }
            return server;
        }

        private static Frame ServiceConnectResponse(int result, ushort clientSocket, ushort serverSocket, byte version)
        {
            // The body holds the result code, the client's socket, the server's socket and the
            // version. It comes from connection handle 0x2222, the handle AcceptDialOut gives the
            // library.
            return new Frame(Frame.ServiceConnectResponse, 0x2222, 0)
            {
                Body = Frame.Bytes(w => { w.Write(result); w.Write(clientSocket); w.Write(serverSocket); w.Write(version); })
            };
        }

        [Fact]
        public void DialingOutTheLibraryAuthenticatesProposesHeartbeatsAndAsksForTheService()
        {
            // Listening on the port that the ServiceInfo names makes the library's Connect dial
            // into this test.
            var listener = new TcpListener(IPAddress.Loopback, _port);
            listener.Start();
            try
            {
                using (ISocket client = _lib.Connect(Net.Loopback("Echo", "TEST", _port), 5, OnReceive, OnStatus))
                {
                    ushort clientConnection;
                    Frame request, heartbeat;
                    using (NetworkStream server = AcceptDialOut(listener, 0x2222, out clientConnection, out request, out heartbeat))
                    {
                        Assert.Equal(Frame.HeartbeatContainsParameters, heartbeat.Flags);
                        BinaryReader proposal = heartbeat.BodyReader;
                        // The library's opening heartbeat proposal, two uint32 values, must be
                        // exactly 2000 and 10.
                        Assert.Equal(Tuple.Create(2000u, 10u), Tuple.Create(proposal.ReadUInt32(), proposal.ReadUInt32()));

                        // The SERVICE_CONNECT is sent from the client's connection to handle
                        // 0x2222, which the library learned from the AUTH_RESPONSE.
                        Assert.Equal(Tuple.Create(clientConnection, (ushort)0x2222), Tuple.Create(request.Source, request.Destination));
                        BinaryReader body = request.BodyReader;
                        Assert.Equal("Echo/TEST", Net.Text(body));
                        ushort clientSocket = body.ReadUInt16();
                        Assert.Equal(5, body.ReadByte());

                        // Accepting with server socket 0x0077 and version 4 gives Connected with
                        // code 0, and the client then reports ServerProtocolVersion 4.
                        Write(server, ServiceConnectResponse(0, clientSocket, 0x0077, 4));
                        Assert.Equal(Tuple.Create(ConnectionStatus.Connected, 0), Net.Take(_status));
                        Assert.Equal(4, client.ServerProtocolVersion);

                        client.Send(9, 3, Net.Text("ping"), true, 1000);
                        Frame ping = Frame.ReadUntil(server, 9);
                        // The message id becomes the frame type, the flags 3 go in the header
                        // flags, and the frame is addressed from the client socket to 0x0077.
                        Assert.Equal(Tuple.Create(clientSocket, (ushort)0x0077, (ushort)3, "ping"), Tuple.Create(ping.Source, ping.Destination, ping.Flags, Net.Text(ping.BodyReader)));

                        Write(server, new Frame(10, 0x0077, clientSocket) { Body = Frame.Bytes(w => LittleEndian.Serialize("pong", w)) });
                        Assert.Equal("10:0:pong", Net.Take(_got));

                        // A SERVICE_DISCONNECT from the server's socket ends the client socket:
                        // Disconnected, then Dead.
                        Write(server, new Frame(Frame.ServiceDisconnect, 0x0077, clientSocket));
                        Assert.Equal(ConnectionStatus.Disconnected, Net.Take(_status).Item1);
                        Assert.Equal(ConnectionStatus.Dead, Net.Take(_status).Item1);
                    }
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ARefusedAuthenticationOrServiceConnectEndsTheSocketDead()
        {
            var listener = new TcpListener(IPAddress.Loopback, _port);
            listener.Start();
            try
            {
                ushort clientConnection;
                Frame request, heartbeat;
                using (ISocket client = _lib.Connect(Net.Loopback("Echo", "TEST", _port), 5, OnReceive, OnStatus))
                using (AcceptDialOut(listener, 0, out clientConnection, out request, out heartbeat))
                {
                    Assert.Equal(ConnectionStatus.Disconnected, Net.Take(_status).Item1);
                    Assert.Equal(ConnectionStatus.Dead, Net.Take(_status).Item1);
                }

                using (ISocket client = _lib.Connect(Net.Loopback("Echo", "TEST", _port), 5, OnReceive, OnStatus))
                using (NetworkStream server = AcceptDialOut(listener, 0x2222, out clientConnection, out request, out heartbeat))
                {
                    BinaryReader body = request.BodyReader;
                    // Reads past the name string to reach the client socket handle.
                    Net.Text(body);
                    // The NoSuchService code from the refusal is carried by both statuses that
                    // follow.
                    Write(server, ServiceConnectResponse(ErrorCodes.NoSuchService, body.ReadUInt16(), 0, 0));
                    Assert.Equal(Tuple.Create(ConnectionStatus.Disconnected, ErrorCodes.NoSuchService), Net.Take(_status));
                    Assert.Equal(Tuple.Create(ConnectionStatus.Dead, ErrorCodes.NoSuchService), Net.Take(_status));
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void SocketAttributesTuneTheHeartbeatAndTheFlushing()
        {
            var listener = new TcpListener(IPAddress.Loopback, _port);
            listener.Start();
            try
            {
                using (ISocket client = _lib.Connect(Net.Loopback("Echo", "TEST", _port), 5, OnReceive, OnStatus))
                {
                    ushort clientConnection;
                    Frame request, heartbeat;
                    using (NetworkStream server = AcceptDialOut(listener, 0x2222, out clientConnection, out request, out heartbeat))
                    {
                        BinaryReader body = request.BodyReader;
                        Net.Text(body);
                        ushort clientSocket = body.ReadUInt16();
                        Write(server, ServiceConnectResponse(0, clientSocket, 0x0077, 4));
                        Assert.Equal(ConnectionStatus.Connected, Net.Take(_status).Item1);

                        // A shorter timeout is proposed to the peer: 7 s of silence, a heartbeat every 2 - 1/4 s.
                        client.SetAttribute(SocketAttribute.HeartbeatTimeoutSeconds, 7u);
                        Frame proposal = Frame.ReadUntil(server, Frame.Heartbeat);
                        Assert.Equal(Frame.HeartbeatContainsParameters, proposal.Flags);
                        BinaryReader proposed = proposal.BodyReader;
                        Assert.Equal(Tuple.Create(1750u, 7u), Tuple.Create(proposed.ReadUInt32(), proposed.ReadUInt32()));
                        // The value read back is the one just set.
                        Assert.Equal(7u, client.GetAttribute(SocketAttribute.HeartbeatTimeoutSeconds));
                        client.SetAttribute(SocketAttribute.HeartbeatTimeoutSeconds, 9u);
                        // Setting 9 after 7 leaves the reported timeout at 7.
                        Assert.Equal(7u, client.GetAttribute(SocketAttribute.HeartbeatTimeoutSeconds));
                        // The int 5, instead of a uint, is refused with the BadType code.
                        ArgumentException mismatch = Assert.Throws<ArgumentException>(() => client.SetAttribute(SocketAttribute.HeartbeatTimeoutSeconds, 5));
                        Assert.Equal(DSC.ErrorCodes.BadType, mismatch.GetLabVIEWErrorCode());

                        // A stricter proposal from the peer is taken and acknowledged with the same values.
                        Write(server, new Frame(Frame.Heartbeat, 0x2222, clientConnection)
                        {
                            Flags = Frame.HeartbeatContainsParameters,
                            Body = Frame.Bytes(w => { w.Write(3000u); w.Write(4u); })
                        });
                        Frame ack = Frame.ReadUntil(server, Frame.Heartbeat);
                        // The library takes the peer's values and acknowledges them with both
                        // heartbeat flags set, sending the same 3000 and 4 back.
                        Assert.Equal(Frame.HeartbeatContainsParameters | Frame.HeartbeatParameterAck, ack.Flags);
                        BinaryReader acked = ack.BodyReader;
                        Assert.Equal(Tuple.Create(3000u, 4u), Tuple.Create(acked.ReadUInt32(), acked.ReadUInt32()));

                        // With manual flushing a message that is not sent blocking waits for Flush.
                        client.SetAttribute(SocketAttribute.RequireManualFlush, true);
                        // A send that does not block is held back under manual flushing.
                        client.Send(9, 0, Net.Text("held"), false, 0);
                        // A short timeout turns "nothing was sent" into an IOException from the
                        // read; the 10 s timeout is restored afterwards for the frame that Flush
                        // sends.
                        server.ReadTimeout = 500;
                        Assert.Throws<IOException>(() => Frame.ReadUntil(server, 9));
                        server.ReadTimeout = 10000;
                        // Flush reports success within 1000 ms, and the held message then arrives.
                        Assert.True(client.Flush(1000));
                        Assert.Equal("held", Net.Text(Frame.ReadUntil(server, 9).BodyReader));
                    }
                }
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
