// The example host of the salt service. The service host that runs the salt service is not in the tree; this is its
// part that the salt service needs, and no more: it finds the service through 413's discovery and starts it the way
// the host does, after setting the bus connection the host hands its services (SYSTEMLINK_AMQP_*). Beside it, it plays
// the configuration manager (the sections of its settings file), the service manager (the services it runs) and the
// web server, which takes HTTP on localhost and hands each request to the service as bus messages.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;
using NationalInstruments.Skyline.SkylineUtilities;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.Skyline.Salt.Example
{
    /// <summary>
    /// Holds the bus connection, the HTTP listener and the open exchanges for one service run;
    /// Start builds it and Dispose tears it down.
    /// </summary>
    public sealed class SaltServiceHost : IDisposable
    {
        /// <summary>
        /// Milliseconds to wait for the service to accept a request message.
        /// </summary>
        private const int RequestTimeout = 10000;
        /// <summary>
        /// Milliseconds to wait, after acceptance, for the whole response and its body.
        /// </summary>
        private const int ResponseTimeout = 60000;

        private readonly JObject _settings;
        private readonly MessageService _bus;
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Open HTTP exchanges keyed by the request id SendAsync makes; the bus callbacks find them
        /// here and drop messages whose id is absent.
        /// </summary>
        private readonly ConcurrentDictionary<string, Exchange> _exchanges = new ConcurrentDictionary<string, Exchange>();

        private SaltServiceHost(JObject settings)
        {
            _settings = settings;
            // The settings must hold an Amqp object; each key becomes a variable, so a key "host"
            // sets SYSTEMLINK_AMQP_HOST unless that variable is already set, and all of them are
            // in place before the MessageService below is made.
            foreach (var variable in (JObject)settings["Amqp"])
            {
                var name = "SYSTEMLINK_AMQP_" + variable.Key.ToUpperInvariant();
                Environment.SetEnvironmentVariable(name, Environment.GetEnvironmentVariable(name) ?? (string)variable.Value);
            }

            _bus = new MessageService("ServiceHost");
            // Requests for configuration and service snapshots are bound by their routing keys so
            // the host can answer them as those managers would; the HTTP routed messages only need
            // callbacks.
            _bus.Subscriber.RegisterBinding("Configuration", ConfigurationGetSectionKeyValuesRequest.Name);
            _bus.RegisterCallback(typeof(ConfigurationGetSectionKeyValuesRequest), AnswerConfiguration);
            _bus.Subscriber.RegisterBinding("ServiceManager", SvcMgrGetServiceInfoSnapshotRequest.Name);
            _bus.RegisterCallback(typeof(SvcMgrGetServiceInfoSnapshotRequest), AnswerServices);
            // These three callbacks carry an exchange's later steps: sending the request body,
            // taking the response and taking its body packets.
            _bus.RegisterCallback(typeof(HttpBodyRequestRoutedMessage), SendRequestBody);
            _bus.RegisterCallback(typeof(HttpResponseRoutedMessage), TakeResponse);
            _bus.RegisterCallback(typeof(HttpResponsePacketRoutedMessage), TakeResponsePacket);
        }

        /// <summary>
        /// Set when the service stops (or could not be configured); the host runs until then.
        /// </summary>
        public ManualResetEvent ShutdownEvent { get; } = new ManualResetEvent(false);

        public ManagedServiceBase Service { get; private set; }

        /// <summary>
        /// Read from the settings on every access; a missing Service section throws here.
        /// </summary>
        public string ServiceName => (string)_settings["Service"]["Name"];

        public string WebPrefix => (string)_settings["Web"]["Prefix"];

        /// <summary>
        /// Starts the service the settings name from its assembly beside the host, then takes HTTP requests for it;
        /// throws when the assembly exports no such service or the service could not be configured.
        /// </summary>
        public static SaltServiceHost Start(string settingsPath)
        {
            // The bus is connected in the constructor, before the service is loaded, so the
            // service finds its configuration answers.
            var host = new SaltServiceHost(JObject.Parse(File.ReadAllText(settingsPath)));
            try
            {
                var assembly = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)host._settings["Service"]["Assembly"]);
                // The shutdown event is handed to the discovery, and the service sets it when it
                // cannot be configured, which the check below polls.
                var found = ServiceHelper.GetAvailableServices(host.ShutdownEvent, new List<string> { assembly }, false);
                var export = found.Exports.FirstOrDefault(e => e.Metadata.ServiceName == host.ServiceName)
                    ?? throw new InvalidOperationException($"{assembly} exports no service named {host.ServiceName}.");
                host.Service = export.Value;
                // WaitOne(0) tests the event without blocking.
                if (host.ShutdownEvent.WaitOne(0))
                {
                    throw new InvalidOperationException($"The service {host.ServiceName} could not be configured.");
                }

                // HttpListener only takes a prefix that ends in a slash; Main appends nisysmgmt
                // straight after it.
                host._listener.Prefixes.Add(host.WebPrefix);
                host._listener.Start();
                // The accept loop runs in the background so Start can return.
                Task.Run(host.ServeAsync);
                return host;
            }
            catch
            {
                // Releases whatever was made before the failure, then rethrows the original
                // exception.
                host.Dispose();
                throw;
            }
        }

        public static int Main(string[] args)
        {
            // Without an argument the settings file is settings.json beside the host.
            var settingsPath = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json");
            using (var host = Start(settingsPath))
            {
                System.Console.WriteLine($"{host.ServiceName} is live; its HTTP API is at {host.WebPrefix}nisysmgmt");
                System.Console.CancelKeyPress += (sender, e) =>
                {
                    // Cancelling keeps the process alive so the using block disposes the host
                    // before Main returns.
                    e.Cancel = true;
                    host.ShutdownEvent.Set();
                };
                host.ShutdownEvent.WaitOne();
            }

            return 0;
        }

        public void Dispose()
        {
            // Dispose can run from Start's failure path before the listener started, so it is only
            // closed when listening; closing it ends ServeAsync.
            if (_listener.IsListening)
            {
                _listener.Close();
            }

            try
            {
                Service?.Dispose();
            }
            finally
            {
                // In finally so the bus is disposed even when the service's Dispose throws.
                _bus.Dispose();
            }
        }

        private void AnswerConfiguration(GenericMessage message)
        {
            var request = new ConfigurationGetSectionKeyValuesRequest(message);
            var sections = (JObject)_settings["Configuration"];
            // Requested sections that the Configuration object lacks are left out of the answer;
            // each found section must convert to string keys and values.
            var found = request.Sections.Where(name => sections[name] != null)
                .Select(name => new SectionKeyValues { Section = name, KeyValues = sections[name].ToObject<Dictionary<string, string>>() }).ToList();
            _bus.PublishResponse(new ConfigurationGetSectionKeyValuesResponse(request, found));
        }

        private void AnswerServices(GenericMessage message)
        {
            // The snapshot always lists exactly one instance: this service on this machine.
            var running = new List<ServiceInstanceBase> { new ServiceInstanceBase { Name = ServiceName, NodeName = Environment.MachineName } };
            _bus.PublishResponse(new SvcMgrGetServiceInfoSnapshotResponse(new SvcMgrGetServiceInfoSnapshotRequest(message), running));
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

                // Each request runs on its own task so a slow exchange does not hold up accepting
                // the next one.
                _ = Task.Run(() => AnswerAsync(context));
            }
        }

        /// <summary>
        /// Finds the route of the request, hands the request to the service's handler with the route's and the query's
        /// values as inputs, and writes back what the service answers.
        /// </summary>
        private async Task AnswerAsync(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var request = context.Request;
                // Drops the query string; query values are read separately below.
                var path = new Uri(request.Url.GetLeftPart(UriPartial.Path));
                UriTemplateMatch match = null;
                var route = _settings["Web"]["Routes"].FirstOrDefault(r => (string)r["Method"] == request.HttpMethod
                    && (match = new UriTemplate(((string)r["Template"]).Split('?')[0], true).Match(new Uri(WebPrefix), path)) != null);
                if (route == null)
                {
                    // No route matches; the finally closes the response with an empty body.
                    response.StatusCode = 404;
                    return;
                }

                // The template names the handler's inputs: those of the path, then those of the query (null when absent).
                var inputs = Regex.Matches((string)route["Template"], @"\{(\w+)\}").Cast<Match>().Select(variable => variable.Groups[1].Value)
                    .ToDictionary(name => name, name => match.BoundVariables[name] ?? request.QueryString[name]);

                // The whole request body is read into memory before the bus exchange starts, since
                // it is sent as one packet.
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }

                // Throws TimeoutException when the service does not accept in time or the response
                // does not complete, which becomes 504 below.
                var exchange = await SendAsync((string)route["Handler"], inputs, body).ConfigureAwait(false);
                response.StatusCode = exchange.Response.StatusCode;
                response.ContentType = exchange.Response.ContentType;
                // Content-Length is skipped because the length is set from the assembled body
                // below; a response without headers counts as none.
                foreach (var header in (exchange.Response.Headers ?? new List<KeyValuePair>()).Where(h => h.Name != "Content-Length"))
                {
                    response.Headers[header.Name] = header.Value;
                }

                // Must be set before the body is written to the output stream.
                response.ContentLength64 = exchange.Body.Length;

                await response.OutputStream.WriteAsync(exchange.Body, 0, exchange.Body.Length).ConfigureAwait(false);
            }
            catch (TimeoutException)
            {
                response.StatusCode = 504;
            }
            finally
            {
                // Runs on every path, so the client always gets an answer, with whatever status
                // was set.
                response.Close();
            }
        }

        /// <summary>
        /// The web server's side of an HTTP request over the bus: the service first accepts the request (or answers it
        /// at once), asks for its body, then sends the response and its body in packets, some of which wait for an
        /// acknowledgment.
        /// </summary>
        private async Task<Exchange> SendAsync(string handler, Dictionary<string, string> inputs, byte[] body)
        {
            var requestId = Guid.NewGuid().ToString();
            // Registered before the request is published so callbacks that arrive during the
            // synchronous publish already find the exchange.
            var exchange = _exchanges[requestId] = new Exchange(body);
            try
            {
                var data = new RequestData
                {
                    Handler = handler,
                    Inputs = inputs,
                    Privileges = _settings["Web"]["Privileges"].ToObject<List<string>>(),
                    Variables = _settings["Web"]["Variables"].ToObject<Dictionary<string, string>>()
                };
                // The body's length travels as a string in the request message.
                var request = new HttpRequestRequest(requestId, data, body.Length.ToString())
                {
                    RoutingKey = MessageHeader.GetRoutingKey((string)_settings["Web"]["RoutingParam"], HttpRequestRequest.Name)
                };
                // A null reply means the service did not answer within RequestTimeout.
                var accepted = _bus.PublishSynchronousMessage(request, RequestTimeout)?.ToHttpRequestResponse() ?? throw new TimeoutException();
                // A response in the acceptance means the service answered at once; otherwise it
                // arrives later through TakeResponse.
                if (accepted.Response != null)
                {
                    exchange.Take(accepted.Response);
                }
                else if (accepted.HasError)
                {
                    // An error without a response becomes its HTTP status, or 500 when the error
                    // carries none, as plain text.
                    exchange.Take(new ResponseData { StatusCode = (int)(accepted.Error.Code.HttpStatusCode ?? HttpStatusCode.InternalServerError), ContentType = "text/plain" });
                }

                // Done completes once Exchange has the response and every body packet; losing the
                // race to the delay is a timeout.
                if (await Task.WhenAny(exchange.Done.Task, Task.Delay(ResponseTimeout)).ConfigureAwait(false) != exchange.Done.Task)
                {
                    throw new TimeoutException();
                }

                return exchange;
            }
            finally
            {
                // Removed on every path so late messages for this id are dropped by the callbacks.
                _exchanges.TryRemove(requestId, out _);
            }
        }

        private void SendRequestBody(GenericMessage message)
        {
            var bodyRequest = new HttpBodyRequestRoutedMessage(message);
            if (_exchanges.TryGetValue(bodyRequest.RequestId, out var exchange))
            {
                // The request body goes back as a single packet: number 0, marked last, on the
                // stream named in- plus the request id.
                _bus.PublishRoutedMessage(new HttpRequestPacketRoutedMessage(bodyRequest, bodyRequest.DataId, "in-" + bodyRequest.RequestId, 0, true, 0, exchange.RequestBody));
            }
        }

        private void TakeResponse(GenericMessage message)
        {
            var response = new HttpResponseRoutedMessage(message);
            if (_exchanges.TryGetValue(response.RequestId, out var exchange))
            {
                exchange.Take(response.Response);
            }
        }

        private void TakeResponsePacket(GenericMessage message)
        {
            var packet = new HttpResponsePacketRoutedMessage(message);
            // The acknowledgment is sent before the exchange lookup, so a packet for an exchange
            // already removed is still acknowledged.
            if (packet.AckDue == packet.PacketNumber)
            {
                _bus.PublishRoutedMessage(new HttpAcknowledgePacketRoutedMessage(packet, packet.StreamId, packet.PacketNumber, false));
            }

            if (_exchanges.TryGetValue(packet.RequestId, out var exchange))
            {
                exchange.Take(packet);
            }
        }

        /// <summary>
        /// Gathers one response and its body packets, which arrive on bus callback threads in any
        /// order; every change happens under the lock on _packets.
        /// </summary>
        private sealed class Exchange
        {
            /// <summary>
            /// Sorted by packet number so the body is joined in order whatever the arrival order; a
            /// repeated number replaces the earlier bytes.
            /// </summary>
            private readonly SortedDictionary<int, byte[]> _packets = new SortedDictionary<int, byte[]>();
            /// <summary>
            /// Stays -1 until the packet marked last arrives.
            /// </summary>
            private int _lastPacket = -1;

            public Exchange(byte[] requestBody)
            {
                RequestBody = requestBody;
            }

            public byte[] RequestBody { get; }

            public ResponseData Response { get; private set; }

            public byte[] Body { get; private set; }

            public TaskCompletionSource<Exchange> Done { get; } = new TaskCompletionSource<Exchange>();

            public void Take(ResponseData response)
            {
                lock (_packets)
                {
                    Response = response;
                    Complete();
                }
            }

            public void Take(HttpResponsePacketRoutedMessage packet)
            {
                lock (_packets)
                {
                    _packets[packet.PacketNumber] = packet.Body;
                    // Packets that are not last keep the number already seen.
                    _lastPacket = packet.IsLastPacket ? packet.PacketNumber : _lastPacket;
                    Complete();
                }
            }

            private void Complete()
            {
                // Waits for the response, and when it has a body, for every packet numbered 0
                // through the last, e.g. a last packet 2 needs 3 stored packets.
                if (Response == null || (Response.HasResponseBody && (_lastPacket < 0 || _packets.Count != _lastPacket + 1)))
                {
                    return;
                }

                // Empty when the response carries no body packets.
                Body = _packets.Values.SelectMany(packet => packet).ToArray();
                // TrySetResult because a later packet can call Complete again after Done is
                // already set.
                Done.TrySetResult(this);
            }
        }
    }
}
