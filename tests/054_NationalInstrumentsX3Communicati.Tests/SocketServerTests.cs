/*
 * Runs each test against a live server and a LoopbackApp client on a port from
 * LoopbackApp.PrepareLauncher. Requests go out as XML ClientRequestList bytes under a chosen Guid,
 * and replies are matched to them by that Guid. Messages the server pushes arrive under Guid.Empty
 * instead. Shutdowns are seen only through the OnShutdown handler, which queues them for the test
 * to wait on.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.ServerInterfaces;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.X3.Communication.SocketServer.Tests
{
    /// <summary>
    /// The socket server set up as the launcher sets it up (two services registered, serializers made,
    /// services and server started), with the app's requests written and read as the app's socket client
    /// writes and reads them.
    /// </summary>
    public class SocketServerTests
    {
        /// <summary>
        /// A fresh secret for each test instance, given to both the server and the client so that
        /// they match.
        /// </summary>
        private readonly Guid _secret = Guid.NewGuid();
        private readonly SocketServer _socketServer;
        /// <summary>
        /// Each OnShutdown raise is queued with its sender and arguments. A test can then wait for
        /// one with a timeout, or assert that none came.
        /// </summary>
        private readonly BlockingCollection<Tuple<object, ShutdownEventArgs>> _shutdowns = new BlockingCollection<Tuple<object, ShutdownEventArgs>>();
        private readonly LoopbackApp _app;

        /// <summary>
        /// XmlSerializer needs the concrete ClientRequest subclasses as extra types to write them
        /// inside a ClientRequestList.
        /// </summary>
        private readonly XmlSerializer _requestSerializer = new XmlSerializer(typeof(ClientRequestList),
            new[] { typeof(ReceiveServerMessagesOnConnectionRequest), typeof(AppShutdownRequest) });
        /// <summary>
        /// ExceptionResponse is listed besides the two service responses because a caught callback
        /// failure comes back as one.
        /// </summary>
        private readonly XmlSerializer _responseSerializer = new XmlSerializer(typeof(ClientResponseList),
            new[] { typeof(ReceiveServerMessagesOnConnectionResponse), typeof(AppShutdownResponse), typeof(ExceptionResponse) });
        /// <summary>
        /// A pushed message may be any ServerMessage subclass, so every class in
        /// ServerMessage.AllClasses is an extra type.
        /// </summary>
        private readonly XmlSerializer _serverMessageSerializer = new XmlSerializer(typeof(ServerMessageList), ServerMessage.AllClasses);

        /// <summary>
        /// Answers the connection request; a request for an unreachable address fails, as a brick call can.
        /// </summary>
        private sealed class ConnectionService : ServiceBase
        {
            public override Type[] HandledRequestTypes
            {
                get { return new[] { typeof(ReceiveServerMessagesOnConnectionRequest) }; }
            }

            public override Type[] ReturnedResponseTypes
            {
                get { return new[] { typeof(ReceiveServerMessagesOnConnectionResponse) }; }
            }

            protected override void RegisterCallbacks(IRequestProcessing requestProcessing)
            {
                requestProcessing.RegisterCallback(typeof(ReceiveServerMessagesOnConnectionRequest), request =>
                {
                    if (request.IPAddress == "unreachable")
                    {
                        throw new InvalidOperationException("no such device");
                    }
                    return new ReceiveServerMessagesOnConnectionResponse();
                });
            }
        }

        private sealed class ShutdownService : ServiceBase
        {
            public override Type[] HandledRequestTypes
            {
                get { return new[] { typeof(AppShutdownRequest) }; }
            }

            public override Type[] ReturnedResponseTypes
            {
                get { return new[] { typeof(AppShutdownResponse) }; }
            }

            protected override void RegisterCallbacks(IRequestProcessing requestProcessing)
            {
                requestProcessing.RegisterCallback(typeof(AppShutdownRequest), request => new AppShutdownResponse());
            }
        }

        public SocketServerTests()
        {
            var port = LoopbackApp.PrepareLauncher();
            var shutdownService = new ShutdownService();
            var connectionService = new ConnectionService();
            // The server takes the port as text. The invariant culture keeps the number free of
            // culture-specific formatting.
            _socketServer = new SocketServer(port.ToString(CultureInfo.InvariantCulture), _secret);
            _socketServer.RegisterServer(shutdownService);
            _socketServer.RegisterServer(connectionService);
            _socketServer.CreateSerializers();
            // Subscribed before Start, so a shutdown raised once the server runs is not missed.
            _socketServer.OnShutdown += (sender, e) => _shutdowns.Add(Tuple.Create(sender, e));
            shutdownService.Start();
            connectionService.Start();
            _socketServer.Start();
            _app = new LoopbackApp(port, _secret);
        }

        /// <summary>
        /// Wraps the request in a one-item list, serializes it to bytes and sends them under the
        /// given id. It returns whatever id LoopbackApp.Send reports.
        /// </summary>
        private Guid Send(ClientRequest request, Guid id)
        {
            using (var byteStream = new MemoryStream())
            {
                _requestSerializer.Serialize(byteStream, new ClientRequestList(request));
                return _app.Send(byteStream.ToArray(), id);
            }
        }

        /// <summary>
        /// CheckCharacters = false lets the reader accept characters that XML 1.0 forbids instead
        /// of throwing. CanDeserialize first asserts that the root element matches the serializer's
        /// type.
        /// </summary>
        private T Read<T>(XmlSerializer serializer, byte[] data)
        {
            using (var xmlReader = XmlReader.Create(new MemoryStream(data), new XmlReaderSettings { CheckCharacters = false }))
            {
                Assert.True(serializer.CanDeserialize(xmlReader));
                return (T)serializer.Deserialize(xmlReader);
            }
        }

        /// <summary>
        /// Sends under a new Guid and takes the very next message as the reply. It asserts that the
        /// reply carries the same Guid and holds exactly one response, then returns that response.
        /// A pushed message arriving first would fail the Guid check.
        /// </summary>
        private ClientResponse Request(ClientRequest request)
        {
            var id = Send(request, Guid.NewGuid());
            var reply = _app.Take();
            Assert.Equal(id, reply.Item1);
            return Assert.Single(Read<ClientResponseList>(_responseSerializer, reply.Item2).List);
        }

        [Fact]
        public void RequestsRunOnTheServiceOfTheirTypeAndCaughtFailuresComeBackAsExceptionResponses()
        {
            Assert.IsType<ReceiveServerMessagesOnConnectionResponse>(Request(new ReceiveServerMessagesOnConnectionRequest()));

            // With CatchExceptionAndSendBackAsExceptionResponse set, the callback's exception
            // returns as an ExceptionResponse whose text holds its message.
            var failed = Request(new ReceiveServerMessagesOnConnectionRequest { IPAddress = "unreachable", CatchExceptionAndSendBackAsExceptionResponse = true });
            Assert.Contains("no such device", Assert.IsType<ExceptionResponse>(failed).ExceptionString);
            Assert.Empty(_shutdowns);
        }

        [Fact]
        public void TheAppsShutdownRequestReachesTheLauncherThroughOnShutdown()
        {
            // The app sends its shutdown request as the final message.
            Send(new AppShutdownRequest { KillApp = true, CrashAppExceptionString = "closing" }, SocketSendReceiveHelper.FinalMessageGuid);

            Tuple<object, ShutdownEventArgs> shutdown;
            // TryTake waits up to LoopbackApp.Timeout rather than checking once. A late raise
            // still passes, and a missing one fails with the message.
            Assert.True(_shutdowns.TryTake(out shutdown, LoopbackApp.Timeout), "no shutdown raised");
            Assert.Same(_socketServer, shutdown.Item1);
            Assert.True(shutdown.Item2.AppShutdownRequest.KillApp);
            // CrashAppUIThread was never set, so it arrives as false.
            Assert.False(shutdown.Item2.AppShutdownRequest.CrashAppUIThread);
            Assert.Equal("closing", shutdown.Item2.AppShutdownRequest.CrashAppExceptionString);
        }

        [Fact]
        public void MessagesToClientsReachTheAppAsAServerMessageListUnderTheEmptyGuid()
        {
            // The connection request goes first, and Request takes its reply. The next message the
            // app takes is therefore the push.
            Request(new ReceiveServerMessagesOnConnectionRequest());
            _socketServer.SendMessageToClients(new MenuItemSelectedMessage { SelectedItemTag = "File.Open" });

            var pushed = _app.Take();
            // Pushes carry Guid.Empty, which sets them apart from replies sent under new Guids.
            Assert.Equal(Guid.Empty, pushed.Item1);
            var message = Assert.Single(Read<ServerMessageList>(_serverMessageSerializer, pushed.Item2).List);
            Assert.Equal("File.Open", Assert.IsType<MenuItemSelectedMessage>(message).SelectedItemTag);
        }
    }
}
