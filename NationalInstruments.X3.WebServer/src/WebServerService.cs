// Written for this tree: no part held this class. Its members are the ones the launcher (272) and
// its service (144) call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;

namespace NationalInstruments.X3.WebServer
{
    /// <summary>
    /// The launcher's web server on localhost: a path whose extension a plugin handles is answered by
    /// that plugin, any other path by the file under the web server's directory, or under the local
    /// root of a localized mapping whose web root the path starts with.
    /// </summary>
    public class WebServerService
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _rootDirectory;
        private readonly List<IWebServerPlugin> _plugins = new List<IWebServerPlugin>();
        private readonly List<KeyValuePair<string, string>> _localizedMappings = new List<KeyValuePair<string, string>>();

        public WebServerService(string port, string rootDirectory)
        {
            _rootDirectory = rootDirectory;
            _listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void RegisterPlugin(IWebServerPlugin plugin)
        {
            lock (_plugins)
            {
                _plugins.Add(plugin);
            }
        }

        /// <summary>
        /// A later mapping of the same web root wins.
        /// </summary>
        public void AddLocalizedMapping(string webServerRoot, string localRoot)
        {
            lock (_localizedMappings)
            {
                _localizedMappings.Insert(0, new KeyValuePair<string, string>("/" + webServerRoot.Trim('/') + "/", localRoot));
            }
        }

        /// <summary>
        /// The launcher runs this on a thread of its own: it answers requests until Stop.
        /// </summary>
        public void Start()
        {
            _listener.Start();
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Answer(HttpListenerContext context)
        {
            byte[] content = null;
            string mimeType = null;
            int responseCode = 404;
            try
            {
                var filePath = MapPath(Uri.UnescapeDataString(context.Request.Url.AbsolutePath));
                var extension = Path.GetExtension(filePath);
                IWebServerPlugin plugin;
                lock (_plugins)
                {
                    plugin = _plugins.FirstOrDefault(p => p.HandledFileTypes.Contains(extension, StringComparer.OrdinalIgnoreCase));
                }

                if (plugin != null)
                {
                    var query = context.Request.QueryString;
                    var parameters = query.AllKeys.Where(key => key != null).ToDictionary(key => key, key => query[key]);
                    content = plugin.ProcessHttpRequest(filePath, parameters, out mimeType, out responseCode);
                }
                else if (File.Exists(filePath))
                {
                    content = File.ReadAllBytes(filePath);
                    mimeType = MimeMapping.GetMimeMapping(filePath);
                    responseCode = 200;
                }
            }
            catch (Exception)
            {
                content = null;
                responseCode = 500;
            }

            var response = context.Response;
            try
            {
                response.StatusCode = responseCode;
                if (content != null)
                {
                    response.ContentType = mimeType;
                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                }
                response.Close();
            }
            catch (HttpListenerException)
            {
                // The browser went away before the answer was written.
            }
        }

        private string MapPath(string urlPath)
        {
            lock (_localizedMappings)
            {
                foreach (var mapping in _localizedMappings)
                {
                    if (urlPath.StartsWith(mapping.Key, StringComparison.OrdinalIgnoreCase))
                    {
                        return Path.Combine(mapping.Value, urlPath.Substring(mapping.Key.Length));
                    }
                }
            }
            return Path.Combine(_rootDirectory, urlPath.TrimStart('/'));
        }
    }
}
