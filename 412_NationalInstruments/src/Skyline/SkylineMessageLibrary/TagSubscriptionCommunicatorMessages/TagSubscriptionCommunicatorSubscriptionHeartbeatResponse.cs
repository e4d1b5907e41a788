using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    /// <summary>
    /// Wire shape of the heartbeat reply; the JSON key is "invalidSubscriptionIds".
    /// </summary>
    public class TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody
    {
        [JsonProperty("invalidSubscriptionIds")]
        public List<String> InvalidSubscriptionIds { get; set; }

    }

    /// <summary>
    /// Response to subscription heartbeat request
    /// </summary>
    [Message(Name = "TagSubscriptionCommunicatorSubscriptionHeartbeatResponse")]
    public class TagSubscriptionCommunicatorSubscriptionHeartbeatResponse : ResponseMessage
    {
        /// <summary>
        /// Must match the Message attribute's Name.
        /// </summary>
        public const string Name = "TagSubscriptionCommunicatorSubscriptionHeartbeatResponse";


        #region Static members

        /// <summary>
        /// One converter set for parsing, serialization and the LabVIEW conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        #endregion

        #region Instance variables

        private TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody _body;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorSubscriptionHeartbeatResponse"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorSubscriptionHeartbeatResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagSubscriptionCommunicatorSubscriptionHeartbeatResponse" /> class.
        /// </summary>
        public TagSubscriptionCommunicatorSubscriptionHeartbeatResponse(IRoutingSource routingSource, List<String> invalidSubscriptionIds)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Echoing the correlation id lets the sender of the heartbeat pair this reply with it.
            CorrelationId = routingSource.CorrelationId;

            // Setting through MessageBody creates the body, which is then what gets serialized.
            InvalidSubscriptionIds = invalidSubscriptionIds;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorSubscriptionHeartbeatResponse"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorSubscriptionHeartbeatResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // With an error only, the body stays unset and InvalidSubscriptionIds later reads as
            // null.
            Error = error;
        }

        #endregion

        #region Instance properties
        [JsonIgnore]
        public List<String> InvalidSubscriptionIds
        {
            // The first read may parse BodyString; after that the cached body is used.
            get { return MessageBody.InvalidSubscriptionIds; }
            set { MessageBody.InvalidSubscriptionIds = value; }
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
        private TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody MessageBody
        {
            get
            {
                // Built once; after caching, BodyString is no longer consulted by this property.
                if (_body == null)
                {
                    string foo = BodyString;
                    // An empty body string gives a fresh body with a null list instead of failing
                    // to parse.
                    _body = string.IsNullOrEmpty(foo) ? new TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody>(foo, _converters);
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
            // Sends the cached object, including any edits made through the properties.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts JSON into Labview-JSON, since bodies are double-encoded for Labview
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Default converters to read, LabVIEW converter to write; FromLv does the reverse.
            TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts Labview-JSON into JSON
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // The input must already be LabVIEW-JSON, or parsing with this converter fails.
            TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorSubscriptionHeartbeatResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // Prints the list's ToString, not its contents.
            result += string.Format(CultureInfo.InvariantCulture, "InvalidSubscriptionIds={0} | ", InvalidSubscriptionIds);
            return result;
        }

        #endregion
    }
}
