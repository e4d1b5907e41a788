using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    /// <summary>
    /// No fields: the reply's payload is raw bytes.
    /// </summary>
    public class TagSubscriptionCommunicatorMessageWrapperResponseBody
    {
    }

    /// <summary>
    /// Response to message wrapper
    /// </summary>
    [Message(Name = "TagSubscriptionCommunicatorMessageWrapperResponse")]
    public class TagSubscriptionCommunicatorMessageWrapperResponse : ResponseMessage
    {
        /// <summary>
        /// Must match the Message attribute's Name.
        /// </summary>
        public const string Name = "TagSubscriptionCommunicatorMessageWrapperResponse";


        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorMessageWrapperResponse"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorMessageWrapperResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagSubscriptionCommunicatorMessageWrapperResponse" /> class.
        /// </summary>
        public TagSubscriptionCommunicatorMessageWrapperResponse(IRoutingSource routingSource, byte[]body)
            : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // Echoing the correlation id is what ties this reply to its request.
            CorrelationId = routingSource.CorrelationId;

            // A null payload becomes an empty array, so BodyBytes is never null after this
            // constructor.
            Body = body == null ? new byte[]{} : body;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorMessageWrapperResponse"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorMessageWrapperResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            Error = error;
        }

        /// <summary>
        /// Strongly typed version of body.
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            get { return BodyBytes; }
            set
            {
                // Writes straight to BodyBytes; no JSON body object sits behind it.
                BodyBytes = value;
            }
        }


        /// <summary>
        /// if this is an octet stream, we do not want to parse the body out as json
        /// </summary>
        /// <returns></returns>
        /// <inheritdoc cref = "MessageBase.GetMessageBodyAsBytes" />
        protected override byte[] GetMessageBodyAsBytes() => new byte[] { };
    }
}
