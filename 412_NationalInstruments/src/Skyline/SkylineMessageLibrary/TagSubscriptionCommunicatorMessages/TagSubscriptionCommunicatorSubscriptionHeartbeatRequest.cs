using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    /// <summary>
    /// Wire shape of the heartbeat request; the JSON key is "subscriptionIds".
    /// </summary>
    public class TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody
    {
        [JsonProperty("subscriptionIds")]
        public List<String> SubscriptionIds { get; set; }

    }

    /// <summary>
    /// Heartbeat that keeps the given subscriptions alive
    /// </summary>
    [Message(Name = "TagSubscriptionCommunicatorSubscriptionHeartbeatRequest")]
    public class TagSubscriptionCommunicatorSubscriptionHeartbeatRequest : RequestMessage
    {
        /// <summary>
        /// Must match the Message attribute's Name.
        /// </summary>
        public const string Name = "TagSubscriptionCommunicatorSubscriptionHeartbeatRequest";

        #region Static members

        /// <summary>
        /// Same converter set used for parsing, serialization and the LabVIEW conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        #endregion

        /// <summary>
        /// Route used for all heartbeats built here; it addresses the TagSubscriptionCommunicator.
        /// </summary>
        private const string RoutingParam = "TagSubscriptionCommunicator";

        #region Instance variables

        private TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody _body;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorSubscriptionHeartbeatRequest"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorSubscriptionHeartbeatRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagSubscriptionCommunicatorSubscriptionHeartbeatRequest" /> class.
        /// </summary>
        public TagSubscriptionCommunicatorSubscriptionHeartbeatRequest(List<String> subscriptionIds)
            : base(Name, "application/json", RoutingParam)
        {
            // Assigning through MessageBody creates the body object now, so it is what
            // GetMessageBodyAsBytes later serializes.
            SubscriptionIds = subscriptionIds;
        }
        #endregion

        #region Instance properties
        [JsonIgnore]
        public List<String> SubscriptionIds
        {
            get { return MessageBody.SubscriptionIds; }
            set { MessageBody.SubscriptionIds = value; }
        }

        /// <summary>
        /// Strongly typed version of body.
        /// Efficiency is critical, so the message stores both a string and an object body.
        /// The body object can be changed any time the message is being constructed, but
        /// if .BodyString is accessed, it will be deserialized.
        ///
        /// IMPORTANT: do not store references to the Body for later use, it could be
        /// reserialized!
        /// </summary>
        [JsonIgnore]
        private TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody MessageBody
        {
            get
            {
                // Parsed once from BodyString and cached; later property writes change only this
                // object.
                if (_body == null)
                {
                    string foo = BodyString;
                    // A null or empty body string gives a new body with a null id list.
                    _body = string.IsNullOrEmpty(foo) ? new TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody>(foo, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Instance methods

        /// <summary>
        /// Converts the body to JSON bytes for net comms.
        /// </summary>
        /// <returns>The bytes that should be used as the body.</returns>
        protected override byte[]GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so property edits made after construction are sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts JSON into Labview-JSON, since bodies are double-encoded for Labview
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Plain JSON in, LabVIEW-JSON out; the converters must be applied in this order.
            TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts Labview-JSON into JSON
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv: read with the LabVIEW converter, write with the defaults.
            TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscriptionHeartbeatRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // The list prints through its ToString, so individual ids do not appear in the log.
            result += string.Format(CultureInfo.InvariantCulture, "SubscriptionIds={0} | ", SubscriptionIds);
            return result;
        }

        #endregion
    }
}
