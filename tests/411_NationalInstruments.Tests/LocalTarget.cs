/*
 * Stands in for a target's admin services by running an HttpListener on a free loopback port,
 * found by briefly binding a TcpListener to port 0. A background thread runs Serve, which takes
 * each request, records its method, path, query and body, and looks up the reply that On
 * registered under the key "METHOD /path". Tests build a client with Client(), chain On calls to
 * set replies (a later call for the same route replaces the earlier one), then inspect Requests.
 * _routes and _requests are shared between the test thread and the serving thread, so each is
 * locked on itself. Dispose closes the listener, which ends the serving thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NationalInstruments.WebServerConfiguration.Tests
{
    /// <summary>
    /// A target's web server administration services on the loopback interface: each route answers
    /// with the reply the test set for it (unknown routes answer 404), and every request is recorded.
    /// </summary>
    internal sealed class LocalTarget : IDisposable
    {
        /// <summary>
        /// Path is the URL's absolute path with its leading slash; Query has its leading '?'
        /// removed, so an empty query is "".
        /// </summary>
        internal sealed class Request
        {
            public string Method;
            public string Path;
            public string Query;
            public string Body;
        }

        /// <summary>
        /// A null ReasonPhrase means no Reason-Phrase header is sent.
        /// </summary>
        private sealed class Reply
        {
            public int Status;
            public string Body;
            public string ReasonPhrase;
        }

        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Keyed by method, a space and the path with its leading slash, e.g. "GET /a/b".
        /// </summary>
        private readonly Dictionary<string, Reply> _routes = new Dictionary<string, Reply>();
        private readonly List<Request> _requests = new List<Request>();

        public LocalTarget()
        {
            // Port 0 lets the OS choose a free port, which is read and then released so the
            // HttpListener can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add(string.Format("http://localhost:{0}/", Port));
            _listener.Start();
            // A background thread does not keep the test process alive if a target is left
            // undisposed.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        public HttpClient Client()
        {
            // Each call returns a new client, so relative request URIs like
            // "LVWSSysAdmin/WebServers" resolve against this target.
            return new HttpClient { BaseAddress = new Uri(string.Format("http://localhost:{0}/", Port)) };
        }

        public LocalTarget On(string method, string path, string body, int status = 200, string reasonPhrase = null)
        {
            lock (_routes)
            {
                // The path is given without its leading slash and one is added here, so On("GET",
                // "a/b", ...) matches the recorded Path "/a/b".
                _routes[method + " /" + path] = new Reply { Status = status, Body = body, ReasonPhrase = reasonPhrase };
            }
            // Returning this lets tests chain route setups.
            return this;
        }

        public IList<Request> Requests
        {
            // Returns a snapshot copy, so a caller can enumerate it while the serving thread keeps
            // adding requests.
            get { lock (_requests) { return _requests.ToArray(); } }
        }

        /// <summary>
        /// A WebServerConfig document as the target serves it.
        /// </summary>
        public static string Config(string serverName, int port, bool httpEnabled, string virtualHosts = "")
        {
            // Values are concatenated without XML escaping, so names must not contain quotes or
            // angle brackets; virtualHosts is raw XML placed after GlobalDirectives, usually built
            // with Host.
            return "<WebServerConfig ServerName=\"" + serverName + "\"><GlobalDirectives><Ports><Listen Enabled=\""
                + (httpEnabled ? "true" : "false") + "\">" + port + "</Listen></Ports></GlobalDirectives>" + virtualHosts + "</WebServerConfig>";
        }

        public static string Host(string name, string ip, int port, bool ssl, string certificatePath = null)
        {
            // The key path is derived by swapping the extension, e.g. "/c/target.crt" gives
            // "/c/target.key"; with a null path the SSL element has no certificate children.
            return "<VirtualHost HostIP=\"" + ip + "\" HostPort=\"" + port + "\" HostName=\"" + name + "\"><SSL Enabled=\""
                + (ssl ? "true" : "false") + "\">"
                + (certificatePath == null ? "" : "<Certificate Path=\"" + certificatePath + "\" /><CertificateKey Path=\"" + Path.ChangeExtension(certificatePath, ".key") + "\" />")
                + "</SSL></VirtualHost>";
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives and throws once the listener is
                    // closed, which ends this thread.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    var request = new Request
                    {
                        Method = context.Request.HttpMethod,
                        Path = context.Request.Url.AbsolutePath,
                        Query = context.Request.Url.Query.TrimStart('?'),
                    };
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        request.Body = reader.ReadToEnd();
                    }
                    // The request is recorded before the route lookup, so requests answered with
                    // 404 also appear in Requests.
                    lock (_requests)
                    {
                        _requests.Add(request);
                    }
                    Reply reply;
                    lock (_routes)
                    {
                        _routes.TryGetValue(request.Method + " " + request.Path, out reply);
                    }
                    // An unregistered method and path pair answers 404 with an empty body.
                    reply = reply ?? new Reply { Status = 404, Body = "" };
                    context.Response.StatusCode = reply.Status;
                    if (reply.ReasonPhrase != null)
                    {
                        // The reason phrase travels in a custom header rather than the status
                        // line.
                        context.Response.AddHeader("Reason-Phrase", reply.ReasonPhrase);
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Close sends the response; any failure in this block is swallowed so the loop
                    // can serve the next request.
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The client went away or the target was disposed.
                }
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
