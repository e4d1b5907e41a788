using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagSubscriptionCommunicatorMessages
{
    /// <summary>
    /// Wire shape of a pushed update; the JSON key is "updates".
    /// </summary>
    public class TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody
    {
        [JsonProperty("updates")]
        public List<SubscriptionUpdate> Updates { get; set; }

    }

    /// <summary>
    /// Sent when new update is detected from Tag Http
    /// </summary>
    [Message(Name = "TagSubscriptionCommunicatorPushedUpdateRoutedMessage")]
    public class TagSubscriptionCommunicatorPushedUpdateRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Must match the Message attribute's Name.
        /// </summary>
        public const string Name = "TagSubscriptionCommunicatorPushedUpdateRoutedMessage";

        #region Static members

        /// <summary>
        /// Shared converter set, including for SubscriptionUpdate items.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        #endregion

        #region Instance variables

        private TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody _body;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TagSubscriptionCommunicatorPushedUpdateRoutedMessage"/> class.
        /// </summary>
        public TagSubscriptionCommunicatorPushedUpdateRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "TagSubscriptionCommunicatorPushedUpdateRoutedMessage" /> class.
        /// </summary>
        public TagSubscriptionCommunicatorPushedUpdateRoutedMessage(IRoutingSource routingSource, List<SubscriptionUpdate> updates)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Unlike the responses here, no correlation id is copied; only ReplyTo is taken from
            // the routing source, as the destination.
            Updates = updates;
        }
        #endregion

        #region Instance properties
        [JsonIgnore]
        public List<SubscriptionUpdate> Updates
        {
            get { return MessageBody.Updates; }
            set { MessageBody.Updates = value; }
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
        private TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody MessageBody
        {
            get
            {
                // Parsed once and cached; later edits go to this object.
                if (_body == null)
                {
                    string foo = BodyString;
                    // A null or empty body string gives a new body with a null update list.
                    _body = string.IsNullOrEmpty(foo) ? new TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody() : JsonConvert.DeserializeObject<TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody>(foo, _converters);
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
            // Serializes the cached body, so edits made through the property are sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts JSON into Labview-JSON, since bodies are double-encoded for Labview
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Plain JSON to LabVIEW-JSON; FromLv applies the converters in reverse.
            TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts Labview-JSON into JSON
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reads LabVIEW-JSON and writes plain JSON.
            TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody body = JsonConvert.DeserializeObject<TagSubscriptionCommunicatorPushedUpdateRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            string result = string.Empty;
            // The list prints through ToString, not its individual updates.
            result += string.Format(CultureInfo.InvariantCulture, "Updates={0} | ", Updates);
            return result;
        }

        #endregion
    }
}
