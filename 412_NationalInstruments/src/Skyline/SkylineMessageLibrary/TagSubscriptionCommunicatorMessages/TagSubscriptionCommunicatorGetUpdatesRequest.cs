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
    /// Wire shape of the get-updates request; the JSON key is "subscriptionIds".
    /// </summary>
    public class TagSubscriptionCommunicatorGetUpdatesRequestBody
    {
        [JsonProperty("subscriptionIds")]
        public List<String> SubscriptionIds { get; set; }

    }

    /// <summary>
    /// Requests the pending updates of the given subscriptions
    /// </summary>
    [Message(Name = "TagSubscriptionCommunicatorGetUpdatesRequest")]
    public class TagSubscriptionCommunicatorGetUpdatesRequest : RequestMessage
    {
        /// <summary>
        /// Must match the Message attribute's Name.
        /// </summary>
        public const string Name = "TagSubscriptionCommunicatorGetUpdatesRequest";

        #region Static members

        /// <summary>
        /// Shared converter set for parsing, serialization and LabVIEW conversion.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        #endregion

        /// <summary>
        /// Route used for every request built here; it addresses the TagSubscriptionCommunicator.
        /// </summary>
        private const string RoutingParam = "TagSubscriptionCommunicator";

        #region Instance variables

        private TagSubscriptionCommunicatorGetUpdatesRequestBody _body;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorGetUpdatesRequest"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorGetUpdatesRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagSubscriptionCommunicatorGetUpdatesRequest" /> class.
        /// </summary>
        public TagSubscriptionCommunicatorGetUpdatesRequest(List<String> subscriptionIds)
            : base(Name, "application/json", RoutingParam)
        {
            // Goes through MessageBody so the body exists and is serialized when the message is
            // sent.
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
        private TagSubscriptionCommunicatorGetUpdatesRequestBody MessageBody
        {
            get
            {
                // Parsed once and cached; later writes go to the cached object.
                if (_body == null)
                {
                    string foo = BodyString;
                    // A null or empty body string gives a new body whose list is null.
                    _body = string.IsNullOrEmpty(foo) ? new TagSubscriptionCommunicatorGetUpdatesRequestBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetUpdatesRequestBody>(foo, _converters);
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
            // Plain JSON to LabVIEW-JSON; the converters are applied in the reverse order in
            // FromLv.
            TagSubscriptionCommunicatorGetUpdatesRequestBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetUpdatesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts Labview-JSON into JSON
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reads LabVIEW-JSON and writes plain JSON with the default converters.
            TagSubscriptionCommunicatorGetUpdatesRequestBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorGetUpdatesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // Logs the list's ToString, not the ids themselves.
            result += string.Format(CultureInfo.InvariantCulture, "SubscriptionIds={0} | ", SubscriptionIds);
            return result;
        }

        #endregion
    }
}
