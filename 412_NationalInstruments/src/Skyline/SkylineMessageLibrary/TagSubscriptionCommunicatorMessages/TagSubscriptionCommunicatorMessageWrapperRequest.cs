using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    /// <summary>
    /// No fields: the payload of this message is raw bytes, not JSON.
    /// </summary>
    public class TagSubscriptionCommunicatorMessageWrapperRequestBody
    {
    }

    /// <summary>
    /// Message to wrap another message so that the TagSubscriptionCommunicator can check if it might be applicable for a subscription.
    ///   If the message is applicable to a subscription, then an update will be send to the apropriate subscribers.  All messages will regardless of their
    ///   applicability get forwarded to the appropriate TagHttp instnaces.
    /// </summary>
    [Message(Name = "TagSubscriptionCommunicatorMessageWrapperRequest")]
    public class TagSubscriptionCommunicatorMessageWrapperRequest : RequestMessage
    {
        /// <summary>
        /// Must match the Message attribute's Name.
        /// </summary>
        public const string Name = "TagSubscriptionCommunicatorMessageWrapperRequest";

        /// <summary>
        /// Route used for every wrapper built here; it addresses the TagSubscriptionCommunicator.
        /// </summary>
        private const string RoutingParam = "TagSubscriptionCommunicator";

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorMessageWrapperRequest"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorMessageWrapperRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagSubscriptionCommunicatorMessageWrapperRequest" /> class.
        /// </summary>
        public TagSubscriptionCommunicatorMessageWrapperRequest(byte[] body)
            : base(Name, "application/octet-stream", RoutingParam)
        {
            // A null payload becomes an empty array, so BodyBytes is never null after this
            // constructor.
            Body = body == null ? new byte[]{} : body;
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
                // The setter does not replace null, so null can still be assigned here after
                // construction.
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
