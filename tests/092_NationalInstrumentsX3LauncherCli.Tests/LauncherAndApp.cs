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
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketClient;
using NationalInstruments.X3.Communication.SocketServer;
using NationalInstruments.X3.LauncherService;
using NationalInstruments.X3.Menu;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.WebServer;
using Xunit;

namespace NationalInstruments.X3.LauncherClient.Tests
{
    /// <summary>
    /// Test helper: one launcher and one app on loopback. The launcher's side is set up as 272's LauncherStarter sets
    /// it up (web server, 144's service on 054's socket server, the token file for the app), without the brick
    /// service; the app composes its launcher client from its parts, as its root catalog does, on a UI thread whose
    /// dispatcher runs.
    /// </summary>
    internal sealed class LauncherAndApp : IDisposable
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        private static readonly Lazy<Thread> UiThread = new Lazy<Thread>(() =>
        {
            // The app starts its log before anything else; Mono reads XDG_DATA_HOME for the app data folder.
            var dir = Path.Combine(Path.GetTempPath(), "x3launcherclient-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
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

        /// <param name="installFiles">pseudopaths of the install's files that are there before the app starts</param>
        public LauncherAndApp(params string[] installFiles)
        {
            Assert.NotNull(UiThread.Value);
            Root = Path.Combine(Path.GetTempPath(), "x3-install-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Pseudopaths.AbsolutizePathCore(Pseudopaths.WebServerDirectory, Root));
            foreach (var file in installFiles)
            {
                WriteInstallFile(file, string.Empty);
            }

            var socketServerPort = FreePort();
            WebServerPort = FreePort();
            var sharedSecret = Guid.NewGuid();
            WebServer = new WebServerService(WebServerPort, Pseudopaths.AbsolutizePathCore(Pseudopaths.WebServerDirectory, Root));
            Service = new Service(WebServer) { WebServerPort = WebServerPort };
            SocketServer = new SocketServer(socketServerPort, sharedSecret);
            SocketServer.RegisterServer(Service);
            SocketServer.CreateSerializers();
            WebServer.RegisterPlugin(Service);
            Service.Start();
            SocketServer.Start();
            new Thread(WebServer.Start) { IsBackground = true, Name = "Webserver" }.Start();
            File.WriteAllText(Helpers.GetAndEnsurePathToLauncherCommincationFile("x3config_40566762-4CB3-4726-AC48-40723862C499"),
                "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\nSocketServerPort=\"" + socketServerPort + "\"\r\nSocketServerSharedSecret=\"" + sharedSecret
                + "\"\r\nWebServerPort=\"" + WebServerPort + "\"\r\nRootDirectoryAbsolutePath=\"" + Root + "\"\r\nInstallationLocationIsCaseSensitive=\"True\"\r\nCrashReportPath=\"\"\r\n/>");

            // The app composes its parts on its UI thread, as it starts.
            OnUi(DispatcherPriority.Normal, () =>
            {
                Host = CompositionHost.InitializeWithCatalog(new AggregateCatalog(
                    new AssemblyCatalog(typeof(Client).Assembly),
                    new TypeCatalog(typeof(CompositionHost), typeof(MenuManager), typeof(ConfigTokens), typeof(PreferencesManager), typeof(SimpleSocketClient))));
                Client = (Client)Host.GetExportedValue<IClient>();
            });
        }

        public string Root { get; }

        public string WebServerPort { get; }

        public WebServerService WebServer { get; }

        public Service Service { get; }

        public SocketServer SocketServer { get; }

        public ICompositionHost Host { get; private set; }

        public Client Client { get; private set; }

        private static Dispatcher UiDispatcher
        {
            get { return Dispatcher.FromThread(UiThread.Value); }
        }

        public static bool OnUiThread
        {
            get { return Thread.CurrentThread == UiThread.Value; }
        }

        /// <summary>Lets the UI thread run what was posted to it before now.</summary>
        public static void WaitForUi()
        {
            OnUi(DispatcherPriority.ContextIdle, () => { });
        }

        /// <summary>Runs the action on the UI thread and waits for it (Mono's Dispatcher.Invoke from another thread can miss the end).</summary>
        private static void OnUi(DispatcherPriority priority, Action action)
        {
            Exception failure = null;
            var done = new ManualResetEvent(false);
            UiDispatcher.BeginInvoke(priority, new Action(() =>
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
            Assert.Null(failure);
        }

        public void Dispose()
        {
            Host.Dispose();
            WebServer.Stop();
            Directory.Delete(Root, true);
        }

        public string WriteInstallFile(string pseudopath, string text)
        {
            var path = Pseudopaths.AbsolutizePathCore(pseudopath, Root);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Issues the request through the app's client and returns what its handler got.</summary>
        public RequestCompletedEventArgs Request(ClientRequest request)
        {
            var completed = new BlockingCollection<RequestCompletedEventArgs>();
            Client.IssueRequest(request, (sender, e) => completed.Add(e));
            RequestCompletedEventArgs result;
            Assert.True(completed.TryTake(out result, Timeout), "no answer from the launcher");
            return result;
        }

        public static T Take<T>(BlockingCollection<T> collection)
        {
            T item;
            Assert.True(collection.TryTake(out item, Timeout), "nothing arrived");
            return item;
        }

        private static string FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port.ToString(CultureInfo.InvariantCulture);
        }
    }
}
