using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// Message that represents the body of the HttpRequestResetTimeoutResponse.
    /// </summary>
    public class HttpRequestResetTimeoutResponseBody
    {
    }

    /// <summary>
    /// Message that represents a HttpRequestResetTimeoutResponse.
    /// </summary>
    [Message(Name = HttpRequestResetTimeoutResponse.Name)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1601:PartialElementsMustBeDocumented", Justification = "Documentation in partial element")]
    public class HttpRequestResetTimeoutResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "HttpRequestResetTimeoutResponse";

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequestResetTimeoutResponse"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public HttpRequestResetTimeoutResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequestResetTimeoutResponse"/> class.
        /// </summary>
        /// <param name="routingSource">Routing source to construct Routing header for this response message</param>
        public HttpRequestResetTimeoutResponse(IRoutingSource routingSource)
            : base(HttpRequestResetTimeoutResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id is what lets the requester match this response to its
            // request.
            this.CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequestResetTimeoutResponse"/> class for an error response
        /// </summary>
        /// <param name="routingSource">Routing source to construct Routing header for this response message</param>
        /// <param name="error">Error passed back from the service</param>
        public HttpRequestResetTimeoutResponse(IRoutingSource routingSource, Error error)
            : base(HttpRequestResetTimeoutResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The error response also carries the correlation id, so the requester can still match
            // a failure to its request.
            this.CorrelationId = routingSource.CorrelationId;
            // This constructor sets no body fields; the failure is reported only through Error.
            this.Error = error;
        }
    }
}
