/*
 * Runs an HttpListener on a free loopback port that answers the locator, token and user-info paths
 * with fixed XML and JSON and records each request it receives. The constructor starts the
 * listener, launches the Serve loop on the thread pool and rewrites the client's statics so that
 * the next endpoint lookup goes to this server. Dispose resets those statics and stops the
 * listener, which ends the loop. Serve parses each request into a Request, appends it under a lock
 * and lets Answer pick the status and the body by path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xunit;

// The endpoints and the user agent are cached in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.UserAccount.Tests
{
    /// <summary>
    /// Plays the locator and the OAuth 2.0 service on this machine, on a free port, in the forms the client parses:
    /// the locator's Service elements, JSON token and user-info answers, HTTP errors with an "error" member.
    /// The client is pointed at it through OAuth2Endpoints.RoutingServiceUrl.
    /// </summary>
    internal sealed class SignInServer : IDisposable
    {
        /// <summary>
        /// Only these values make the token and user-info paths succeed; any other value is
        /// refused.
        /// </summary>
        public const string GoodCode = "good-code";
        public const string GoodRefreshToken = "rt1";
        public const string GoodAccessToken = "good-token";

        private readonly HttpListener _listener = new HttpListener();

        public SignInServer()
        {
            // Binding port 0 lets the OS choose a free port, which is released again so that
            // HttpListener can take it.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            Url = "http://localhost:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Serve runs in the background for the server's lifetime and is not awaited.
            Task.Run(Serve);

            // Mono has no Active Directory domain lookup (NotImplementedException), so the user agent that the
            // client builds once and caches is given here.
            typeof(HttpSupport).GetField("_userAgentValue", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "Tests");
            // Clearing BaseUrl makes the client resolve the OAuth base from this locator instead
            // of reusing a value cached by an earlier test.
            OAuth2Endpoints.RoutingServiceUrl = Url + "locator/";
            OAuth2Endpoints.BaseUrl = null;
        }

        public string Url { get; }

        /// <summary>
        /// This is the base that the locator hands out for the first oauth2_svc service.
        /// </summary>
        public string OAuthBase => Url + "oauth2";

        /// <summary>
        /// The Serve loop appends to this list under a lock on the list itself.
        /// </summary>
        public List<Request> Requests { get; } = new List<Request>();

        public void Dispose()
        {
            // Resetting the statics keeps the next test from reaching this stopped server.
            OAuth2Endpoints.RoutingServiceUrl = null;
            OAuth2Endpoints.BaseUrl = null;
            // Stopping the listener makes the pending GetContextAsync throw, which Serve takes as
            // the end of its loop.
            _listener.Stop();
        }

        /// <summary>
        /// Path is the URL's absolute path without the query, Headers is the request's own header
        /// collection, and Form holds the body's URL-decoded name and value pairs.
        /// </summary>
        internal sealed class Request
        {
            public string Path;
            public System.Collections.Specialized.NameValueCollection Headers;
            public string Body;
            public Dictionary<string, string> Form = new Dictionary<string, string>();
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return;
                }

                var request = new Request { Path = context.Request.Url.AbsolutePath, Headers = context.Request.Headers };
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    request.Body = reader.ReadToEnd();
                }
                // The body is parsed as a form whatever its content type: pieces without exactly
                // one '=' are skipped and a repeated name keeps its last value, so "a=1&b&a=2"
                // gives only a=2.
                foreach (var pair in request.Body.Split('&'))
                {
                    var parts = pair.Split('=');
                    if (parts.Length == 2)
                    {
                        request.Form[WebUtility.UrlDecode(parts[0])] = WebUtility.UrlDecode(parts[1]);
                    }
                }
                lock (Requests)
                {
                    Requests.Add(request);
                }

                int status;
                // The status is set before anything is written, because the first write to the
                // output stream sends the headers; Close then ends the response.
                var body = Answer(request, context.Response, out status);
                context.Response.StatusCode = status;
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Chooses the status and the body by exact path, defaulting to 200; an unknown path, such
        /// as the locator under another folder, gets 404 with an empty body.
        /// </summary>
        private string Answer(Request request, HttpListenerResponse response, out int status)
        {
            status = 200;
            switch (request.Path)
            {
                // The locator file is named after the client key; two of its three services share
                // the id oauth2_svc, so the base the client uses shows which of them it picked.
                case "/locator/" + OAuth2Endpoints.RoutingServiceClientKey + ".xml":
                    return "<?xml version=\"1.0\"?><Services><!-- locations -->" +
                           "<Service serviceId=\"oauth2_svc_old\" base=\"" + Url + "old\"/>" +
                           "<Service serviceId=\"oauth2_svc\" base=\"" + OAuthBase + "\"/>" +
                           "<Service serviceId=\"oauth2_svc\" base=\"" + Url + "second\"/></Services>";
                case "/oauth2/token":
                    var form = request.Form;
                    // The client check comes first, so a revoked client fails with 401 whatever
                    // the grant.
                    if (form["client_id"] == "revoked")
                    {
                        status = 401;
                        return "{\"error\":\"invalid_client\"}";
                    }
                    if ((form["grant_type"] == "authorization_code" && form["code"] == GoodCode) ||
                        (form["grant_type"] == "refresh_token" && form["refresh_token"] == GoodRefreshToken))
                    {
                        // The access token text echoes the requested scope, or "code" when no
                        // scope was sent; the refresh token in this answer is always
                        // GoodRefreshToken.
                        return "{\"token_type\":\"bearer\",\"access_token\":\"token for " + (form.ContainsKey("scope") ? form["scope"] : "code") +
                               "\",\"refresh_token\":\"" + GoodRefreshToken + "\"}";
                    }
                    status = 400;
                    return "{\"error\":\"invalid_grant\"}";
                case "/oauth2/userinfo":
                    // Only the exact header "Bearer good-token" succeeds.
                    if (request.Headers["Authorization"] == "Bearer " + GoodAccessToken)
                    {
                        return "{\"sub\":\"u1\",\"email\":\"ann@example.com\",\"given_name\":\"Ann\",\"family_name\":\"Lee\",\"locale\":\"en\"}";
                    }
                    status = 401;
                    // A refused token also gets a WWW-Authenticate header naming the error,
                    // besides the JSON body.
                    response.AddHeader("WWW-Authenticate", "Bearer error=\"invalid_token\"");
                    return "{\"error\":\"invalid_token\"}";
                default:
                    status = 404;
                    return string.Empty;
            }
        }
    }
}
