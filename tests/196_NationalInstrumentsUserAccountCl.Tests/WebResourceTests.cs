/*
 * Runs an HttpListener on a free loopback port that serves XML bodies from a path table and
 * records each request's Authorization header. The tests call the web-resource support methods
 * against that endpoint and check the fields they return. The constructor must run first: it picks
 * the port, starts the background serving loop and sets the account client's cached user-agent
 * value by reflection. Paths missing from the table get a 401, which stands in for a refused
 * token. Dispose stops the listener, and that ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace NationalInstruments.UserAccount.ClientAdapter.Tests
{
    /// <summary>
    /// The certification and support status that the verifier reads for the signed-in user from the web services,
    /// played on this machine's loopback in the XML forms the adapter parses.
    /// </summary>
    public sealed class WebResourceTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Maps an absolute request path to the XML body served for it. Each test fills it before
        /// calling the method under test.
        /// </summary>
        private readonly Dictionary<string, string> _answers = new Dictionary<string, string>();
        /// <summary>
        /// Holds the Authorization header of every request, in arrival order. It is locked while
        /// written because the serving loop runs on another thread.
        /// </summary>
        private readonly List<string> _authorizations = new List<string>();

        public WebResourceTests()
        {
            // Binding to port 0 lets the system pick a free port. The socket is stopped at once so
            // the HttpListener can take that port.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            Endpoint = "http://localhost:" + port;
            // HttpListener accepts a prefix only if it ends in a slash.
            _listener.Prefixes.Add(Endpoint + "/");
            _listener.Start();
            // The loop runs on a pool thread so that GetContext can block without holding up the
            // test.
            Task.Run(Serve);

            // Mono has no Active Directory domain lookup, so the user agent that the account client builds once and
            // caches is given here.
            typeof(OAuth2Support).Assembly.GetType("NationalInstruments.UserAccount.HttpSupport")
                .GetField("_userAgentValue", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "Tests");
        }

        private string Endpoint { get; }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext blocks until a request arrives. Once Dispose stops the listener, it
                // throws HttpListenerException, and the loop returns.
                try
                {
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                lock (_authorizations)
                {
                    _authorizations.Add(context.Request.Headers["Authorization"]);
                }
                // Looks up the path alone, so a query string on the request makes no difference.
                if (_answers.TryGetValue(context.Request.Url.AbsolutePath, out string answer))
                {
                    var body = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = "application/xml";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    // An unknown path gets a 401 with an empty body, and the method under test
                    // reports that status as its error code.
                    context.Response.StatusCode = 401;
                }
                // Closing sends the response. Without it the client would keep waiting.
                context.Response.Close();
            }
        }

        [Fact]
        public void OnlyTheCertificationLevelsThatHaveNotExpiredAreShown()
        {
            // Dates one year ahead and one year back keep the expiry check independent of the day
            // the test runs.
            string future = DateTime.UtcNow.AddYears(1).ToString("yyyy-MM-dd"), past = DateTime.UtcNow.AddYears(-1).ToString("yyyy-MM-dd");
            // The method appends the language and resource path to the base address it is given,
            // so base /certs is served from this key. CLD has expired and must be left out.
            _answers["/certs/en/certification_level/me.xml"] =
                "<certifications xmlns=\"http://certs.test/v1\" xmlns:x=\"http://certs.test/x\">" +
                $"<certification><certification_level>CLAD</certification_level><expiration_date>{future}</expiration_date></certification>" +
                $"<certification><certification_level>CLD</certification_level><expiration_date>{past}</expiration_date></certification>" +
                $"<certification><certification_level>CLA</certification_level><expiration_date>{future}</expiration_date></certification>" +
                "</certifications>";

            var info = WebResourceSupport.GetCertificationInfoFromAccessToken(Endpoint + "/certs", "token1", "key", out int? errorCode);

            Assert.Null(errorCode);
            // The unexpired levels are joined with a space in document order: CLAD, then CLA.
            Assert.Equal("CLAD CLA", info[WebResourceFields.CertificationLevel]);
            // The access token goes out as a Bearer authorization header.
            Assert.Contains("Bearer token1", _authorizations);

            // A refused token gives the error code and no level, so the level shown before is kept.
            var refused = WebResourceSupport.GetCertificationInfoFromAccessToken(Endpoint + "/other", "token1", "key", out errorCode);
            // /other is not in the table, so the listener's 401 comes back as the error code.
            Assert.Equal(401, errorCode);
            Assert.False(refused.ContainsKey(WebResourceFields.CertificationLevel));
        }

        [Fact]
        public void TheSupportStatusGivesTheSupportFlagAndTheLinksByTheirRelation()
        {
            // Each Link's rel names the field its href is stored under. The root carries a default
            // namespace here, unlike the next test.
            _answers["/support/en/support_status/me.xml"] =
                "<supportStatus xmlns=\"http://support.test/v1\"><hasSupport>true</hasSupport>" +
                "<Link><rel>support_main</rel><href>https://support.test/main</href></Link>" +
                "<Link><rel>myNI_profile</rel><href>https://support.test/profile</href></Link>" +
                "<Link><rel>unused</rel></Link></supportStatus>";

            var info = WebResourceSupport.GetSupportStatusFromAccessToken(Endpoint + "/support", "token2", "key", out int? errorCode);

            Assert.Null(errorCode);
            Assert.Equal("true", info[WebResourceFields.HasSupport]);
            Assert.Equal("https://support.test/main", info[WebResourceFields.SupportMain]);
            Assert.Equal("https://support.test/profile", info[WebResourceFields.MyNiProfile]);
            // A link without an address is dropped.
            Assert.False(info.ContainsKey("unused"));
        }

        [Fact]
        public void AnEmptySupportFlagIsSkippedAndTheLinksAreStillRead()
        {
            // No namespace and an empty hasSupport element, so the flag is absent from the result
            // rather than stored empty.
            _answers["/empty/en/support_status/me.xml"] =
                "<supportStatus><hasSupport/><Link><rel>support_main</rel><href>https://support.test/main</href></Link></supportStatus>";

            var info = WebResourceSupport.GetSupportStatusFromAccessToken(Endpoint + "/empty", "token3", "key", out int? errorCode);

            Assert.Null(errorCode);
            Assert.False(info.ContainsKey(WebResourceFields.HasSupport));
            Assert.Equal("https://support.test/main", info[WebResourceFields.SupportMain]);
        }
    }
}
