using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.HelpServer;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// The application's local web server (written new, declared in no part; 206's cache exports it shared): it listens on
    /// this machine, at a port the system gives it, from the moment it is made; a request for <c>/{name}/...</c> goes to
    /// the <see cref="IApplicationWebServerContentProvider"/> exported with that <see cref="ContentProviderNameAttribute"/>
    /// (the whole path handed on), and its response is written back. Once <see cref="StartWebSocketServer"/> is called, a
    /// web socket opened on a path goes to the <see cref="IWebSocketServiceHandlerFactory"/> exported for that path.
    /// </summary>
    [Export(typeof(ApplicationWebServer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ApplicationWebServer : IDisposable
    {
        private readonly object _lock = new object();
        private HttpListener _listener;
        private volatile bool _webSocketsStarted;

        /// <summary>Initializes the server and starts it listening in the background.</summary>
        public ApplicationWebServer()
        {
            Task.Run(() => Start());
        }

        /// <summary>Gets or sets the content providers.</summary>
        [ImportMany]
        public IEnumerable<Lazy<IApplicationWebServerContentProvider, IHelpServerContentProviderMetadata>> ContentProviders { get; set; }
            = Enumerable.Empty<Lazy<IApplicationWebServerContentProvider, IHelpServerContentProviderMetadata>>();

        /// <summary>Gets or sets the factories of the web socket handlers, by their "Path" metadata.</summary>
        [ImportMany]
        public IEnumerable<Lazy<IWebSocketServiceHandlerFactory, IDictionary<string, object>>> WebSocketHandlerFactories { get; set; }
            = Enumerable.Empty<Lazy<IWebSocketServiceHandlerFactory, IDictionary<string, object>>>();

        /// <summary>Gets whether the server listens (its <see cref="Url"/> is known).</summary>
        public bool IsInitialized { get; private set; }

        /// <summary>Gets the server's base address ("http://localhost:{port}/"), or null until it listens.</summary>
        public string Url { get; private set; }

        /// <summary>Gets or sets the project whose VIs the web sockets' handlers open (the project of the panels it serves).</summary>
        public NationalInstruments.SourceModel.Envoys.Project Project { get; set; }

        /// <summary>Starts taking web sockets: each opened from now on goes to the handler factory exported for its path.</summary>
        public void StartWebSocketServer()
        {
            _webSocketsStarted = true;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            lock (_lock)
            {
                _listener?.Close();
                _listener = null;
                IsInitialized = false;
                Url = null;
            }
        }

        private void Start()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var url = string.Format(CultureInfo.InvariantCulture, "http://localhost:{0}/", port);
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            lock (_lock)
            {
                _listener = listener;
                Url = url;
                IsInitialized = true;
            }
            HttpListenerLoop.ServeAsync(listener, Handle);
        }

        private void Handle(HttpListenerContext context)
        {
            if (context.Request.IsWebSocketRequest)
            {
                Task.Run(() => ServeWebSocketAsync(context));
                return;
            }
            var request = context.Request.Url.PathAndQuery.TrimStart('/');
            var name = Restricted.HelpServer.HelpWebServer.SplitIntoFilePathSegments(request).FirstOrDefault();
            var provider = ContentProviders.FirstOrDefault(p => string.Equals(p.Metadata.ContentProviderName, name, StringComparison.OrdinalIgnoreCase))?.Value;
            var content = provider?.GetContentAsync(request).GetAwaiter().GetResult();
            var response = context.Response;
            if (content == null || !content.ContentFound)
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
                response.Close();
                return;
            }
            var bytes = content.GetContent() ?? new byte[0];
            response.ContentType = content.MimeType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private async Task ServeWebSocketAsync(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var factory = _webSocketsStarted
                ? WebSocketHandlerFactories.FirstOrDefault(f => f.Metadata.TryGetValue("Path", out var p) && string.Equals(p as string, path, StringComparison.OrdinalIgnoreCase))
                : null;
            if (factory == null)
            {
                context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                context.Response.Close();
                return;
            }
            var socketContext = await context.AcceptWebSocketAsync(null).ConfigureAwait(false);
            var socket = socketContext.WebSocket;
            using (var handler = factory.Value.CreateHandler(new WebSocketConnection(socket, context.Request.RemoteEndPoint, Project)))
            {
                handler.OnOpen();
                var buffer = new byte[8192];
                var message = new List<byte>();
                while (socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result;
                    try
                    {
                        result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).ConfigureAwait(false);
                    }
                    catch (WebSocketException)
                    {
                        break;
                    }
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).ConfigureAwait(false);
                        break;
                    }
                    message.AddRange(buffer.Take(result.Count));
                    if (!result.EndOfMessage)
                    {
                        continue;
                    }
                    var data = message.ToArray();
                    message.Clear();
                    if (result.MessageType == WebSocketMessageType.Text)
                    {
                        handler.OnTextMessage(Encoding.UTF8.GetString(data));
                    }
                    else
                    {
                        handler.OnBinaryMessage(data);
                    }
                }
            }
        }

        /// <summary>An opened web socket, as its handler sends through it.</summary>
        private sealed class WebSocketConnection : IEditorWebSocketService
        {
            private readonly WebSocket _socket;
            private readonly object _sendLock = new object();

            public WebSocketConnection(WebSocket socket, IPEndPoint endPoint, NationalInstruments.SourceModel.Envoys.Project project)
            {
                _socket = socket;
                EndPoint = endPoint;
                Project = project;
            }

            public IPEndPoint EndPoint { get; }

            public NationalInstruments.SourceModel.Envoys.Project Project { get; }

            public void SendMessage(string message) => Send(Encoding.UTF8.GetBytes(message ?? string.Empty), WebSocketMessageType.Text);

            public void SendMessage(byte[] message) => Send(message ?? new byte[0], WebSocketMessageType.Binary);

            private void Send(byte[] data, WebSocketMessageType type)
            {
                lock (_sendLock)
                {
                    _socket.SendAsync(new ArraySegment<byte>(data), type, true, CancellationToken.None).GetAwaiter().GetResult();
                }
            }
        }
    }
}
