/*
 * Tests that the application web server routes a request to the content provider named by the
 * request's first path segment. A test provider exported under the name "Pages" echoes the request
 * path as UTF-8 text. It reports the content as found only for "Pages/index.html". The test
 * composes the server together with this provider and waits for the server to initialize. It then
 * fetches one known and one unknown path over HTTP.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.HelpServer;
using NationalInstruments.WebServer;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.WebServer
{
    /// <summary>
    /// The export and the provider name "Pages" are what let the server find this provider for
    /// requests that start with "Pages".
    /// </summary>
    [Export(typeof(IApplicationWebServerContentProvider))]
    [ContentProviderName("Pages")]
    public sealed class PagesContentProvider : IApplicationWebServerContentProvider
    {
        public Task<ContentProviderResponse> GetContentAsync(string request)
        {
            // ContentFound is true only for the exact path "Pages/index.html", but the body is set
            // to the request text in every case.
            var response = new ContentProviderResponse { ContentFound = request == "Pages/index.html", MimeType = "text/html" };
            response.SetContent(Encoding.UTF8.GetBytes(request));
            return Task.FromResult(response);
        }

        /// <summary>
        /// The ranged overload ignores both offsets and returns the whole response.
        /// </summary>
        public Task<ContentProviderResponse> GetContentAsync(string request, long startOffset, long endOffset) => GetContentAsync(request);
    }

    /// <summary>The application web server listens on this machine and hands a request to the provider its first segment names.</summary>
    public class ApplicationWebServerTests
    {
        [Fact]
        public void ARequestIsAnsweredByTheProviderItsFirstSegmentNamesAndAnUnknownOneIsNotFound()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ApplicationWebServer), typeof(PagesContentProvider)));
            var server = host.GetSharedExportedValue<ApplicationWebServer>();
            // Waits up to 100 polls of 50 ms, about five seconds, for the server to finish
            // starting; the loop does not fail if the server has not started by then.
            for (int i = 0; i < 100 && !server.IsInitialized; i++)
            {
                Thread.Sleep(50);
            }

            using (var client = new WebClient())
            {
                // The body returned is the request path that the provider echoed, which shows the
                // server passed the path on with the leading slash removed.
                Assert.Equal("Pages/index.html", client.DownloadString(server.Url + "Pages/index.html"));
                var missing = Assert.Throws<WebException>(() => client.DownloadString(server.Url + "Other/index.html"));
                // A segment that no provider is named for is answered with a 404, which WebClient
                // raises as a WebException.
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
            }
            server.Dispose();
        }
    }
}
