namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    using MessageBus;
    using MessageBus.Interfaces;
    using Newtonsoft.Json;

    /// <summary>
    /// Empty body; only header data such as the correlation id and any error is sent.
    /// </summary>
    public class TagHistorianAsyncUnsubscribeResponseBody
    {
    }

    /// <summary>
    /// Use for a Message intended to be sent over a service-to-service connection that will be responding
    /// to a TagHistorianAsyncUnsubscribeRequestMessage. The message returns a status value, and if necessary
    /// error details can be returned using the given fields.
    /// </summary>
    [Message(Name = Name)]
    public class TagHistorianAsyncUnsubscribeResponse : ResponseMessage
    {
        /// <summary>
        /// The display name of the message.
        /// </summary>
        public const string Name = "TagHistorianAsyncUnsubscribeResponse";

        /// <summary>
        /// This constructor is required for deserialization of the message.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [JsonConstructor]
        public TagHistorianAsyncUnsubscribeResponse(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianAsyncUnsubscribeResponse"/> class.
        /// </summary>
        /// <param name="routingSource" />
        public TagHistorianAsyncUnsubscribeResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copies the request's correlation id so the sender can match this response to its
            // request.
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianAsyncUnsubscribeResponse"/> class with error.
        /// </summary>
        /// <param name="routingSource" />
        /// <param name="error" />
        public TagHistorianAsyncUnsubscribeResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error is set on the base response and not in the body.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }
}
