using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// The program's own local web server of the envoys' panel pages, which the embedded browser loads: each envoy's
    /// <see cref="IEnvoyResponseProvider"/>s are registered with it, and a request for a provider's
    /// <see cref="IEnvoyResponseProvider.RequestUri"/> (with any extension) is answered by the provider's
    /// <see cref="EnvoyResponse"/>. It listens on the loopback address, from the first use of its base addresses. Written
    /// new (declared in no part) from its callers, the panels' web server envoy services and response providers.
    /// </summary>
    [Export(typeof(EnvoyHttpContentProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class EnvoyHttpContentProvider : IDisposable
    {
        private readonly object _lock = new object();
        private readonly Dictionary<Envoy, IEnvoyResponseProvider[]> _providers = new Dictionary<Envoy, IEnvoyResponseProvider[]>();
        private HttpListener _listener;
        private Uri _baseAddress;

        /// <summary>Gets the address the server listens on, starting it on first use.</summary>
        public Uri BaseAddress
        {
            get
            {
                lock (_lock)
                {
                    if (_baseAddress == null)
                    {
                        Start();
                    }
                    return _baseAddress;
                }
            }
        }

        /// <summary>Gets the base address of the panels' edit pages.</summary>
        public Uri EditPanelVirtualBaseUri => new Uri(BaseAddress, "edit/");

        /// <summary>Gets the base address of the panels' run pages.</summary>
        public Uri RunPanelVirtualBaseUri => new Uri(BaseAddress, "run/");

        /// <summary>
        /// Removes the extension of the last segment of a path ("a/b.gcdl" gives "a/b").
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The path without its extension.</returns>
        public static string TrimExtension(string path)
        {
            var extension = GetExtension(path);
            return path.Substring(0, path.Length - extension.Length);
        }

        /// <summary>
        /// Gets the extension of the last segment of a path, with its dot, or an empty string.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The extension.</returns>
        public static string GetExtension(string path)
        {
            var dot = path.LastIndexOf('.');
            return dot > path.LastIndexOf('/') ? path.Substring(dot) : string.Empty;
        }

        /// <summary>
        /// Reads an HTML page template, a manifest resource of the assembly of <paramref name="type"/>.
        /// </summary>
        /// <param name="type">A type of the assembly that holds the template.</param>
        /// <param name="resourceName">The template's manifest resource name.</param>
        /// <returns>The template's text.</returns>
        public static string LoadHtmlTemplate(Type type, string resourceName)
        {
            using (var stream = type.Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new FileNotFoundException("The HTML template is not in the assembly.", resourceName);
                }
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Registers the response providers of an envoy, replacing those it had.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="providers">Its response providers.</param>
        public void RegisterEnvoy(Envoy envoy, params IEnvoyResponseProvider[] providers)
        {
            lock (_lock)
            {
                _providers[envoy] = providers;
            }
        }

        /// <summary>
        /// Unregisters the response providers of an envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public void UnregisterEnvoy(Envoy envoy)
        {
            lock (_lock)
            {
                _providers.Remove(envoy);
            }
        }

        /// <summary>
        /// Gets the address of an envoy's edit page: the address of the first of its registered providers that answers
        /// under <see cref="EditPanelVirtualBaseUri"/>, or null when none does.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The absolute address, or null.</returns>
        public Uri BuildEditPanelUri(Envoy envoy)
        {
            IEnvoyResponseProvider[] providers;
            lock (_lock)
            {
                _providers.TryGetValue(envoy, out providers);
            }
            var editBase = EditPanelVirtualBaseUri;
            return (providers ?? new IEnvoyResponseProvider[0])
                .Select(provider => new Uri(BaseAddress, provider.RequestUri))
                .FirstOrDefault(uri => editBase.IsBaseOf(uri));
        }

        /// <summary>
        /// Answers a request: the provider whose request address, without extension, is the request's creates the
        /// response for the request's extension. The response is not found when no provider (or response) answers.
        /// </summary>
        /// <param name="requestUri">The requested address, absolute.</param>
        /// <returns>The response's content.</returns>
        public ContentProviderResponse GetContent(Uri requestUri)
        {
            var requestPath = TrimExtension(requestUri.AbsolutePath);
            IEnvoyResponseProvider provider;
            lock (_lock)
            {
                provider = _providers.Values.SelectMany(providers => providers).FirstOrDefault(p =>
                    TrimExtension(new Uri(BaseAddress, p.RequestUri).AbsolutePath) == requestPath);
            }
            var extension = GetExtension(requestUri.AbsolutePath);
            var content = new ContentProviderResponse { MimeType = MimeAssistant.GetMimeType(extension) };
            var response = provider?.CreateResponse(extension, content);
            // Found, of its extension's type, unless the response clears it on a miss (as the VI web server's responses do).
            content.ContentFound = response != null;
            response?.Response();
            return content;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            lock (_lock)
            {
                _listener?.Close();
                _listener = null;
                _baseAddress = null;
            }
        }

        private void Start()
        {
            var port = FreeLoopbackPort();
            _baseAddress = new Uri(string.Format(CultureInfo.InvariantCulture, "http://localhost:{0}/", port));
            _listener = new HttpListener();
            _listener.Prefixes.Add(_baseAddress.AbsoluteUri);
            _listener.Start();
            var listener = _listener;
            Task.Run(() => HttpListenerLoop.ServeAsync(listener, Handle));
        }

        private static int FreeLoopbackPort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Handle(HttpListenerContext context)
        {
            var content = GetContent(context.Request.Url);
            var response = context.Response;
            if (!content.ContentFound)
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
                response.Close();
                return;
            }
            var bytes = content.GetContent() ?? new byte[0];
            response.ContentType = content.ContentEncoding != null && content.MimeType.StartsWith("text/", StringComparison.Ordinal)
                ? content.MimeType + "; charset=" + content.ContentEncoding.WebName
                : content.MimeType;
            response.Headers["Cache-Control"] = content.CacheControl;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
