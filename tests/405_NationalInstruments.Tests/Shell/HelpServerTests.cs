/*
 * Tests the help web server with one content provider, named "help", that serves files from a
 * fresh temporary folder. Requests are routed by their first path segment, and the name matches
 * whatever its case. A provider that throws ends that request with a server error, and the server
 * keeps serving afterward. The first tests call SplitIntoFilePathSegments and GetContent directly.
 * The last one starts the server on a free loopback port and sends real HTTP requests through
 * HttpClient.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using NationalInstruments.HelpServer;
using NationalInstruments.Restricted.HelpServer;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// The help web server: a request goes to the content provider its first path segment names, over the loopback
    /// address. (The browser support provider needs the embedded browser, which does not load under Mono.)
    /// </summary>
    public class HelpServerTests
    {
        /// <summary>Serves the files of a folder: the segments after the provider's name are the file's path.</summary>
        private sealed class FolderProvider : IHelpServerContentProvider
        {
            private readonly string _folder;

            public FolderProvider(string folder)
            {
                _folder = folder;
            }

            public HelpServerContentProviderResponse GetContent(string url)
            {
                // Segment 0 is the provider's name. A request of exactly "help/fail" throws, so
                // the server's error path can be checked.
                var segments = HelpWebServer.SplitIntoFilePathSegments(url);
                if (segments.Length == 2 && segments[1] == "fail")
                {
                    throw new InvalidOperationException("broken provider");
                }
                // Joins the segments after the name with the platform separator, so
                // "/help/pages/index.html" maps to pages and then index.html under the folder.
                var path = Path.Combine(_folder, string.Join(Path.DirectorySeparatorChar.ToString(), segments, 1, segments.Length - 1));
                return HelpWebServer.ReadContentFromFile(path);
            }

            public HelpServerContentProviderResponse GetContent(string url, long startOffset, long endOffset)
            {
                throw new NotSupportedException();
            }
        }

        private sealed class ProviderMetadata : IHelpServerContentProviderMetadata
        {
            public string ContentProviderName { get; set; }
        }

        private static HelpWebServer CreateServer(string folder)
        {
            // The provider is created lazily, and its metadata name is what a request's first
            // segment is matched against.
            return new HelpWebServer
            {
                ContentProviders = new[]
                {
                    new Lazy<IHelpServerContentProvider, IHelpServerContentProviderMetadata>(() => new FolderProvider(folder), new ProviderMetadata { ContentProviderName = "help" }),
                },
            };
        }

        private static string CreateHelpFolder()
        {
            // A new GUID in the folder name keeps each run's files apart.
            var folder = Path.Combine(Path.GetTempPath(), "h405help" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "pages"));
            File.WriteAllText(Path.Combine(folder, "pages", "index.html"), "<p>help</p>");
            return folder;
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read and then released for the
            // server to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void UrlsAreSplitIntoPathSegmentsWithoutQueryOrFragment()
        {
            // The query and fragment are dropped, and the scheme and host are not segments.
            Assert.Equal(new[] { "browsersupport", "engine", "v1.js" }, HelpWebServer.SplitIntoFilePathSegments("http://localhost:8080/browsersupport/engine/v1.js?x=1#top"));
            // Percent escapes are decoded, so %20 becomes a space.
            Assert.Equal(new[] { "screenshot", "my image.png" }, HelpWebServer.SplitIntoFilePathSegments("/screenshot/my%20image.png"));
            Assert.Empty(HelpWebServer.SplitIntoFilePathSegments(string.Empty));
        }

        [Fact]
        public void RequestsGoToTheProviderTheirFirstSegmentNames()
        {
            var server = CreateServer(CreateHelpFolder());

            // The provider name is given in upper case and still reaches the "help" provider.
            var page = server.GetContent("/HELP/pages/index.html");
            Assert.True(page.ContentFound);
            // The MIME type follows the file name's extension, as MimeAssistant gives it.
            Assert.Equal(MimeAssistant.GetMimeType("index.html"), page.MimeType);
            // ContentSize is the file's byte length. The text is ASCII, so its character count
            // equals its byte count.
            Assert.Equal("<p>help</p>".Length, page.ContentSize);

            // A missing file and an unknown provider name both report no content.
            Assert.False(server.GetContent("/help/pages/missing.html").ContentFound);
            Assert.False(server.GetContent("/other/pages/index.html").ContentFound);
        }

        [Fact]
        public async Task LoopbackRequestsAreAnsweredByTheNamedProvider()
        {
            using (var server = CreateServer(CreateHelpFolder()))
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) })
            {
                // BaseAddress, used below to form the request URIs, belongs to the started server.
                server.Start(FreePort());

                var found = await client.GetAsync(new Uri(server.BaseAddress, "help/pages/index.html"));
                Assert.Equal(HttpStatusCode.OK, found.StatusCode);
                // Responses carry Cache-Control set to no-cache.
                Assert.Equal("no-cache", found.Headers.CacheControl.ToString());
                Assert.Equal("<p>help</p>", await found.Content.ReadAsStringAsync());

                // An unknown first segment gives 404, and the provider throwing on "help/fail"
                // gives 500.
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(new Uri(server.BaseAddress, "nobody/pages/index.html"))).StatusCode);
                Assert.Equal(HttpStatusCode.InternalServerError, (await client.GetAsync(new Uri(server.BaseAddress, "help/fail"))).StatusCode);
                // The server still serves after a provider failed.
                Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(new Uri(server.BaseAddress, "help/pages/index.html"))).StatusCode);
            }
        }
    }
}
