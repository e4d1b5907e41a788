using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.ServerInterfaces;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.X3.Communication.SocketClient.Tests
{
    /// <summary>
    /// The app's client as the app's launcher client builds it on the socket client base: its types given to
    /// Initialize, its SimpleSocketClient set up with the launcher's port and secret and handing server messages
    /// to ReceiveServerMessage. Requests come from a thread other than the application's, so handlers run where
    /// the reply arrives (Mono's dispatcher can't post to the UI thread).
    /// </summary>
    internal sealed class AppClient : SocketClientBase
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        private static readonly Lazy<Application> App = new Lazy<Application>(() =>
        {
            // The app starts its log before any socket; Mono reads XDG_DATA_HOME for the app data folder.
            var dir = Path.Combine(Path.GetTempPath(), "x3socketclient-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            X3Log.Initialize();
            Application app = null;
            var uiThread = new Thread(() => app = new Application());
            uiThread.Start();
            uiThread.Join();
            return app;
        });

        public readonly BlockingCollection<ServerMessage> ServerMessages = new BlockingCollection<ServerMessage>();

        public AppClient(int port, Guid secret)
        {
            SimpleSocketClient = new SimpleSocketClient();
            Initialize(new[] { typeof(ReceiveServerMessagesOnConnectionRequest), typeof(AppShutdownRequest) },
                new[] { typeof(ReceiveServerMessagesOnConnectionResponse), typeof(AppShutdownResponse) },
                ServerMessage.AllClasses);
            SimpleSocketClient.Initialize(port, secret, ReceiveServerMessage);
            SimpleSocketClient.Start();
        }

        /// <summary>
        /// Starts the app's log and application and returns a loopback port that is free now.
        /// </summary>
        public static int PrepareApp()
        {
            Assert.NotNull(App.Value);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        protected override void ProcessServerMessage(ServerMessage message)
        {
            ServerMessages.Add(message);
        }

        /// <summary>
        /// Issues the request and returns what its handler got, or null when no answer came in the given time.
        /// </summary>
        public RequestCompletedEventArgs Request(ClientRequest request, TimeSpan wait)
        {
            var completed = new BlockingCollection<Tuple<object, RequestCompletedEventArgs>>();
            var userState = new object();
            IssueRequest(request, (sender, e) => completed.Add(Tuple.Create(sender, e)), userState);
            Tuple<object, RequestCompletedEventArgs> result;
            if (!completed.TryTake(out result, wait))
            {
                return null;
            }
            Assert.Same(this, result.Item1);
            Assert.Same(userState, result.Item2.UserState);
            return result.Item2;
        }
    }
}
