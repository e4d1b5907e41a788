using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.App;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketServer;
using NationalInstruments.X3.LauncherClient;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.X3VI.Design;
using NationalInstruments.X3.LauncherService;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.WebServer;
using Xunit;

namespace NationalInstruments.X3.TestApp.Tests
{
    /// <summary>
    /// The editor's start below its window: the host Application_Startup builds (App.CreateRootHost, over the
    /// assemblies beside the tests), App.StartEditor on it, and the feature set opening the project's programs, with the
    /// launcher: its side set up as 272's LauncherStarter sets it up (web server, 144's service on 054's socket server,
    /// the token file naming the install), without the brick service. WPF doesn't run under Mono, so the App is made
    /// without its WPF base and the page, with the studio window the document manager hands the programs to, is not
    /// made: the program stops at the document manager.
    /// </summary>
    public sealed class StartTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "x3-install-" + Guid.NewGuid().ToString("N"));
        private readonly WebServerService _webServer;

        public StartTests()
        {
            Directory.CreateDirectory(Pseudopaths.AbsolutizePathCore(Pseudopaths.WebServerDirectory, _root));
            Directory.CreateDirectory(Pseudopaths.AbsolutizePathCore(Path.Combine(Pseudopaths.LanguagesDirectory, "de-DE"), _root));
            // The installed blocks: one block of the LEGO module, with its German strings.
            string blocks = Pseudopaths.AbsolutizePathCore(Pseudopaths.LEGOBlocksDirectory, _root);
            Directory.CreateDirectory(Path.Combine(blocks, "strings", "de-DE"));
            File.WriteAllText(Path.Combine(blocks, "blocks.xml"), "<?xml version=\"1.0\"?><Root><EditorDefinitions><PolyGroups ModuleName=\"LEGO\">" +
                "<PolyGroup Name=\"Math\" BlockFamily=\"DataOperations\"><Parameter Name=\"x\" DataType=\"Int32\" Direction=\"Input\" DefaultValue=\"1\" />" +
                "<Block><Mode>Add</Mode><Reference Type=\"VILib\" Name=\"Add.vix\" /><ParameterReference Name=\"x\" /></Block></PolyGroup></PolyGroups></EditorDefinitions></Root>");
            File.WriteAllText(Path.Combine(blocks, "strings", "de-DE", "blocks.xml"), "<EditorStrings><PolyGroups ModuleName=\"LEGO\">" +
                "<PolyGroup Name=\"Math\" DisplayName=\"Mathe\"><Block Mode=\"Add\" DisplayName=\"Addieren\" /></PolyGroup></PolyGroups></EditorStrings>");
            string socketServerPort = FreePort(), webServerPort = FreePort();
            var sharedSecret = Guid.NewGuid();
            _webServer = new WebServerService(webServerPort, Pseudopaths.AbsolutizePathCore(Pseudopaths.WebServerDirectory, _root));
            var service = new Service(_webServer) { WebServerPort = webServerPort };
            var socketServer = new SocketServer(socketServerPort, sharedSecret);
            socketServer.RegisterServer(service);
            socketServer.CreateSerializers();
            _webServer.RegisterPlugin(service);
            service.Start();
            socketServer.Start();
            new Thread(_webServer.Start) { IsBackground = true }.Start();
            File.WriteAllText(Helpers.GetAndEnsurePathToLauncherCommincationFile("x3config_40566762-4CB3-4726-AC48-40723862C499"),
                "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens SocketServerPort=\"" + socketServerPort + "\" SocketServerSharedSecret=\"" + sharedSecret
                + "\" WebServerPort=\"" + webServerPort + "\" RootDirectoryAbsolutePath=\"" + _root + "\" InstallationLocationIsCaseSensitive=\"True\" CrashReportPath=\"\" />");
        }

        public void Dispose()
        {
            _webServer.Stop();
            Directory.Delete(_root, true);
        }

        private static string FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port.ToString();
        }

        /// <summary>Runs the action on a UI thread whose dispatcher runs, as the app's start runs.</summary>
        private static void OnUiThread(Action action)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                new Application();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        failure = e;
                    }
                    Dispatcher.CurrentDispatcher.InvokeShutdown();
                }));
                Dispatcher.Run();
            });
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the start did not end");
            Assert.Null(failure);
        }

        [Fact]
        public void TheEditorStartsOnItsHostWithTheLauncherAndOpensTheNewProjectsProgram()
        {
            X3Log.Initialize();
            Project project = null;
            IApplicationFeatureSet featureSet = null;
            string language = null;
            string block = null;
            System.Collections.Generic.List<Document> opened = null;
            // The editor's host as Application_Startup builds it, over the assemblies beside the tests. It is made off
            // the UI thread: the VI model makes its WPF front panel only on the host's thread, and WPF doesn't run here.
            var host = App.CreateRootHost();
            OnUiThread(() =>
            {
                var app = (App)FormatterServices.GetUninitializedObject(typeof(App));
                app.StartEditor(host);
                Assert.Same(host, host.CompositionContainer.GetExportedValue<ICompositionHost>());
                Assert.IsType<ConfigTokens>(host.CompositionContainer.GetExportedValue<ConfigTokens>());
                Assert.IsType<Client>(host.CompositionContainer.GetExportedValue<IClient>());
                Assert.IsType<NationalInstruments.Shell.DocumentManager>(host.CompositionContainer.GetExportedValue<IDocumentManager>());
                Assert.IsType<ProjectInitializer>(host.CompositionContainer.GetExportedValue<IX3ProjectInitializer>());
                Assert.NotNull(host.CompositionContainer.GetExportedValue<MultiProjectSupport>());
                // The window's part (Application_Startup): the feature set opens the project's programs.
                host.CompositionContainer.GetExportedValue<IApplicationFeatureSet>().InitializeApplicationWindow(null);
                opened = ((NationalInstruments.Shell.DocumentManager)host.CompositionContainer.GetExportedValue<IDocumentManager>()).OpenDocuments.ToList();
                project = host.CompositionContainer.GetExportedValue<IDocumentManager>().ActiveProject;
                featureSet = host.CompositionContainer.GetExportedValue<IApplicationFeatureSet>();
                language = host.CompositionContainer.GetExportedValue<X3LanguageProvider>().LanguageString;
                block = host.CompositionContainer.GetExportedValue<BlockCollectionModelCore>().Blocks.Single().DisplayName;
            });

            Assert.IsType<X3ApplicationFeatureSet>(featureSet);
            Assert.Equal("de-DE", language);
            Assert.Equal("Addieren", block);
            Assert.Equal("VIVMTarget", project.DefaultTarget.DocumentTypeIdentifier);
            Assert.Equal(new[] { ProjectInitializer.FirstProgramName }, project.GetDescendantsDepthFirst().OfType<SourceFileReference>().Select(program => program.Name.ToString()));
            Assert.Equal(ProjectInitializer.FirstProgramName, Assert.IsType<X3VIDocument>(Assert.Single(opened)).Envoy.Name.ToString());
        }
    }
}
