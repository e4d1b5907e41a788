/*
 * Runs an HttpListener on a loopback port, answers each request from a table of route handlers and
 * records every request for later assertions. The constructor picks the port, registers the
 * directory and sign-in routes and starts the Serve loop on the thread pool. Tests may then add or
 * replace routes. Each successful sign-in issues a numbered token that AddSignedIn routes accept
 * and adds a delete route for it, so a sign-out revokes that token. Dispose stops the listener,
 * which ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Web.RalmeMex;

namespace NationalInstruments.Web.Tests
{
    /// <summary>
    /// Plays the web services on this machine, on a free loopback port: the service directory, the sign-in service
    /// (user "ann", password "pw"; remember-me token "remember-1"; "old" is an expired one) and whatever routes a test
    /// adds, keyed "VERB /path" with the verb a method override names. Replies are the XML documents the client parses;
    /// errors are status documents.
    /// </summary>
    internal sealed class ServicesServer : IDisposable
    {
        public const string StatusType = "application/vnd.vendor.example.wlv.status+xml";

        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Incremented before use, so the first sign-in on a server gets token-1 and the next gets
        /// token-2.
        /// </summary>
        private int _nextToken;

        public ServicesServer()
        {
            // Binding a TcpListener to port 0 lets the system choose a free port. The number is
            // read back and the socket released so HttpListener can take that port.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            Url = "http://localhost:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Every service base is an absolute URL on this server except relative, whose base has
            // no scheme. Off is listed with enabled false. The directory tests rely on those two.
            Routes["GET /services.xml"] = r => Reply.Xml("<services description='test'>" +
                "<service name='login' version='1' enabled='true' base='" + Url + "auth/' />" +
                "<service name='features' version='1' enabled='true' base='" + Url + "features' />" +
                "<service name='feedback' version='1' enabled='true' base='" + Url + "feedback' />" +
                "<service name='links' version='1' enabled='true' base='" + Url + "links/' />" +
                "<service name='projects' version='1' enabled='true' base='" + Url + "storage/' />" +
                "<service name='relative' version='1' enabled='true' base='nowhere/' />" +
                "<service name='off' version='1' enabled='false' base='" + Url + "off/' /></services>");
            // The x-ni-auth header must equal Basic of the test user and password. The rememberme
            // variant also returns remember-1 in its reply.
            Routes["POST /auth/login"] = r => SignIn(r.Header("x-ni-auth") == Basic("ann", "pw"), null);
            Routes["POST /auth/rememberme"] = r => SignIn(r.Header("x-ni-auth") == Basic("ann", "pw"), "remember-1");
            // Signing in with the remember-1 token needs no password header. The old token always
            // gets 401 with subcode 2.
            Routes["POST /auth/rememberme/remember-1/login"] = r => SignIn(true, null);
            Routes["POST /auth/rememberme/old/login"] = r => Reply.Status(401, 2);
            Routes["DELETE /auth/rememberme/remember-1"] = r => Reply.Status(200, 0);
            // Serve is started without awaiting and runs for as long as the listener listens.
            Task.Run(Serve);
        }

        public string Url { get; }

        /// <summary>The auth tokens the server accepts now.</summary>
        public HashSet<string> ValidTokens { get; } = new HashSet<string>();

        /// <summary>
        /// Keys are the request's effective method and path joined by one space. Handlers are
        /// called from the Serve loop.
        /// </summary>
        public Dictionary<string, Func<Request, Reply>> Routes { get; } = new Dictionary<string, Func<Request, Reply>>();

        /// <summary>
        /// Serve adds to this list under a lock on the list itself, and RequestsTo takes the same
        /// lock.
        /// </summary>
        public List<Request> Requests { get; } = new List<Request>();

        public ServiceState NewState(Credentials credentials = null, IProvideCredentials provider = null)
        {
            // Each state starts from the directory URL. The client id test-client is what the
            // sign-in test expects in x-ni-client-id.
            return new ServiceState(new Uri(Url + "services.xml"), "test-client", credentials, provider);
        }

        public Request[] RequestsTo(string route)
        {
            lock (Requests)
            {
                return Requests.Where(r => r.Route == route).ToArray();
            }
        }

        /// <summary>A route that answers only requests that carry a valid auth token.</summary>
        public void AddSignedIn(string route, Func<Request, Reply> reply)
        {
            // A missing token header becomes an empty string before the lookup, so it is refused
            // with 401 and subcode 0 like an unknown token.
            Routes[route] = r => ValidTokens.Contains(r.Header("x-ni-authtoken") ?? "") ? reply(r) : Reply.Status(401, 0);
        }

        public static string Basic(string user, string password)
        {
            // Base64 of user:password in UTF-8 without the Basic scheme word, which is the form
            // the x-ni-auth header is compared against.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        /// <summary>
        /// A refused sign-in gets 401 with subcode 0. An accepted one issues the next token and
        /// registers a delete route for it, which removes the token from ValidTokens when called.
        /// </summary>
        private Reply SignIn(bool accepted, string rememberMeToken)
        {
            if (!accepted)
            {
                return Reply.Status(401, 0);
            }
            var token = "token-" + ++_nextToken;
            ValidTokens.Add(token);
            Routes["DELETE /auth/login/" + token] = r => { ValidTokens.Remove(token); return Reply.Status(200, 0); };
            // The RememberMeToken element is included only when a token is given.
            return Reply.Xml("<AuthStatus><AuthToken>" + token + "</AuthToken><Secret>s</Secret>" +
                (rememberMeToken == null ? "" : "<RememberMeToken>" + rememberMeToken + "</RememberMeToken>") +
                "<UserDetails><Username>ann</Username></UserDetails></AuthStatus>");
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Once the listener stops, the pending GetContextAsync throws and the loop
                    // returns. That is how Dispose ends serving.
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return;
                }

                var request = new Request
                {
                    WireMethod = context.Request.HttpMethod,
                    Path = context.Request.Url.AbsolutePath,
                    Headers = context.Request.Headers,
                };
                // The whole body is copied out before the request is recorded, so Text can be
                // decoded after the response is closed.
                using (var body = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(body);
                    request.Body = body.ToArray();
                }
                lock (Requests)
                {
                    Requests.Add(request);
                }

                Func<Request, Reply> route;
                // A route that is not registered gets a status document with 404 and subcode 0.
                var reply = Routes.TryGetValue(request.Route, out route) ? route(request) : Reply.Status(404, 0);
                var bytes = Encoding.UTF8.GetBytes(reply.Body);
                context.Response.StatusCode = reply.Code;
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        internal sealed class Request
        {
            public string WireMethod;
            public string Path;
            public System.Collections.Specialized.NameValueCollection Headers;
            public byte[] Body;

            public string Method
            {
                // An override header takes precedence over the HTTP verb, so a POST carrying a
                // DELETE override is routed and recorded as DELETE.
                get { return Header("X-HTTP-Method-Override") ?? WireMethod; }
            }

            public string Route
            {
                get { return Method + " " + Path; }
            }

            public string Text
            {
                get { return Encoding.UTF8.GetString(Body); }
            }

            /// <summary>
            /// Gives null for an absent header, which Method and the signed-in check rely on.
            /// </summary>
            public string Header(string name)
            {
                return Headers[name];
            }
        }

        internal sealed class Reply
        {
            /// <summary>
            /// The defaults make a 200 XML reply with an empty body; Xml only fills in the body.
            /// </summary>
            public int Code = 200;
            public string ContentType = "application/xml";
            public string Body = "";

            public static Reply Xml(string xml)
            {
                return new Reply { Body = xml };
            }

            /// <summary>
            /// Builds the error document the client parses: code, subcode, a summary of s followed
            /// by the code, a detail, and an optional resource id. For example, Status(401, 2)
            /// carries Code 401 and SubCode 2.
            /// </summary>
            public static Reply Status(int code, int subCode, string resourceId = null)
            {
                return new Reply
                {
                    Code = code,
                    ContentType = StatusType + "; charset=utf-8",
                    Body = "<Status><Code>" + code + "</Code><SubCode>" + subCode + "</SubCode><Summary>s" + code + "</Summary><Detail>d</Detail>" +
                        (resourceId == null ? "" : "<Resources><Resource><Id>" + resourceId + "</Id></Resource></Resources>") + "</Status>",
                };
            }
        }
    }
}
