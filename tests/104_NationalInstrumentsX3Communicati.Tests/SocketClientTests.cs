/*
 * Runs the launcher's SocketServer and the app's AppClient against each other over a loopback
 * socket in one process. Each test instance gets a new secret and a port that AppClient.PrepareApp
 * found free. PrepareApp also starts the app's log and Application. The constructor registers
 * LauncherService, makes the serializers, queues OnShutdown events, and starts the service and
 * then the server. Tests create clients, issue requests, and wait on blocking collections with
 * timeouts. The _served queue records every connection request the service receives, so a test can
 * tell whether a request got through.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketServer;
using NationalInstruments.X3.ServerInterfaces;
using Xunit;

namespace NationalInstruments.X3.Communication.SocketClient.Tests
{
    /// <summary>
    /// The app's client and the launcher's socket server, set up as the launcher sets it up (services
    /// registered, serializers made, services and server started), talking over a loopback socket.
    /// </summary>
    public class SocketClientTests
    {
        /// <summary>
        /// A short wait for cases where no answer is expected, so those tests don't sit through the
        /// ten-second Timeout.
        /// </summary>
        private static readonly TimeSpan NoAnswerWait = TimeSpan.FromMilliseconds(500);

        private readonly Guid _secret = Guid.NewGuid();
        /// <summary>
        /// Each test class instance gets its own port and secret, so one test's server can't answer
        /// another test's clients.
        /// </summary>
        private readonly int _port = AppClient.PrepareApp();
        private readonly SocketServer.SocketServer _socketServer;
        private readonly BlockingCollection<ShutdownEventArgs> _shutdowns = new BlockingCollection<ShutdownEventArgs>();
        private readonly BlockingCollection<string> _served = new BlockingCollection<string>();

        /// <summary>
        /// Answers the connection request; a request for an unreachable address fails, as a brick call can.
        /// </summary>
        private sealed class LauncherService : ServiceBase
        {
            private readonly BlockingCollection<string> _served;

            public LauncherService(BlockingCollection<string> served)
            {
                _served = served;
            }

            /// <summary>
            /// These request and response types match those AppClient gives to Initialize.
            /// </summary>
            public override Type[] HandledRequestTypes
            {
                get { return new[] { typeof(ReceiveServerMessagesOnConnectionRequest), typeof(AppShutdownRequest) }; }
            }

            public override Type[] ReturnedResponseTypes
            {
                get { return new[] { typeof(ReceiveServerMessagesOnConnectionResponse), typeof(AppShutdownResponse) }; }
            }

            protected override void RegisterCallbacks(IRequestProcessing requestProcessing)
            {
                requestProcessing.RegisterCallback(typeof(ReceiveServerMessagesOnConnectionRequest), request =>
                {
                    // The address is recorded before the possible throw, so a failing request is
                    // still counted as served.
                    _served.Add(request.IPAddress);
                    if (request.IPAddress == "unreachable")
                    {
                        throw new InvalidOperationException("no such device");
                    }
                    return new ReceiveServerMessagesOnConnectionResponse();
                });
                requestProcessing.RegisterCallback(typeof(AppShutdownRequest), request => new AppShutdownResponse());
            }
        }

        public SocketClientTests()
        {
            var service = new LauncherService(_served);
            // The server takes its port as a string, formatted with the invariant culture.
            _socketServer = new SocketServer.SocketServer(_port.ToString(CultureInfo.InvariantCulture), _secret);
            _socketServer.RegisterServer(service);
            // The serializers are made after the service is registered, as the launcher does.
            _socketServer.CreateSerializers();
            _socketServer.OnShutdown += (sender, e) => _shutdowns.Add(e);
            service.Start();
            _socketServer.Start();
        }

        [Fact]
        public void ARequestIsAnsweredByTheLaunchersService()
        {
            var client = new AppClient(_port, _secret);
            var completed = client.Request(new ReceiveServerMessagesOnConnectionRequest { IPAddress = "local" }, AppClient.Timeout);
            Assert.NotNull(completed);
            Assert.Null(completed.Error);
            Assert.IsType<ReceiveServerMessagesOnConnectionResponse>(completed.Response);
            // Exactly one connection request reached the service, carrying the address the client
            // sent.
            Assert.Equal("local", Assert.Single(_served));
        }

        [Fact]
        public void AMessageFromTheLauncherReachesTheClientsServerMessageHandler()
        {
            var client = new AppClient(_port, _secret);
            // Waiting for this answer makes sure the client is connected before the server
            // broadcasts.
            Assert.NotNull(client.Request(new ReceiveServerMessagesOnConnectionRequest(), AppClient.Timeout));
            _socketServer.SendMessageToClients(new MenuItemSelectedMessage { SelectedItemTag = "File.Open" });

            ServerMessage message;
            Assert.True(client.ServerMessages.TryTake(out message, AppClient.Timeout), "no server message arrived");
            Assert.Equal("File.Open", Assert.IsType<MenuItemSelectedMessage>(message).SelectedItemTag);
        }

        [Fact]
        public void TheAppsShutdownRequestReachesTheLauncher()
        {
            var client = new AppClient(_port, _secret);
            // The launcher ends the app on this request, so no answer is awaited.
            client.IssueRequest(new AppShutdownRequest { KillApp = true, CrashAppExceptionString = "closing" }, null);

            ShutdownEventArgs shutdown;
            Assert.True(_shutdowns.TryTake(out shutdown, AppClient.Timeout), "no shutdown reached the launcher");
            // The shutdown event carries the request's fields as the client sent them.
            Assert.True(shutdown.AppShutdownRequest.KillApp);
            Assert.Equal("closing", shutdown.AppShutdownRequest.CrashAppExceptionString);
        }

        [Fact]
        public void AFailureOnTheLaunchersSideOrADisposedClientReachesTheHandlerAsAnError()
        {
            var client = new AppClient(_port, _secret);
            // With CatchExceptionAndSendBackAsExceptionResponse set, the service's exception comes
            // back as the handler's Error. Its message holds both the desktop-side prefix and the
            // thrown text.
            var failed = client.Request(new ReceiveServerMessagesOnConnectionRequest { IPAddress = "unreachable", CatchExceptionAndSendBackAsExceptionResponse = true }, AppClient.Timeout);
            Assert.NotNull(failed);
            Assert.Contains("Exception caught on desktop side", failed.Error.Message);
            Assert.Contains("no such device", failed.Error.Message);

            client.Dispose();
            // With a zero wait, a result still arrives. So a disposed client reports
            // ObjectDisposedException through the handler before Request checks the queue.
            var afterDispose = client.Request(new ReceiveServerMessagesOnConnectionRequest(), TimeSpan.Zero);
            Assert.IsType<ObjectDisposedException>(afterDispose.Error);
            // Only the "unreachable" request was served; the request from the disposed client
            // never reached the service.
            Assert.Equal("unreachable", Assert.Single(_served));
        }

        [Fact]
        public void AClientWithTheWrongSecretOrNoLauncherGetsNoAnswer()
        {
            var stranger = new AppClient(_port, Guid.NewGuid());
            // A client with a different secret gets no answer within the short wait, and the
            // service sees nothing.
            Assert.Null(stranger.Request(new ReceiveServerMessagesOnConnectionRequest(), NoAnswerWait));
            Assert.Empty(_served);

            // A newly probed port has no server listening, so this client gets no answer either.
            var alone = new AppClient(AppClient.PrepareApp(), _secret);
            Assert.Null(alone.Request(new ReceiveServerMessagesOnConnectionRequest(), NoAnswerWait));

            // The launcher still serves the app that knows the secret.
            Assert.NotNull(new AppClient(_port, _secret).Request(new ReceiveServerMessagesOnConnectionRequest(), AppClient.Timeout));
        }
    }
}
