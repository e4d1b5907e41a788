using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketClient;
using NationalInstruments.X3.Communication.SocketServer;
using NationalInstruments.X3.LauncherClient;
using NationalInstruments.X3.LauncherService;
using NationalInstruments.X3.Menu;
using NationalInstruments.X3.ServerInterfaces;
using NationalInstruments.X3.Shared;
using Xunit;

namespace NationalInstruments.X3.BrickServerClient.Tests
{
    /// <summary>
    /// Test helper: the launcher's socket server with its two services, as 272's LauncherStarter registers them (144's
    /// launcher service, without its web server, which no request here uses, then the brick service), and the app on
    /// loopback composing its launcher client and its brick server client from their assemblies, on a UI thread whose
    /// dispatcher runs. 237's brick service can't be made on
    /// Linux (158's Helpers.IsMac is true on any Unix, so its USB discovery takes the Mac IOKit path), so a brick
    /// service with 237's request and response lists plays the device in its place.
    /// </summary>
    internal sealed class BrickServerAndApp : IDisposable
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        private static readonly Lazy<Thread> UiThread = new Lazy<Thread>(() =>
        {
            X3Log.Initialize();
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                new Application();
                ready.Set();
                Dispatcher.Run();
            }) { IsBackground = true, Name = "UI" };
            thread.Start();
            ready.WaitOne();
            return thread;
        });

        public BrickServerAndApp()
        {
            Assert.NotNull(UiThread.Value);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString(CultureInfo.InvariantCulture);
            probe.Stop();
            var sharedSecret = Guid.NewGuid();
            Service = new Service(null);
            SocketServer = new SocketServer(port, sharedSecret);
            SocketServer.RegisterServer(Service);
            SocketServer.RegisterServer(Brick);
            SocketServer.CreateSerializers();
            Service.Start();
            Brick.Start();
            SocketServer.Start();
            File.WriteAllText(Helpers.GetAndEnsurePathToLauncherCommincationFile("x3config_40566762-4CB3-4726-AC48-40723862C499"),
                "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\nSocketServerPort=\"" + port + "\"\r\nSocketServerSharedSecret=\"" + sharedSecret
                + "\"\r\nWebServerPort=\"1\"\r\nRootDirectoryAbsolutePath=\"" + Path.GetTempPath() + "\"\r\nInstallationLocationIsCaseSensitive=\"True\"\r\nCrashReportPath=\"\"\r\n/>");

            OnUi(() =>
            {
                Host = CompositionHost.InitializeWithCatalog(new AggregateCatalog(
                    new AssemblyCatalog(typeof(BrickServerClient).Assembly),
                    new AssemblyCatalog(typeof(Client).Assembly),
                    new TypeCatalog(typeof(CompositionHost), typeof(MenuManager), typeof(ConfigTokens), typeof(PreferencesManager), typeof(SimpleSocketClient))));
                BrickClient = Host.GetExportedValue<IBrickServerClient>();
                Client = (Client)Host.GetExportedValue<IClient>();
            });
        }

        public BrickService Brick { get; } = new BrickService();

        public Service Service { get; }

        public SocketServer SocketServer { get; }

        public ICompositionHost Host { get; private set; }

        public IBrickServerClient BrickClient { get; private set; }

        public Client Client { get; private set; }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        private static void OnUi(Action action)
        {
            Exception failure = null;
            var done = new ManualResetEvent(false);
            Dispatcher.FromThread(UiThread.Value).BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                done.Set();
            }));
            Assert.True(done.WaitOne(Timeout), "the UI thread did not run it");
            Assert.True(failure == null, failure?.ToString());
        }

        /// <summary>
        /// Issues the request and returns what its handler got. It is issued from the test's thread, so the handler runs
        /// where the answer arrives (Mono's dispatcher can't post a delegate with arguments to the UI thread).
        /// </summary>
        public static RequestCompletedEventArgs Request(IClientBase client, ClientRequest request)
        {
            var completed = new BlockingCollection<RequestCompletedEventArgs>();
            client.IssueRequest(request, (sender, e) => completed.Add(e));
            return Take(completed);
        }

        public static T Take<T>(BlockingCollection<T> collection)
        {
            T item;
            Assert.True(collection.TryTake(out item, Timeout), "nothing arrived");
            return item;
        }

        public void Dispose()
        {
            Host.Dispose();
        }

        /// <summary>
        /// The brick service's side with a brick that runs one program: it handles 237's request types and answers
        /// with 237's response types, as 237's Service declares them; the requests it gets are recorded.
        /// </summary>
        internal sealed class BrickService : ServiceBase
        {
            public readonly BlockingCollection<ClientRequest> Received = new BlockingCollection<ClientRequest>();
            private string _runningProgram = "../prjs/Robot/Program.rbf";

            public override Type[] HandledRequestTypes
            {
                get { return BrickServerRequest.AllClasses; }
            }

            public override Type[] ReturnedResponseTypes
            {
                get { return BrickServerResponse.AllClasses; }
            }

            protected override void RegisterCallbacks(IRequestProcessing requestProcessing)
            {
                requestProcessing.RegisterCallback(typeof(GetCurrentProgramNameRequest), request =>
                {
                    Received.Add(request);
                    return new GetCurrentProgramNameResponse { FileName = _runningProgram };
                });
                requestProcessing.RegisterCallback(typeof(StopProgramRequest), request =>
                {
                    Received.Add(request);
                    _runningProgram = null;
                    return new BrickServerResponse();
                });
            }
        }
    }
}
