/*
 * Plays other services on the message bus for the host tests. Bus's static constructor fills the
 * connection environment variables before the first MessageService is created, so every Connect
 * shares one host, port, exchange and login. ConfigurationManager answers section requests from
 * one fixed section. WebServer sends HttpRequestRequest messages to the greeter, serves request
 * bodies on demand and acknowledges response packets. It gathers everything in an Exchange whose
 * task completes once the response and all its packets are in.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;

namespace NationalInstruments.Skyline.SkylineUtilities.Tests
{
    /// <summary>
    /// The parts of the service host's world the tests play on the RabbitMQ broker on this machine
    /// (SYSTEMLINK_AMQP_HOST, default localhost, as guest, on an exchange of these tests' own).
    /// </summary>
    internal static class Bus
    {
        static Bus()
        {
            // A host already in the environment is kept, and localhost is used only when none is
            // set; the other variables are always overwritten.
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Host, Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host) ?? "localhost");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Port, "5672");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Exchange, "SkylineTests413");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.User, "guest");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Password, "guest");
        }

        /// <summary>
        /// Calling Connect runs the static constructor first, so no other setup is needed.
        /// </summary>
        public static MessageService Connect(string name) => new MessageService(name);
    }

    /// <summary>
    /// Plays the configuration manager: answers a request for sections with those it holds.
    /// </summary>
    internal sealed class ConfigurationManager : IDisposable
    {
        /// <summary>
        /// The field initializer connects before the constructor body registers the binding and the
        /// callback.
        /// </summary>
        private readonly MessageService _bus = Bus.Connect("ConfigurationManager413");

        public ConfigurationManager(string section, Dictionary<string, string> keyValues)
        {
            _bus.Subscriber.RegisterBinding("Configuration", ConfigurationGetSectionKeyValuesRequest.Name);
            _bus.RegisterCallback(typeof(ConfigurationGetSectionKeyValuesRequest), message =>
            {
                var request = new ConfigurationGetSectionKeyValuesRequest(message);
                // Only the configured section is answered; other requested names are dropped, so a
                // request for unknown sections gets an empty list.
                var sections = request.Sections.Where(name => name == section)
                    .Select(name => new SectionKeyValues { Section = name, KeyValues = keyValues }).ToList();
                _bus.PublishResponse(new ConfigurationGetSectionKeyValuesResponse(request, sections));
            });
        }

        public void Dispose() => _bus.Dispose();
    }

    /// <summary>
    /// Plays the web server: hands an HTTP request to a service as an HttpRequestRequest, serves its
    /// body when the service asks for it, acknowledges the response packets that call for it and
    /// puts the response together.
    /// </summary>
    internal sealed class WebServer : IDisposable
    {
        private readonly MessageService _bus = Bus.Connect("WebServer413");
        /// <summary>
        /// Keyed by request id; Send adds each entry before publishing, because the callbacks below
        /// look it up by the id in each message.
        /// </summary>
        private readonly ConcurrentDictionary<string, Exchange> _exchanges = new ConcurrentDictionary<string, Exchange>();

        public WebServer()
        {
            _bus.RegisterCallback(typeof(HttpBodyRequestRoutedMessage), message =>
            {
                var bodyRequest = new HttpBodyRequestRoutedMessage(message);
                // The body stored for this request id is returned whole in one packet message.
                _bus.PublishRoutedMessage(new HttpRequestPacketRoutedMessage(bodyRequest, bodyRequest.DataId, "in-" + bodyRequest.RequestId,
                    0, true, 0, _exchanges[bodyRequest.RequestId].RequestBody));
            });
            _bus.RegisterCallback(typeof(HttpResponseRoutedMessage), message =>
            {
                var response = new HttpResponseRoutedMessage(message);
                _exchanges[response.RequestId].Take(response.Response);
            });
            _bus.RegisterCallback(typeof(HttpResponsePacketRoutedMessage), message =>
            {
                var packet = new HttpResponsePacketRoutedMessage(message);
                // Only the packet whose number equals AckDue is acknowledged; the rest are taken
                // without a reply.
                if (packet.AckDue == packet.PacketNumber)
                {
                    _bus.PublishRoutedMessage(new HttpAcknowledgePacketRoutedMessage(packet, packet.StreamId, packet.PacketNumber, false));
                }
                _exchanges[packet.RequestId].Take(packet);
            });
        }

        /// <summary>
        /// Sends the request; returns the service's first answer (accepted, or why not) and the response to come.
        /// </summary>
        public HttpRequestResponse Send(string handler, Dictionary<string, string> inputs, byte[] body, out Task<Exchange> response, string bodySize = null)
        {
            var requestId = Guid.NewGuid().ToString();
            var exchange = _exchanges[requestId] = new Exchange(body);
            var request = new HttpRequestRequest(requestId, new RequestData { Handler = handler, Inputs = inputs },
                bodySize ?? body.Length.ToString())
            {
                // Routed to the greeter by its service name.
                RoutingKey = MessageHeader.GetRoutingKey(GreeterService.Name, HttpRequestRequest.Name)
            };
            response = exchange.Done.Task;
            // Waits for the service's first reply with a timeout of 10000; a null reply is passed
            // on as null rather than converted.
            return _bus.PublishSynchronousMessage(request, 10000)?.ToHttpRequestResponse();
        }

        public void Dispose() => _bus.Dispose();

        internal sealed class Exchange
        {
            /// <summary>
            /// Sorted by packet number, so Body joins the packets in order whatever order they
            /// arrive in.
            /// </summary>
            private readonly SortedDictionary<int, byte[]> _packets = new SortedDictionary<int, byte[]>();
            /// <summary>
            /// Stays -1 until the packet flagged last arrives.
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
                // Both Take overloads lock the same dictionary, because the response and the
                // packets come in through separate callbacks.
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
                    _lastPacket = packet.IsLastPacket ? packet.PacketNumber : _lastPacket;
                    Complete();
                }
            }

            private void Complete()
            {
                // The task stays pending until the ResponseData is in and, if it has a body, every
                // packet from 0 to the last: with last packet 3, Count must be 4. A response
                // without a body completes as soon as it arrives.
                if (Response == null || (Response.HasResponseBody && (_lastPacket < 0 || _packets.Count != _lastPacket + 1)))
                {
                    return;
                }

                Body = _packets.Values.SelectMany(packet => packet).ToArray();
                // TrySetResult lets a later Complete call pass without throwing once the task is
                // done.
                Done.TrySetResult(this);
            }
        }
    }
}
