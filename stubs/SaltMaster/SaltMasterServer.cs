// Stand-in for the salt master's REST API (the master commands the managed systems; it is not rebuilt). A plain
// server on a loopback port that answers the calls of the systems management service's salt client and listeners
// (sign-in, the systems' keys, jobs, runner calls and the event stream) and those of the salt service's client (a form
// sign-in, the event stream with the token in its query, jobs run with the caller's credentials on /run, and the event
// of a system that starts). Its systems are those a caller connects (ConnectMinion, as a system appearing on the
// network); a job on a connected system returns at once: test.ping answers true, test.echo its argument, any other
// function is not available on these systems.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace SaltMasterStandIn
{
    public sealed class SaltMasterServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly Dictionary<string, string> _accepted = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _pending = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _rejected = new Dictionary<string, string>();
        private readonly HashSet<string> _connected = new HashSet<string>();
        private readonly List<StreamWriter> _subscribers = new List<StreamWriter>();
        private readonly string _user;
        private readonly string _password;

        public SaltMasterServer(int port = 0, string user = "salt", string password = "")
        {
            Port = port == 0 ? FreePort() : port;
            _user = user;
            _password = password;
            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Prefixes.Add($"http://localhost:{Port}/");
        }

        public int Port { get; }

        public SaltMasterServer Start()
        {
            _listener.Start();
            _ = Task.Run(ServeAsync);
            return this;
        }

        /// <summary>
        /// A system connects to the master: its key is accepted (or waits, when accepted is false) and the master
        /// tells its listeners which systems are present.
        /// </summary>
        public void ConnectMinion(string minionId, bool accepted = true)
        {
            lock (_lock)
            {
                (accepted ? _accepted : _pending)[minionId] = Fingerprint(minionId);
                _connected.Add(minionId);
            }

            PublishPresence();
            Publish($"salt/minion/{minionId}/start", new JsonObject { ["id"] = minionId, ["_stamp"] = DateTime.UtcNow.ToString("O") });
        }

        public void Dispose()
        {
            _listener.Close();
            lock (_lock)
            {
                _subscribers.ForEach(subscriber => subscriber.Dispose());
                _subscribers.Clear();
            }
        }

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
            if (request.HttpMethod == "POST" && path == "/login")
            {
                var login = request.ContentType?.StartsWith("application/x-www-form-urlencoded", StringComparison.Ordinal) == true ? ReadForm(request) : ReadBody(request);
                if ((string)login?["username"] != _user || ((string)login?["password"] ?? string.Empty) != _password)
                {
                    Reply(context, 401, null);
                    return;
                }

                var token = Guid.NewGuid().ToString("N");
                lock (_lock)
                {
                    _tokens.Add(token);
                }

                // Salt's login reply also carries start, expire, eauth and perms. This reply holds
                // only the token and user, and the token never expires, whereas salt's tokens
                // expire after the master's token lifetime.
                Reply(context, 200, new JsonObject { ["return"] = new JsonArray(new JsonObject { ["token"] = token, ["user"] = _user }) });
                return;
            }

            if (request.HttpMethod == "POST" && path == "/run")
            {
                var body = ReadBody(request);
                var lowStates = body is JsonArray array ? array.Select(node => node.AsObject()).ToList() : new List<JsonObject> { body?.AsObject() ?? new JsonObject() };
                // Here /run checks only the username and password. Salt's /run also requires an
                // eauth value in each low state, and this stub ignores that value.
                if (lowStates.Any(lowState => (string)lowState["username"] != _user || ((string)lowState["password"] ?? string.Empty) != _password))
                {
                    Reply(context, 401, null);
                    return;
                }

                Reply(context, 200, new JsonObject { ["return"] = new JsonArray(lowStates.Select(Run).ToArray()) });
                return;
            }

            bool known;
            lock (_lock)
            {
                known = _tokens.Contains(request.Headers["X-Auth-Token"] ?? request.QueryString["token"] ?? string.Empty);
            }

            if (!known)
            {
                Reply(context, 401, null);
            }
            else if (request.HttpMethod == "GET" && (path == "/events" || path == "/events/"))
            {
                Subscribe(context);
            }
            else if (request.HttpMethod == "POST" && path == "/")
            {
                var results = new JsonArray();
                foreach (var lowState in ReadBody(request)?.AsArray() ?? new JsonArray())
                {
                    results.Add(Run(lowState.AsObject()));
                }

                Reply(context, 200, new JsonObject { ["return"] = results });
            }
            else
            {
                Reply(context, 404, null);
            }
        }

        private JsonNode Run(JsonObject lowState)
        {
            var client = (string)lowState["client"];
            var fun = lowState["fun"];
            // A wheel result from salt also holds fun, jid, tag, user and a stamp beside return
            // and success; this stub gives only those two.
            return client switch
            {
                "wheel" => new JsonObject { ["data"] = new JsonObject { ["return"] = Wheel((string)fun, lowState), ["success"] = true } },
                "local_async" => RunJob(lowState),
                "runner" => Runner((string)fun, lowState),
                _ => JsonValue.Create($"Client '{client}' is not available."),
            };
        }

        private JsonNode Wheel(string fun, JsonObject arguments)
        {
            var match = (string)arguments["match"];
            lock (_lock)
            {
                switch (fun)
                {
                    case "key.finger":
                        return new JsonObject
                        {
                            ["minions"] = Keys(_accepted, match),
                            ["minions_pre"] = Keys(_pending, match),
                            ["minions_rejected"] = Keys(_rejected, match),
                            ["minions_denied"] = new JsonObject(),
                        };
                    case "key.accept":
                        return new JsonObject { ["minions"] = Move(match, _pending, _accepted) };
                    case "key.reject":
                        return new JsonObject { ["minions_rejected"] = Move(match, _pending, _rejected) };
                    case "key.delete":
                        var deleted = new JsonArray();
                        foreach (var keys in new[] { _accepted, _pending, _rejected })
                        {
                            if (keys.Remove(match))
                            {
                                deleted.Add(match);
                            }
                        }

                        return new JsonObject { ["minions"] = deleted };
                    case "key.gen_accept":
                        using (var rsa = RSA.Create(2048))
                        {
                            var id = (string)arguments["id_"];
                            // The fingerprint recorded for the new system is computed from its id,
                            // not from the returned key pair. Salt accepts the generated public
                            // key instead.
                            _accepted[id] = Fingerprint(id);
                            return new JsonObject { ["pub"] = rsa.ExportSubjectPublicKeyInfoPem(), ["priv"] = rsa.ExportPkcs8PrivateKeyPem() };
                        }
                    case "key.finger_master":
                        return new JsonObject { ["local"] = new JsonObject { ["master.pub"] = Fingerprint("master") } };
                    default:
                        return JsonValue.Create($"'{fun}' is not available.");
                }
            }
        }

        private JsonNode Runner(string fun, JsonObject arguments)
        {
            lock (_lock)
            {
                return fun switch
                {
                    "nisysmgmt.ensure_amqp_credentials" => JsonValue.Create(_accepted.ContainsKey((string)arguments["minion_id"] ?? string.Empty)),
                    "nisysmgmt.set_http_credentials" or "nisysmgmt.delete_http_credentials" or "cache.clear_all" => JsonValue.Create(true),
                    _ => JsonValue.Create($"'{fun}' is not available."),
                };
            }
        }

        /// <summary>
        /// Sends the job to its connected, accepted targets; each returns at once on the event stream.
        /// </summary>
        private JsonNode RunJob(JsonObject lowState)
        {
            // Salt publishes a salt/job/<jid>/new event when a job starts; this stub publishes
            // none. Each return event also goes out before this call hands the jid back.
            var jid = (string)lowState["jid"] ?? DateTime.UtcNow.ToString("yyyyMMddHHmmssffffff");
            var targets = lowState["tgt"] is JsonArray list ? list.Select(t => (string)t).ToList() : new List<string> { (string)lowState["tgt"] };
            var functions = lowState["fun"] is JsonArray funs ? funs.Select(f => (string)f).ToList() : new List<string> { (string)lowState["fun"] };
            var arguments = lowState["arg"] as JsonArray;
            List<string> reached;
            lock (_lock)
            {
                reached = targets.Where(t => _accepted.ContainsKey(t) && _connected.Contains(t)).ToList();
            }

            foreach (var minion in reached)
            {
                var returns = new JsonArray();
                var retcodes = new JsonArray();
                var success = new JsonArray();
                for (var i = 0; i < functions.Count; i++)
                {
                    var args = arguments != null && i < arguments.Count ? arguments[i] as JsonArray : null;
                    var (value, ok) = functions[i] switch
                    {
                        "test.ping" => ((JsonNode)JsonValue.Create(true), true),
                        "test.echo" => (args?.FirstOrDefault()?.DeepClone(), true),
                        _ => (JsonValue.Create($"'{functions[i]}' is not available."), false),
                    };
                    returns.Add(value);
                    retcodes.Add(ok ? 0 : 1);
                    success.Add(ok);
                }

                Publish($"salt/job/{jid}/ret/{minion}", new JsonObject
                {
                    ["jid"] = jid,
                    ["id"] = minion,
                    ["fun"] = new JsonArray(functions.Select(f => (JsonNode)JsonValue.Create(f)).ToArray()),
                    ["return"] = returns,
                    ["retcode"] = retcodes,
                    ["success"] = success,
                    ["metadata"] = lowState["metadata"]?.DeepClone(),
                    ["_stamp"] = DateTime.UtcNow.ToString("O"),
                });
            }

            return new JsonObject { ["jid"] = jid, ["minions"] = new JsonArray(reached.Select(m => (JsonNode)JsonValue.Create(m)).ToArray()) };
        }

        private void Subscribe(HttpListenerContext context)
        {
            context.Response.StatusCode = 200;
            context.Response.ContentType = "text/event-stream";
            context.Response.SendChunked = true;
            var writer = new StreamWriter(context.Response.OutputStream, new UTF8Encoding(false)) { AutoFlush = true };
            writer.Write("retry: 400\n\n");
            lock (_lock)
            {
                _subscribers.Add(writer);
            }

            PublishPresence();
        }

        private void PublishPresence()
        {
            List<string> present;
            lock (_lock)
            {
                present = _connected.ToList();
            }

            // Salt sends presence events on a timer, and only when presence events are enabled on
            // the master. This stub sends them only when a system connects or a listener
            // subscribes.
            Publish("salt/presence/present", new JsonObject
            {
                ["present"] = new JsonArray(present.Select(m => (JsonNode)JsonValue.Create(m)).ToArray()),
                ["_stamp"] = DateTime.UtcNow.ToString("O"),
            });
        }

        private void Publish(string tag, JsonObject data)
        {
            // Salt's event stream writes a tag: line before each data: line. This stub writes only
            // the data line, and its JSON still carries the tag.
            var line = "data: " + new JsonObject { ["tag"] = tag, ["data"] = data }.ToJsonString() + "\n\n";
            lock (_lock)
            {
                foreach (var subscriber in _subscribers.ToList())
                {
                    try
                    {
                        subscriber.Write(line);
                    }
                    catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is HttpListenerException)
                    {
                        _subscribers.Remove(subscriber);
                    }
                }
            }
        }

        private static JsonObject Keys(Dictionary<string, string> keys, string match)
        {
            var result = new JsonObject();
            foreach (var key in keys.Where(k => match == null || match == "*" || k.Key == match))
            {
                result[key.Key] = key.Value;
            }

            return result;
        }

        private static JsonArray Move(string id, Dictionary<string, string> from, Dictionary<string, string> to)
        {
            if (id == null || !from.Remove(id, out var finger))
            {
                return new JsonArray();
            }

            to[id] = finger;
            return new JsonArray(JsonValue.Create(id));
        }

        /// <summary>
        /// Fingerprints here hash the system id, or the word master, rather than a public key as
        /// salt's do, so one id gives the same fingerprint on every run.
        /// </summary>
        private static string Fingerprint(string id)
            => string.Join(":", SHA256.HashData(Encoding.UTF8.GetBytes(id)).Take(16).Select(b => b.ToString("x2")));

        private static JsonObject ReadForm(HttpListenerRequest request)
        {
            using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
            var form = new JsonObject();
            foreach (var pair in reader.ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split('=', 2);
                form[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : string.Empty;
            }

            return form;
        }

        private static JsonNode ReadBody(HttpListenerRequest request)
        {
            using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
            var text = reader.ReadToEnd();
            return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
        }

        private static void Reply(HttpListenerContext context, int status, JsonNode body)
        {
            context.Response.StatusCode = status;
            if (body != null)
            {
                var bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }

            context.Response.Close();
        }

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
        /// dotnet run --project stubs/SaltMaster -- [--port N] [--password P] [--minion ID ...]: the systems given
        /// are connected with accepted keys.
        /// </summary>
        public static void Main(string[] args)
        {
            var port = 8000;
            var password = string.Empty;
            var minions = new List<string>();
            for (var i = 0; i + 1 < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--password": password = args[++i]; break;
                    case "--minion": minions.Add(args[++i]); break;
                }
            }

            using var server = new SaltMasterServer(port, "salt", password).Start();
            minions.ForEach(minion => server.ConnectMinion(minion));
            Console.WriteLine($"Salt master stand-in listening on http://127.0.0.1:{server.Port}/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
