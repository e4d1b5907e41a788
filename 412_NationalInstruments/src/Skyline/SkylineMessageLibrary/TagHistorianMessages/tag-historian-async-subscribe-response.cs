namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    using MessageBus;
    using MessageBus.Interfaces;
    using Newtonsoft.Json;

    /// <summary>
    /// Empty body; this response carries only header data such as the correlation id and any error.
    /// </summary>
    public class TagHistorianAsyncSubscribeResponseBody
    {
    }

    /// <summary>
    /// Use for a Message intended to be sent over a service-to-service connection that will be responding
    /// to a TagHistorianAsyncSubscribeRequestMessage. The message returns a status value, and if necessary
    /// error details can be returned using the given fields.
    /// </summary>
    [Message(Name = Name)]
    public class TagHistorianAsyncSubscribeResponse : ResponseMessage
    {
        /// <summary>
        /// The display name of the message.
        /// </summary>
        public const string Name = "TagHistorianAsyncSubscribeResponse";

        /// <summary>
        /// This constructor is required for deserialization of the message.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [JsonConstructor]
        public TagHistorianAsyncSubscribeResponse(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianAsyncSubscribeResponse"/> class.
        /// </summary>
        /// <param name="routingSource" />
        public TagHistorianAsyncSubscribeResponse(IRoutingSource routingSource)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copies the request's correlation id so the sender can match this response to its
            // request.
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianAsyncSubscribeResponse"/> class with error.
        /// </summary>
        /// <param name="routingSource" />
        /// <param name="error" />
        public TagHistorianAsyncSubscribeResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Same correlation as the success form; the error travels in the base message and not
            // in the body.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }
}
