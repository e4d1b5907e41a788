/*
 * Tests that drive the launcher's service both directly through its request handler and through
 * the web server it is plugged into. Each test instance makes a free loopback port and its own web
 * folder under a data home shared by the test run. It then builds the web server and the service
 * on that port, registers the service as a plugin and starts it. Requests go straight to
 * ProcessRequest, while Get starts the server on a thread only when a test fetches a page, and
 * Dispose stops the server only in that case. The checks cover response types, the events raised
 * with the request's data, the generated font assembly and the pages served.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Threading;
using Mono.Cecil;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.WebServer;
using Xunit;

namespace NationalInstruments.X3.LauncherService.Tests
{
    /// <summary>
    /// The launcher service as the launcher (272) sets it up: made on the web server, registered as its
    /// plugin and started; the app's requests run through ServiceBase.ProcessRequest, as the socket server
    /// hands them on.
    /// </summary>
    public class LauncherServiceTests : IDisposable
    {
        /// <summary>
        /// Lazy so the folder, the environment variable and the log are set up once for the run,
        /// before the first instance needs them; every instance then puts its own subfolder here.
        /// </summary>
        private static readonly Lazy<string> DataHome = new Lazy<string>(() =>
        {
            // The launcher starts its log before any request; Mono reads XDG_DATA_HOME for the app data folder.
            var dir = Path.Combine(Path.GetTempPath(), "x3launcherservice-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            X3Log.Initialize();
            return dir;
        });

        private readonly string _port;
        private readonly string _webDirectory;
        private readonly WebServerService _webServer;
        private readonly Service _service;
        /// <summary>
        /// Stays null until Get starts the server; Dispose reads it to decide whether there is a
        /// server to stop.
        /// </summary>
        private Thread _webServerThread;

        public LauncherServiceTests()
        {
            _webDirectory = Path.Combine(DataHome.Value, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_webDirectory);
            // Port 0 lets the system choose a free loopback port, which is read back as text and
            // released so the web server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString(CultureInfo.InvariantCulture);
            probe.Stop();

            _webServer = new WebServerService(_port, _webDirectory);
            _service = new Service(_webServer) { WebServerPort = _port };
            // Registered before Start so that requests fetched through the web server also reach
            // this service, as the blocks and mapping tests need.
            _webServer.RegisterPlugin(_service);
            _service.Start();
        }

        public void Dispose()
        {
            _service.Dispose();
            // The server is stopped only when Get started it; tests that never fetch a page never
            // start it.
            if (_webServerThread != null)
            {
                _webServer.Stop();
            }
        }

        private ClientResponse Request(ClientRequest request)
        {
            // Skips the socket layer and calls the handler directly, so no launcher window or
            // listener has to exist.
            return _service.ProcessRequest(request);
        }

        /// <summary>
        /// Starts the web server as the launcher does, on a thread of its own, and fetches a path from it.
        /// </summary>
        private Tuple<HttpStatusCode, string> Get(string path)
        {
            // Started once per instance as a background thread, so a server that never returns
            // does not keep the test process alive.
            if (_webServerThread == null)
            {
                _webServerThread = new Thread(_webServer.Start) { IsBackground = true };
                _webServerThread.Start();
            }
            // Connection failures on attempts 0 to 49 are absorbed with a 100 ms sleep, about five
            // seconds in all; a failure on attempt 50 matches neither filter and propagates.
            for (int attempt = 0; ; attempt++)
            {
                var request = (HttpWebRequest)WebRequest.Create("http://localhost:" + _port + path);
                // No proxy, so the localhost request goes straight to the local server.
                request.Proxy = null;
                try
                {
                    using (var response = (HttpWebResponse)request.GetResponse())
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        return Tuple.Create(response.StatusCode, reader.ReadToEnd());
                    }
                }
                catch (WebException e) when (e.Response != null)
                {
                    // An error status such as 404 comes back as a WebException carrying a
                    // response; it is returned at once with a null body, not retried.
                    return Tuple.Create(((HttpWebResponse)e.Response).StatusCode, (string)null);
                }
                catch (WebException) when (attempt < 50)
                {
                    // The listener is not up yet.
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// One request of each kind for the theory; the PDF request names a file that does not
        /// exist.
        /// </summary>
        public static IEnumerable<object[]> RequestsAnsweredWithNoListener()
        {
            yield return new object[] { new X3StartPromptForStorageNameRequest() };
            yield return new object[] { new ChangeResolutionRequest { Width = 800, Height = 600 } };
            yield return new object[] { new AppFullyLoadedRequest() };
            yield return new object[] { new ReceiveServerMessagesOnConnectionRequest() };
            yield return new object[] { new AppShutdownRequest() };
            yield return new object[] { new DeliverInitialSilverlightSuppliedInfoRequest() };
            yield return new object[] { new BatchUpdateMenuItemRequest() };
            yield return new object[] { new DeliverWebServerLocalizedMappingsRequest { WebServerLocalizedMappings = new List<WebServerLocalizedMapping>() } };
            yield return new object[] { new ShareProjectRequest() };
            yield return new object[] { new UpdateAllBlocksXmlRequest() };
            yield return new object[] { new OpenPdfRequest { Path = "missing.pdf" } };
            yield return new object[] { new SpecifyFontFileAndPushIntoDllRequest() };
        }

        [Theory]
        [MemberData(nameof(RequestsAnsweredWithNoListener))]
        public void EachRequestIsAnsweredWithTheResponseListedBesideIt(ClientRequest request)
        {
            // The socket server serializes the answer with the service's response types, which stand at
            // the same place as their requests; the launcher's window need not listen yet.
            var index = Array.IndexOf(_service.HandledRequestTypes, request.GetType());
            // HandledRequestTypes and ReturnedResponseTypes are parallel arrays: the answer must
            // have the response type at the same index as the request's type.
            Assert.True(index >= 0);
            Assert.IsType(_service.ReturnedResponseTypes[index], Request(request));
        }

        [Fact]
        public void MenuBatchUpdateIsHandedToTheLauncherMenu()
        {
            var updates = new List<UpdateMenuItem> { new UpdateMenuItem { Tag = "Save", IsEnabled = false } };
            BatchUpdateMenuItemEventArgs seen = null;
            // The captured event args must hold the very list sent, shown by Assert.Same.
            _service.OnBatchUpdateMenuItemCallback += (sender, e) => seen = e;

            Assert.IsType<BatchUpdateMenuItemResponse>(Request(new BatchUpdateMenuItemRequest { Updates = updates }));
            Assert.Same(updates, seen.BatchUpdateMenuItemRequest.Updates);
        }

        [Fact]
        public void InitialMenusAndTitleAreHandedToTheLauncherWindow()
        {
            var request = new DeliverInitialSilverlightSuppliedInfoRequest { WindowTitle = "EV3", Menus = new List<X3MenuItem> { new X3MenuItem("File", "File") } };
            DeliverInitialSilverlightSuppliedInfoEventArgs seen = null;
            _service.OnDeliverInitialSilverlightSuppliedInfoCallback += (sender, e) => seen = e;

            Request(request);
            // The event carries the same request object the app sent.
            Assert.Same(request, seen.DeliverInitialSilverlightSuppliedInfoRequest);
        }

        [Fact]
        public void ResolutionChangeIsHandedOnWithItsSize()
        {
            ChangeResolutionEventArgs seen = null;
            _service.ChangeResolutionEvent += (sender, e) => seen = e;

            Request(new ChangeResolutionRequest { Width = 1024, Height = 768 });
            Assert.Equal(1024, seen.Width);
            Assert.Equal(768, seen.Height);
        }

        [Fact]
        public void AppFullyLoadedIsRaisedByTheService()
        {
            object sender = null;
            _service.AppFullyLoadedEvent += (s, e) => sender = s;

            Assert.IsType<AppFullyLoadedResponse>(Request(new AppFullyLoadedRequest()));
            // The event's sender is the service itself.
            Assert.Same(_service, sender);
        }

        [Fact]
        public void StorageNamePromptCarriesTheAppsRequest()
        {
            var request = new X3StartPromptForStorageNameRequest();
            PromptForStorageNameEventArgs seen = null;
            _service.PromptForStorageNameEvent += (sender, e) => seen = e;

            Request(request);
            Assert.Same(request, seen.X3StartPromptForStorageNameRequest);
        }

        [Fact]
        public void FontFileIsPushedIntoAFontAssemblyTheAppCanLoad()
        {
            // Written into the shared data home; the bytes are not a real font, only content to
            // carry into the assembly.
            var fontFile = Path.Combine(DataHome.Value, "myfont.ttf");
            var fontBytes = Encoding.ASCII.GetBytes("not really a font, but bytes to carry");
            File.WriteAllBytes(fontFile, fontBytes);

            // The input is "path#family"; the answer gives the path of a generated assembly and a
            // fallback string naming the embedded foundfont.ttf with the family after '#'.
            var response = (SpecifyFontFileAndPushIntoDllResponse)Request(
                new SpecifyFontFileAndPushIntoDllRequest { FontFilePathAndFamilyName = fontFile + "#My Family" });

            Assert.Equal("/NationalInstruments.X3.Fonts;component/foundfont.ttf#My Family", response.FallbackString);
            // Cecil reads the generated assembly: its name, one embedded .g.resources resource,
            // and one entry foundfont.ttf whose stream equals the bytes written.
            using (var assembly = AssemblyDefinition.ReadAssembly(response.DllPath))
            {
                Assert.Equal("NationalInstruments.X3.Fonts", assembly.Name.Name);
                var resource = (EmbeddedResource)assembly.MainModule.Resources.Single();
                Assert.Equal("NationalInstruments.X3.Fonts.g.resources", resource.Name);
                using (var reader = new ResourceReader(resource.GetResourceStream()))
                {
                    var entry = reader.Cast<DictionaryEntry>().Single();
                    Assert.Equal("foundfont.ttf", entry.Key);
                    var copy = new MemoryStream();
                    ((Stream)entry.Value).CopyTo(copy);
                    Assert.Equal(fontBytes, copy.ToArray());
                }
            }
        }

        [Theory]
        [InlineData("no family name")]
        [InlineData("#")]
        [InlineData("missing.ttf#Family")]
        public void FontRequestWithoutAFileAndFamilyPushesNothing(string pathAndFamily)
        {
            // Three failing inputs: no '#', an existing-folder path with '#' but an empty family
            // and no file, and a missing file with a family. Each gives a null DllPath and a null
            // FallbackString.
            var path = pathAndFamily == "#" ? Path.Combine(DataHome.Value, "x.ttf") + "#" : pathAndFamily;
            var response = (SpecifyFontFileAndPushIntoDllResponse)Request(
                new SpecifyFontFileAndPushIntoDllRequest { FontFilePathAndFamilyName = path });
            Assert.Null(response.DllPath);
            Assert.Null(response.FallbackString);
        }

        [Fact]
        public void BlocksXmlTheAppUpdatedIsServedToTheWebPages()
        {
            // Before any update the pages get an empty block list.
            var empty = Get("/blocks.x3wsc");
            // This first Get also starts the web server thread.
            Assert.Equal(HttpStatusCode.OK, empty.Item1);
            Assert.Contains("<Blocks />", empty.Item2);

            Request(new UpdateAllBlocksXmlRequest { AllBlocksXml = "<Blocks><Block Name=\"Move\" /></Blocks>" });
            // After the update the page returns exactly the XML the app sent.
            Assert.Equal("<Blocks><Block Name=\"Move\" /></Blocks>", Get("/blocks.x3wsc").Item2);
        }

        [Fact]
        public void LocalizedMappingServesTheLocalFolderUnderItsWebRoot()
        {
            // The local root sits inside the web directory, yet /help/page.html is 404 until the
            // mapping from "help" to it arrives.
            var localRoot = Path.Combine(_webDirectory, "de");
            Directory.CreateDirectory(localRoot);
            File.WriteAllText(Path.Combine(localRoot, "page.html"), "Hallo");
            File.WriteAllText(Path.Combine(_webDirectory, "index.html"), "root");

            Assert.Equal(HttpStatusCode.NotFound, Get("/help/page.html").Item1);
            Request(new DeliverWebServerLocalizedMappingsRequest
            {
                WebServerLocalizedMappings = new List<WebServerLocalizedMapping> { new WebServerLocalizedMapping { WebServerRoot = "help", LocalRoot = localRoot } }
            });
            Assert.Equal("Hallo", Get("/help/page.html").Item2);
            // The mapping adds a root: the plain web directory still serves index.html.
            Assert.Equal("root", Get("/index.html").Item2);
        }
    }
}
