using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.HelpServer;

namespace NationalInstruments.Restricted.HelpServer
{
    /// <summary>
    /// The local web server of the help content: a request for <c>/{provider}/{path}</c> goes to the
    /// <see cref="IHelpServerContentProvider"/> exported with that <see cref="ContentProviderNameAttribute"/> (or to the
    /// <see cref="IHttpRequestHandler"/> of that resource name), and the provider's response is written back. Written
    /// new (declared in no part) from its callers, the content providers.
    /// </summary>
    [Export(typeof(HelpWebServer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class HelpWebServer : IDisposable
    {
        private HttpListener _listener;

        /// <summary>Gets the folder of the help server's own resources (pages, scripts, images), beside the assembly.</summary>
        public static string HelpResourcesPath => Path.Combine(Path.GetDirectoryName(typeof(HelpWebServer).Assembly.Location) ?? string.Empty, "HelpResources");

        /// <summary>Gets or sets the content providers.</summary>
        [ImportMany]
        public IEnumerable<Lazy<IHelpServerContentProvider, IHelpServerContentProviderMetadata>> ContentProviders { get; set; } = Enumerable.Empty<Lazy<IHelpServerContentProvider, IHelpServerContentProviderMetadata>>();

        /// <summary>Gets or sets the request handlers.</summary>
        [ImportMany]
        public IEnumerable<IHttpRequestHandler> RequestHandlers { get; set; } = Enumerable.Empty<IHttpRequestHandler>();

        /// <summary>Gets the address the server listens on, or null when it is stopped.</summary>
        public Uri BaseAddress { get; private set; }

        /// <summary>Splits the path of a url (or a bare path) into its segments, without the query and fragment.</summary>
        public static string[] SplitIntoFilePathSegments(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return new string[0];
            }
            Uri uri;
            var path = Uri.TryCreate(url, UriKind.Absolute, out uri) && !uri.IsFile ? uri.AbsolutePath : url;
            var end = path.IndexOfAny(new[] { '?', '#' });
            if (end >= 0)
            {
                path = path.Substring(0, end);
            }
            return path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
        }

        /// <summary>Reads a whole stream into a found response.</summary>
        public static HelpServerContentProviderResponse ReadContentFromStream(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                var response = new HelpServerContentProviderResponse { ContentFound = true };
                response.SetContent(memory.ToArray());
                response.ContentSize = memory.Length;
                return response;
            }
        }

        /// <summary>Reads a file into a found response with the file's mime type; a missing file gives a response
        /// that is not found.</summary>
        public static HelpServerContentProviderResponse ReadContentFromFile(string path)
        {
            if (!File.Exists(path))
            {
                return new HelpServerContentProviderResponse { ContentFound = false };
            }
            using (var stream = File.OpenRead(path))
            {
                var response = ReadContentFromStream(stream);
                response.MimeType = MimeAssistant.GetMimeType(path);
                return response;
            }
        }

        /// <summary>Hands a request path to the content provider its first segment names.</summary>
        public HelpServerContentProviderResponse GetContent(string url)
        {
            var provider = FindProvider(url);
            return provider != null ? provider.GetContent(url) : new HelpServerContentProviderResponse { ContentFound = false };
        }

        /// <summary>Gets whether a content provider serves a request path (its first segment names one).</summary>
        public bool ServesContent(string url)
        {
            return FindProvider(url) != null;
        }

        /// <summary>Starts listening on the loopback address at <paramref name="port"/>.</summary>
        public void Start(int port)
        {
            Stop();
            BaseAddress = new Uri(string.Format(CultureInfo.InvariantCulture, "http://localhost:{0}/", port));
            _listener = new HttpListener();
            _listener.Prefixes.Add(BaseAddress.AbsoluteUri);
            _listener.Start();
            Task.Run(() => NationalInstruments.WebServer.HttpListenerLoop.ServeAsync(_listener, Handle));
        }

        /// <summary>Stops listening.</summary>
        public void Stop()
        {
            if (_listener != null)
            {
                _listener.Close();
                _listener = null;
                BaseAddress = null;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Stop();
        }

        private IHelpServerContentProvider FindProvider(string url)
        {
            var segments = SplitIntoFilePathSegments(url);
            if (segments.Length == 0)
            {
                return null;
            }
            return ContentProviders.FirstOrDefault(p => string.Equals(p.Metadata.ContentProviderName, segments[0], StringComparison.OrdinalIgnoreCase))?.Value;
        }

        private void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var segments = SplitIntoFilePathSegments(path);
            var handler = segments.Length > 0 ? RequestHandlers.FirstOrDefault(h => string.Equals(h.ResourceRequestName, segments[0], StringComparison.OrdinalIgnoreCase)) : null;
            if (handler != null)
            {
                handler.HandleRequest(context.Request, context.Response);
                context.Response.Close();
                return;
            }
            var provider = FindProvider(path);
            HelpServerContentProviderResponse content = null;
            if (provider != null)
            {
                long start, end;
                content = TryParseRange(context.Request.Headers["Range"], out start, out end)
                    ? provider.GetContent(path, start, end)
                    : provider.GetContent(path);
            }
            var response = context.Response;
            if (content == null || !content.ContentFound)
            {
                response.StatusCode = (int)HttpStatusCode.NotFound;
                response.Close();
                return;
            }
            var bytes = content.GetContent() ?? new byte[0];
            response.ContentType = content.MimeType;
            response.Headers["Cache-Control"] = content.CacheControl;
            if (content.StartByte >= 0 && content.EndByte >= content.StartByte)
            {
                response.StatusCode = 206;
                response.Headers["Content-Range"] = string.Format(CultureInfo.InvariantCulture, "bytes {0}-{1}/{2}", content.StartByte, content.EndByte, content.ContentSize >= 0 ? content.ContentSize.ToString(CultureInfo.InvariantCulture) : "*");
            }
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private static bool TryParseRange(string range, out long start, out long end)
        {
            start = end = -1;
            const string prefix = "bytes=";
            if (range == null || !range.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var bounds = range.Substring(prefix.Length).Split('-');
            if (bounds.Length != 2 || !long.TryParse(bounds[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out start))
            {
                return false;
            }
            if (!long.TryParse(bounds[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out end))
            {
                end = long.MaxValue;
            }
            return true;
        }
    }
}
