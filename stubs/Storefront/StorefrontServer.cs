// Stand-in for the online store's Storefront API (an outside server, not to be had here), for the repository web
// service's StoreApiClient (409). The locator names one enabled items service, API version 2, at /store on this
// server, for any API key; the items service pages through the items it was given (AddItems, or a JSON file of items
// with --items) in the order given, and returns a single item by its id (404 when none has it). Items are kept in
// the form the store sends them (camel-case JSON: id, name, downloadItems, ...) and last as long as the process. The
// query's category and filter lists, which the client sends empty, are not applied.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace StorefrontStandIn
{
    public sealed class StorefrontServer : IDisposable
    {
        private const string ItemsRoute = "/store/en-US/items";

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<JsonObject> _items = new List<JsonObject>();

        public StorefrontServer(int port = 0)
        {
            Port = port == 0 ? FreePort() : port;
            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Prefixes.Add($"http://localhost:{Port}/");
        }

        public int Port { get; }

        /// <summary>
        /// The locator's base URI, which the store client is given (StoreApiLocatorUri).
        /// </summary>
        public Uri Uri => new Uri($"http://127.0.0.1:{Port}/");

        /// <summary>
        /// Adds the items of a JSON array (comments allowed), each as the store sends it.
        /// </summary>
        public StorefrontServer AddItems(string itemsJson)
        {
            lock (_items)
            {
                _items.AddRange(JsonNode.Parse(itemsJson, documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsArray().Select(item => item.AsObject()));
            }

            return this;
        }

        public StorefrontServer Start()
        {
            _listener.Start();
            _ = Task.Run(ServeAsync);
            return this;
        }

        public void Dispose() => _listener.Close();

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }

                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            JsonNode reply = null;
            var status = 200;
            if (request.HttpMethod == "GET" && path.StartsWith("/locator/1/en/locations/", StringComparison.Ordinal) && path.EndsWith(".json", StringComparison.Ordinal))
            {
                var service = new JsonObject { ["base"] = new Uri(request.Url, "/store").ToString(), ["version"] = "2", ["enabled"] = true };
                reply = new JsonObject { ["Service"] = new JsonArray(service) };
            }
            else if (request.HttpMethod == "POST" && path == ItemsRoute)
            {
                reply = Page(Number(request.QueryString["pagesize"], 100), Number(request.QueryString["pagenumber"], 1));
            }
            else if (request.HttpMethod == "GET" && path.StartsWith(ItemsRoute + "/", StringComparison.Ordinal))
            {
                var id = Uri.UnescapeDataString(path.Substring(ItemsRoute.Length + 1));
                lock (_items)
                {
                    reply = _items.FirstOrDefault(item => item["id"]?.ToString() == id)?.DeepClone();
                }

                status = reply == null ? 404 : 200;
            }
            else
            {
                status = 404;
            }

            context.Response.StatusCode = status;
            if (reply != null)
            {
                var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }

            context.Response.Close();
        }

        /// <summary>
        /// One page of the items (pages counted from 1); a page past the end has no results.
        /// </summary>
        private JsonObject Page(int pageSize, int pageNumber)
        {
            lock (_items)
            {
                var results = _items.Skip((pageNumber - 1) * pageSize).Take(pageSize).Select(item => item.DeepClone());
                return new JsonObject
                {
                    ["pageNumber"] = pageNumber,
                    ["pageSize"] = pageSize,
                    ["totalItems"] = _items.Count,
                    ["totalPages"] = (_items.Count + pageSize - 1) / pageSize,
                    ["results"] = new JsonArray(results.ToArray()),
                };
            }
        }

        private static int Number(string text, int fallback) => int.TryParse(text, out var value) && value > 0 ? value : fallback;

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

    public static class Program
    {
        /// <summary>
        /// dotnet run --project stubs/Storefront -- [--port N] [--items FILE]: FILE is a JSON array of store items.
        /// </summary>
        public static void Main(string[] args)
        {
            var port = 9092;
            var files = new List<string>();
            for (var i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[++i]);
                }
                else if (args[i] == "--items")
                {
                    files.Add(args[++i]);
                }
            }

            using var server = new StorefrontServer(port);
            files.ForEach(file => server.AddItems(File.ReadAllText(file)));
            server.Start();
            Console.WriteLine($"Storefront stand-in listening on {server.Uri}");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
