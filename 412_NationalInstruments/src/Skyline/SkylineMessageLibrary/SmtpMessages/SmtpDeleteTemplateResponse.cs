using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// object that represents the Body of the Response sent when a delete occurs.
    /// </summary>
    public class SmtpDeleteTemplateResponseBody
    {
    }

    /// <summary>
    /// The DeleteTemplate response message.
    /// </summary>
    [Message(Name = SmtpDeleteTemplateResponse.Name)]
    public class SmtpDeleteTemplateResponse : ResponseMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpDeleteTemplateResponse";

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpDeleteTemplateResponse"/> class from a generic message.
        /// </summary>
        /// <param name="message">The response message.</param>
        public SmtpDeleteTemplateResponse(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpDeleteTemplateResponse"/> class as the result of a successful operation.
        /// </summary>
        /// <param name="routingSource">Instance of IRoutingSource.</param>
        public SmtpDeleteTemplateResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Even with no payload, a delete reply has to carry the request's CorrelationId so the
            // sender can match it.
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpDeleteTemplateResponse"/> class as the result of a failed operation.
        /// </summary>
        /// <param name="routingSource">Instance of IRoutingSource.</param>
        /// <param name="error">Error returned when the operation failed.</param>
        public SmtpDeleteTemplateResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // A failure is reported only through Error, because the body type declares no fields.
            CorrelationId = routingSource.CorrelationId;

            // The Error is set after CorrelationId; both come from the same routing source.
            Error = error;
        }
    }
}
