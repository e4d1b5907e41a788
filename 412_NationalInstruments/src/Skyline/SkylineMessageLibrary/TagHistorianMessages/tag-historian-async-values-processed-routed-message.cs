namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using MessageBus;
    using MessageBus.Interfaces;
    using MessageBus.JsonConverters;
    using Newtonsoft.Json;
    using TagMessageObjects;

    /// <summary>
    /// Body with one field, sent under the JSON name "values".
    /// </summary>
    public class TagHistorianAsyncValuesProcessedRoutedMessageBody
    {
        /// <summary>
        /// Gets or sets the Values field in the message body.
        /// </summary>
        [JsonProperty("values")]
        public List<HistoricalValue> Values { get; set; }
    }

    /// <summary>
    /// Use for a Message intended to be sent over a service-to-service connection as a single
    /// occurance of talk (no response expected) between services. The intended recipient service will use the
    /// "route" header field to properly pass it along to the appropriate services.
    /// </summary>
    [Message(Name = Name)]
    public class TagHistorianAsyncValuesProcessedRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The display name of the message.
        /// </summary>
        public const string Name = "TagHistorianAsyncValuesProcessedRoutedMessage";

        /// <summary>
        /// Holds the parsed body once it has been read or set; null until the first access to
        /// MessageBody.
        /// </summary>
        private TagHistorianAsyncValuesProcessedRoutedMessageBody _body;

        /// <summary>
        /// This constructor is required for deserialization of the message.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [JsonConstructor]
        public TagHistorianAsyncValuesProcessedRoutedMessage(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianAsyncValuesProcessedRoutedMessage"/> class.
        /// </summary>
        /// <param name="routingSource" />
        /// <param name="values" />
        public TagHistorianAsyncValuesProcessedRoutedMessage(
            IRoutingSource routingSource,
            List<HistoricalValue> values)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Creates an empty body first because a new message has no body string; a null list is
            // kept as null.
            Values = values;
        }

        /// <summary>
        /// Gets or sets the Values field in the message body.
        /// </summary>
        [JsonIgnore]
        public List<HistoricalValue> Values
        {
            // The first read parses BodyString, so invalid JSON throws from this getter.
            get => MessageBody.Values;
            set => MessageBody.Values = value;
        }

        [JsonIgnore]
        private TagHistorianAsyncValuesProcessedRoutedMessageBody MessageBody
        {
            get
            {
                // After the first access the cached body is used even if BodyString changes later.
                if (_body != null)
                {
                    return _body;
                }
                // A null or empty body string yields an empty body, so Values then reads as null.
                var stringBody = BodyString;
                _body = string.IsNullOrEmpty(stringBody)
                            ? new TagHistorianAsyncValuesProcessedRoutedMessageBody()
                            : JsonConvert.DeserializeObject<TagHistorianAsyncValuesProcessedRoutedMessageBody>(stringBody, MessageBase.DefaultConverters);
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values set through the property are what go on the
            // wire.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, MessageBase.DefaultConverters));
        }

        /// <summary>
        /// Rewrites the body bytes in place from standard JSON into the LabVIEW form.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncValuesProcessedRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The reverse of ToLv, writing standard JSON back into the same message.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncValuesProcessedRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        public string GetBodyLogString()
        {
            string ret = string.Empty;
            // The list is formatted with its default ToString, so the log shows the type name and
            // not the values.
            ret += string.Format(CultureInfo.InvariantCulture, "Values={0} | ", Values);
            return ret;
        }
    }
}
