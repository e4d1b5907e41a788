// Stand-in for the platform's user services (a sign-in server, not rebuilt): one organization with a default
// workspace, and the API keys it was given, each acting as a user of the organization with its policies. It answers
// the calls of NationalInstruments.SystemLink.Auth's UserServicesClient: who a key is, the key's organization, and
// session keys made by a known key. An unknown key is refused (401).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace UserServicesStandIn
{
    public sealed class UserServicesServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, JsonArray> _keys = new ConcurrentDictionary<string, JsonArray>();

        public UserServicesServer(int port = 0)
        {
            Port = port == 0 ? FreePort() : port;
            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Prefixes.Add($"http://localhost:{Port}/");
        }

        public int Port { get; }

        public Uri Uri => new Uri($"http://127.0.0.1:{Port}/");

        public string OrgId { get; } = "org-1";

        public string DefaultWorkspaceId { get; } = "workspace-default";

        /// <summary>
        /// Lets the key act as a user of the organization with the policies (JSON array of {statements: [{actions,
        /// resource, workspace}]}); none: every action on everything.
        /// </summary>
        public UserServicesServer AddKey(string apiKey, string policiesJson = null)
        {
            _keys[apiKey] = (JsonArray)JsonNode.Parse(policiesJson ?? "[{\"statements\":[{\"actions\":[\"*\"],\"resource\":[\"*\"],\"workspace\":\"*\"}]}]");
            return this;
        }

        public UserServicesServer Start()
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
            var key = request.Headers["x-ni-api-key"] ?? string.Empty;
            JsonNode reply = null;
            var status = 200;
            if (!_keys.TryGetValue(key, out var policies))
            {
                status = 401;
            }
            else if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/niauth/v1/auth")
            {
                // The user id comes from the key's string hash, which .NET randomizes per process,
                // so the same key gets another id after a restart, unlike a real server's stored
                // user.
                reply = new JsonObject
                {
                    ["user"] = new JsonObject { ["id"] = "user-" + Math.Abs(key.GetHashCode()), ["name"] = "user", ["login"] = "user" },
                    ["org"] = new JsonObject { ["id"] = OrgId, ["name"] = "Default" },
                    ["workspaces"] = Workspaces(),
                    ["policies"] = policies.DeepClone(),
                };
            }
            else if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/niuser/v1/orgs/default")
            {
                reply = new JsonObject { ["id"] = OrgId, ["name"] = "Default", ["workspaces"] = Workspaces() };
            }
            else if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/niauth/v1/session-keys")
            {
                var body = JsonNode.Parse(new System.IO.StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
                var secret = Guid.NewGuid().ToString("N");
                _keys[secret] = body?["policies"] is JsonArray requested && requested.Count > 0 ? (JsonArray)requested.DeepClone() : (JsonArray)policies.DeepClone();
                reply = new JsonObject { ["secret"] = secret };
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

        private JsonArray Workspaces()
            => new JsonArray(new JsonObject { ["id"] = DefaultWorkspaceId, ["name"] = "Default", ["enabled"] = true, ["default"] = true });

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
        /// dotnet run --project stubs/UserServices -- [--port N] --key KEY [--key KEY ...]: each key may do everything.
        /// </summary>
        public static void Main(string[] args)
        {
            var port = 10010;
            var keys = new List<string>();
            for (var i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[++i]);
                }
                else if (args[i] == "--key")
                {
                    keys.Add(args[++i]);
                }
            }

            using var server = new UserServicesServer(port);
            keys.ForEach(key => server.AddKey(key));
            server.Start();
            Console.WriteLine($"User services stand-in listening on {server.Uri}");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
