/*
 * Tests the library against itself over loopback. Service registers a private "Echo/TEST" service
 * on a free port, and Connect dials it as a client. Both ends report what they receive and every
 * status change into blocking collections, and the tests drain those with Net.Take. Each test
 * waits for the client's Connected status before it sends anything. Call Service before Connect,
 * because Service may swap _port for a new port after a bind failure and Connect reads _port when
 * it dials.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using NationalInstruments.NetworkCommunication.LogosXT;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;
using Xunit;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tests
{
    // A client and a private service of the same library talking over a loopback connection.
    [Collection("LogosXT")]
    public class LoopbackTests : IDisposable
    {
        /// <summary>
        /// Each test instance takes its own handle to the shared library and releases it in
        /// Dispose; TheLibraryLivesUntilItsLastHandleIsDisposed shows that disposing one handle
        /// leaves the others working.
        /// </summary>
        private readonly ILogosXT _lib = Factory.LibraryInterfaceInstance;
        /// <summary>
        /// Not readonly, because Service replaces it when binding fails.
        /// </summary>
        private int _port = Net.FreePort();
        /// <summary>
        /// The callbacks fill these collections on library threads; Net.Take reads them on the test
        /// thread and waits up to 10 s for each item.
        /// </summary>
        private readonly BlockingCollection<string> _serviceGot = new BlockingCollection<string>();
        private readonly BlockingCollection<ConnectionStatus> _serviceStatus = new BlockingCollection<ConnectionStatus>();
        private readonly BlockingCollection<string> _clientGot = new BlockingCollection<string>();
        private readonly BlockingCollection<Tuple<ConnectionStatus, int>> _clientStatus = new BlockingCollection<Tuple<ConnectionStatus, int>>();
        private readonly BlockingCollection<ISocket> _serviceSockets = new BlockingCollection<ISocket>();
        /// <summary>
        /// Set by the service's connect callback; tests read it only after the client has reported
        /// Connected.
        /// </summary>
        private byte _requestedVersion;

        public void Dispose()
        {
            _lib.Dispose();
        }

        // Another process may take the free port before the service binds it; a new one is tried then.
        private IServiceRegistration Service(Func<ISocket, byte, OnServiceConnectResult> onConnect = null, int attempts = 3)
        {
            try
            {
                // Before any custom handler runs, the connect callback records the version the
                // client asked for and the service-side socket. The default result logs each
                // message as "id:flags:text", logs each status, and offers version 2, which the
                // client then reads back as ServerProtocolVersion.
                return _lib.CreatePrivateService("Echo", "TEST", _port, "vendor", "1.0", null, (socket, version) =>
                {
                    _requestedVersion = version;
                    _serviceSockets.Add(socket);
                    // A custom onConnect decides whether to accept or refuse; the version and
                    // socket have already been recorded either way.
                    return onConnect != null ? onConnect(socket, version) : new OnServiceConnectResult(
                        (id, flags, reader) => _serviceGot.Add(id + ":" + flags + ":" + Net.Text(reader)),
                        (status, error) => _serviceStatus.Add(status),
                        2);
                });
            }
            catch (UnableToBindPortException) when (attempts > 1)
            {
                // Because of the filter, the third failure is not caught and reaches the test, so
                // at most three ports are tried by default.
                _port = Net.FreePort();
                return Service(onConnect, attempts - 1);
            }
        }

        private ISocket Connect(string name = "Echo")
        {
            // The client asks for version 3. Its receive log leaves out flags ("id:text"), and its
            // status log pairs each status with the error code in the StatusChain.
            return _lib.Connect(Net.Loopback(name, "TEST", _port), 3,
                (id, flags, reader) => _clientGot.Add(id + ":" + Net.Text(reader)),
                (status, error) => _clientStatus.Add(Tuple.Create(status, error.Status)));
        }

        [Fact]
        public void AClientConnectsToAServiceAndTheyExchangeMessages()
        {
            using (Service())
            using (ISocket client = Connect())
            {
                Assert.Equal(ConnectionStatus.Connected, Net.Take(_clientStatus).Item1);
                Assert.Equal(3, _requestedVersion);
                Assert.Equal(2, client.ServerProtocolVersion);

                // The flags byte 0x5A is 90 in decimal, which is why the service logs
                // "7:90:hello"; the blocking send waits up to 1000 ms.
                client.Send(7, 0x5A, Net.Text("hello"), true, 1000);
                Assert.Equal("7:90:hello", Net.Take(_serviceGot));

                // The socket the service's connect callback stored is the service's end of this
                // same connection, so sending on it reaches the client.
                ISocket service = Net.Take(_serviceSockets);
                service.Send(8, 0, Net.Text("world"), true, 1000);
                Assert.Equal("8:world", Net.Take(_clientGot));
            }
        }

        [Fact]
        public void AReceiveCallbackThatThrowsDoesNotStopLaterMessages()
        {
            using (Service((socket, version) => new OnServiceConnectResult(
                (id, flags, reader) =>
                {
                    string text = Net.Text(reader);
                    _serviceGot.Add(text);
                    if (text == "first")
                    {
                        // The exception is raised after "first" has been logged; "second" still
                        // arrives, so one failing handler call does not stop later deliveries.
                        throw new InvalidOperationException("the owner's handler failed");
                    }
                },
                (status, error) => { },
                2)))
            using (ISocket client = Connect())
            {
                Assert.Equal(ConnectionStatus.Connected, Net.Take(_clientStatus).Item1);
                client.Send(7, 0, Net.Text("first"), true, 1000);
                Assert.Equal("first", Net.Take(_serviceGot));
                client.Send(7, 0, Net.Text("second"), true, 1000);
                Assert.Equal("second", Net.Take(_serviceGot));
            }
        }

        [Fact]
        public void MessagesLargerThanTheBuffersArriveWholeAndInOrder()
        {
            string big = new string('x', 50000);
            using (Service())
            using (ISocket client = Connect())
            {
                Assert.Equal(ConnectionStatus.Connected, Net.Take(_clientStatus).Item1);
                for (int i = 0; i < 20; i++)
                {
                    // Every fifth message (i = 4, 9, 14, 19) is 50000 'x' characters plus its
                    // index, and the rest are short. They are sent without blocking, so Flush has
                    // to push them out.
                    client.Send(9, 0, Net.Text(i % 5 == 4 ? big + i : "m" + i), false, 0);
                }
                client.Flush(5000);

                for (int i = 0; i < 20; i++)
                {
                    // The service must log them in exactly the order sent, each intact; for
                    // example, entry 4 is "9:0:" followed by the 50000 x's and "4".
                    Assert.Equal("9:0:" + (i % 5 == 4 ? big + i : "m" + i), Net.Take(_serviceGot));
                }
            }
        }

        [Fact]
        public void AServiceThatRefusesASocketHandsItsCodeToTheClient()
        {
            // Counts connect callbacks, so the first socket gets an accepting result and the
            // second gets the numeric refusal code.
            int calls = 0;
            // The first socket is accepted, so the connection both sockets share stays up for the refusal.
            using (Service((socket, version) => ++calls == 1
                ? new OnServiceConnectResult((id, flags, reader) => { }, (status, error) => { }, 1)
                : new OnServiceConnectResult(-1967370235)))
            using (ISocket first = Connect())
            {
                Assert.Equal(ConnectionStatus.Connected, Net.Take(_clientStatus).Item1);
                using (ISocket refused = Connect())
                {
                    // The refusal code the service returned comes back unchanged with both the
                    // Disconnected and the Dead statuses of the refused socket.
                    Assert.Equal(Tuple.Create(ConnectionStatus.Disconnected, -1967370235), Net.Take(_clientStatus));
                    Assert.Equal(Tuple.Create(ConnectionStatus.Dead, -1967370235), Net.Take(_clientStatus));
                    Assert.Throws<DisconnectedException>(() => refused.Send(7, 0, Net.Text("late"), true, 100));
                }
            }
        }

        [Fact]
        public void ClosingOneEndTellsTheOtherItIsGone()
        {
            using (Service())
            {
                ISocket client = Connect();
                Assert.Equal(ConnectionStatus.Connected, Net.Take(_clientStatus).Item1);
                client.Dispose();

                // Disposing the client's socket makes the service-side status handler report
                // Disconnected and then Dead.
                Assert.Equal(ConnectionStatus.Disconnected, Net.Take(_serviceStatus));
                Assert.Equal(ConnectionStatus.Dead, Net.Take(_serviceStatus));
            }
        }

        [Fact]
        public void ConnectingWhereNothingListensEndsDead()
        {
            // No service is created, so nothing listens on the free port.
            using (ISocket client = Connect())
            {
                Tuple<ConnectionStatus, int> status = Net.Take(_clientStatus);
                // Intermediate statuses may arrive first; only the final Dead status is checked,
                // and it must carry the Disconnected error code.
                while (status.Item1 != ConnectionStatus.Dead)
                {
                    status = Net.Take(_clientStatus);
                }
                Assert.Equal(ErrorCodes.Disconnected, status.Item2);
            }
        }

        [Fact]
        public void SendRejectsTheMessageIdsTheProtocolReserves()
        {
            using (Service())
            using (ISocket client = Connect())
            {
                Assert.Equal(ConnectionStatus.Connected, Net.Take(_clientStatus).Item1);

                // Ids 0, 223 and 255 are refused before anything is sent, with an
                // ArgumentException that carries the InvalidArgument LabVIEW code.
                foreach (byte reserved in new byte[] { 0, 223, 255 })
                {
                    ArgumentException e = Assert.Throws<ArgumentException>(() => client.Send(reserved, 0, Net.Text("x"), true, 100));
                    Assert.Equal(DSC.ErrorCodes.InvalidArgument, e.GetLabVIEWErrorCode());
                }
                // 222 is the highest id the test shows as accepted.
                client.Send(222, 0, Net.Text("last free id"), true, 1000);
                Assert.Equal("222:0:last free id", Net.Take(_serviceGot));
            }
        }

        [Fact]
        public void TheLibraryLivesUntilItsLastHandleIsDisposed()
        {
            // A second handle to the same library, disposed right away; after that it refuses new
            // work with ShutdownInProgressException.
            ILogosXT second = Factory.LibraryInterfaceInstance;
            second.Dispose();
            Assert.Throws<ShutdownInProgressException>(() => second.NewServiceQuery("localhost"));

            // _lib was not disposed, so the library still serves and connects through it.
            using (Service())
            using (ISocket client = Connect())
            {
                Assert.Equal(ConnectionStatus.Connected, Net.Take(_clientStatus).Item1);
            }
        }

        [Fact]
        public void ServiceRegistrationRules()
        {
            using (Service())
            {
                // Registering "Echo/TEST" a second time fails as a duplicate, and the retry inside
                // Service does not catch that exception.
                Assert.Throws<DuplicateServiceRegistrationException>(() => Service());
                // The process listens on one port, which a private service keeps for itself.
                Assert.Throws<UnableToBindPortException>(() => _lib.CreatePrivateService("Other", "TEST", Net.FreePort(), "v", "1", null, (s, v) => new OnServiceConnectResult(-1)));
            }
            // RegisterService refuses the Dummy service type, here lower-cased, with the
            // InvalidArgument code.
            ArgumentException dummy = Assert.Throws<ArgumentException>(() =>
                _lib.RegisterService("Echo", ServiceTypes.Dummy.ToLowerInvariant(), "v", "1", null, (s, v) => new OnServiceConnectResult(-1)));
            Assert.Equal(DSC.ErrorCodes.InvalidArgument, dummy.GetLabVIEWErrorCode());

            // Once the first service is gone its name and port are free again.
            using (Service())
            using (ISocket client = Connect())
            {
                Assert.Equal(ConnectionStatus.Connected, Net.Take(_clientStatus).Item1);
            }
        }
    }
}
