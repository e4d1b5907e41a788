/*
 * Defines a service exported through MEF for the host tests. GreeterService reads a Greeting value
 * from its configuration section, answers GreetRequest messages on the bus with GreetResponse, and
 * serves the IGreeterWebService methods over HTTP through an HttpHandler. The assembly attribute
 * turns off xUnit's parallel runs, so the test classes never use the bus at the same time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Threading;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using NationalInstruments.Skyline.SkylineUtilities;
using NationalInstruments.Skyline.SkylineUtilities.WebServices;

[assembly: ParticipatesInComposition]
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Skyline.SkylineUtilities.Tests
{
    public interface IGreeterWebService
    {
        /// <summary>
        /// The HttpRequestData attribute marks body as the request's data parameter, unlike times.
        /// </summary>
        GreetingBody Greet(IHttpRequest request, int times, [HttpRequestData] GreetingBody body);

        byte[] Download(IHttpRequest request, int size);
    }

    public class GreetingBody
    {
        public string Name { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// A small service as a service's assembly exports it: configured with its greeting, it greets
    /// over the bus (<see cref="GreetRequest"/>) and over HTTP.
    /// </summary>
    [Export(typeof(ManagedServiceBase))]
    [ExportMetadata("ServiceName", Name)]
    [ExportMetadata("Option", "-g")]
    public class GreeterService : ManagedServiceBase, IGreeterWebService
    {
        public const string Name = "Greeter413";

        private readonly HttpHandler<IGreeterWebService> _httpHandler;
        private string _greeting;

        [ImportingConstructor]
        public GreeterService([Import] ManualResetEvent shutdownEvent)
            : base(new ManagedServiceBuilder(Name) { ConfigurationSections = new List<string> { Name } }, shutdownEvent)
        {
            RegisterWorkSubscriberCallback(typeof(GreetRequest), message =>
            {
                var request = new GreetRequest(message);
                PublishResponse(new GreetResponse(request, Greeting(request.Text)));
            });
            // The HttpHandler takes the service's bus, its subscribers and this object as the
            // implementation, and it is created before Initialize is called.
            _httpHandler = new HttpHandler<IGreeterWebService>(MessageService, WorkSubscriber, InstanceSubscriber, this);
            Initialize();
        }

        public GreetingBody Greet(IHttpRequest request, int times, [HttpRequestData] GreetingBody body)
        {
            // With greeting Hi, name Ann and times 2, the message is "Hi, Ann! Hi, Ann!".
            return new GreetingBody { Message = string.Join(" ", Enumerable.Repeat(Greeting(body.Name), times)) };
        }

        public byte[] Download(IHttpRequest request, int size)
        {
            // A negative size becomes a SkylineException carrying InvalidQueryParameter, which the
            // tests expect to reach the web server as status 400.
            if (size < 0)
            {
                throw new SkylineException(new Error(WebServicesErrorCodes.InvalidQueryParameter, "size"));
            }
            // Bytes cycle through 0 to 250, so byte 251 is 0 again; the tests rebuild the same
            // sequence to check order.
            return Enumerable.Range(0, size).Select(i => (byte)(i % 251)).ToArray();
        }

        protected override Error TrySetConfiguration(List<SectionKeyValues> sections)
        {
            _greeting = ConfigurationManagerService.GetValue(ConfigurationManagerService.GetSection(sections, Name), "Greeting", (string)null);
            // A null Greeting, whether the section or the key is missing, is reported as
            // MissingRequiredJsonKey; returning null accepts the configuration.
            return _greeting == null ? new Error(WebServicesErrorCodes.MissingRequiredJsonKey, "Greeting") : null;
        }

        protected override void Dispose(bool disposing)
        {
            _httpHandler.Dispose();
            base.Dispose(disposing);
        }

        private string Greeting(string name) => _greeting + ", " + name + "!";
    }

    /// <summary>
    /// The greeter's bus request and response: a name, and the greeting for it.
    /// </summary>
    [Message(Name = Name)]
    public class GreetRequest : RequestMessage
    {
        public const string Name = "GreetRequest";

        /// <summary>
        /// Routed to the greeter by its service name; the text becomes the UTF-8 body.
        /// </summary>
        public GreetRequest(string text) : base(Name, "text/plain", GreeterService.Name)
        {
            BodyBytes = Encoding.UTF8.GetBytes(text);
        }

        public GreetRequest(GenericMessage message) : base(message)
        {
        }

        public string Text => BodyString;
    }

    [Message(Name = Name)]
    public class GreetResponse : ResponseMessage
    {
        public const string Name = "GreetResponse";

        /// <summary>
        /// Sent to the request's ReplyTo with its CorrelationId, so the requester can match the
        /// answer to its request.
        /// </summary>
        public GreetResponse(GreetRequest request, string text) : base(Name, "text/plain", request.ReplyTo)
        {
            CorrelationId = request.CorrelationId;
            BodyBytes = Encoding.UTF8.GetBytes(text);
        }

        public GreetResponse(GenericMessage message) : base(message)
        {
        }

        public string Text => BodyString;
    }
}
