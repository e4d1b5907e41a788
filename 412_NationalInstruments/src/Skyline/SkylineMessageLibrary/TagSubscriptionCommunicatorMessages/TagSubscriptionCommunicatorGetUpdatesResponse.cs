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
    /// Wire shape of the get-updates reply: pending updates plus the ids that were not valid.
    /// </summary>
    public class TagSubscriptionCommunicatorGetUpdatesResponseBody
    {
        [JsonProperty("updates")]
        public List<SubscriptionUpdate> Updates { get; set; }

        [JsonProperty("invalidSubscriptionIds")]
        public List<String> InvalidSubscriptionIds { get; set; }

    }

    /// <summary>
    /// Response to get updates request
    /// </summary>
    [Message(Name = "TagSubscriptionCommunicatorGetUpdatesResponse")]
    public class TagSubscriptionCommunicatorGetUpdatesResponse : ResponseMessage
    {
        /// <summary>
        /// Must match the Message attribute's Name.
        /// </summary>
        public const string Name = "TagSubscriptionCommunicatorGetUpdatesResponse";


        #region Static members

        /// <summary>
        /// Shared converter set, including for SubscriptionUpdate items.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        #endregion

        #region Instance variables

        private TagSubscriptionCommunicatorGetUpdatesResponseBody _body;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorGetUpdatesResponse"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorGetUpdatesResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagSubscriptionCommunicatorGetUpdatesResponse" /> class.
        /// </summary>
        public TagSubscriptionCommunicatorGetUpdatesResponse(IRoutingSource routingSource, List<SubscriptionUpdate> updates,List<String> invalidSubscriptionIds)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Echoing the correlation id is what ties this reply to its request.
            CorrelationId = routingSource.CorrelationId;

            // The first assignment creates the body; both lists then live in the same body object.
            Updates = updates;
            InvalidSubscriptionIds = invalidSubscriptionIds;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorGetUpdatesResponse"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorGetUpdatesResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // An error reply leaves both lists null in the body.
            Error = error;
        }

        #endregion

        #region Instance properties
        [JsonIgnore]
        public List<SubscriptionUpdate> Updates
        {
            // The first read of either property may parse BodyString; both properties share one
            // cached body.
            get { return MessageBody.Updates; }
            set { MessageBody.Updates = value; }
        }

        [JsonIgnore]
        public List<String> InvalidSubscriptionIds
        {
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
        private TagSubscriptionCommunicatorGetUpdatesResponseBody MessageBody
        {
            get
            {
                // Parsed once and cached; later property writes change only this object.
                if (_body == null)
                {
                    string foo = BodyString;
                    // A null or empty body string gives a new body with both lists null.
                    _body = string.IsNullOrEmpty(foo) ? new TagSubscriptionCommunicatorGetUpdatesResponseBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetUpdatesResponseBody>(foo, _converters);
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
            // Serializes the cached body with both lists as they stand now.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts JSON into Labview-JSON, since bodies are double-encoded for Labview
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Default converters to read, LabVIEW converter to write; FromLv reverses this.
            TagSubscriptionCommunicatorGetUpdatesResponseBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetUpdatesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts Labview-JSON into JSON
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // The input must be LabVIEW-JSON for this converter to parse it.
            TagSubscriptionCommunicatorGetUpdatesResponseBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetUpdatesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // Both lists print through ToString, so their items are not shown in the log.
            result += string.Format(CultureInfo.InvariantCulture, "Updates={0} | ", Updates);
            result += string.Format(CultureInfo.InvariantCulture, "InvalidSubscriptionIds={0} | ", InvalidSubscriptionIds);
            return result;
        }

        #endregion
    }
}
