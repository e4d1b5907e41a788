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
    /// Use for a Message intended to be sent over a service-to-service connection as a single
    /// occurance of talk (no response expected) between services. The intended recipient service will use the
    /// "route" header field to properly pass it along to the appropriate services.
    /// </summary>
    [Message(Name = Name)]
    public class TagHistorianAsyncQueryCompleteRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The display name of the message.
        /// </summary>
        public const string Name = "TagHistorianAsyncQueryCompleteRoutedMessage";

        /// <summary>
        /// Holds the parsed body once it has been read or set; null until the first access to
        /// MessageBody.
        /// </summary>
        private TagHistorianAsyncQueryCompleteRoutedMessageBody _body;

        /// <summary>
        /// This constructor is required for deserialization of the message.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [JsonConstructor]
        public TagHistorianAsyncQueryCompleteRoutedMessage(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianAsyncQueryCompleteRoutedMessage"/> class.
        /// </summary>
        /// <param name="routingSource" />
        /// <param name="queryJobs" />
        public TagHistorianAsyncQueryCompleteRoutedMessage(
            IRoutingSource routingSource,
            List<HistoricalTagAsyncQueryJob> queryJobs)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Setting this forces MessageBody to build an empty body first, because a new message
            // has no body string yet.
            QueryJobs = queryJobs;
        }

        /// <summary>
        /// Gets or sets the QueryJobs field in the message body.
        /// </summary>
        [JsonIgnore]
        public List<HistoricalTagAsyncQueryJob> QueryJobs
        {
            // Reading this parses the body on first use, so a malformed JSON body throws here
            // rather than in the constructor.
            get => MessageBody.QueryJobs;
            set => MessageBody.QueryJobs = value;
        }

        [JsonIgnore]
        private TagHistorianAsyncQueryCompleteRoutedMessageBody MessageBody
        {
            get
            {
                // The cached body is always returned after the first access, so later changes to
                // BodyString are not picked up.
                if (_body != null)
                {
                    return _body;
                }
                // An empty or null body string gives an empty body object, so QueryJobs reads as
                // null instead of throwing.
                var stringBody = BodyString;
                _body = string.IsNullOrEmpty(stringBody)
                            ? new TagHistorianAsyncQueryCompleteRoutedMessageBody()
                            : JsonConvert.DeserializeObject<TagHistorianAsyncQueryCompleteRoutedMessageBody>(stringBody, MessageBase.DefaultConverters);
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values set through the properties are what go on the
            // wire.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, MessageBase.DefaultConverters));
        }

        /// <summary>
        /// Rewrites the body bytes in place from the standard JSON form into the LabVIEW form; the
        /// message must hold UTF-8 JSON.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncQueryCompleteRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The reverse of ToLv: reads the LabVIEW form and writes standard JSON back into the same
        /// message.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncQueryCompleteRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        public string GetBodyLogString()
        {
            string ret = string.Empty;
            // The list is formatted with its default ToString, so the log shows the type name and
            // not the job contents.
            ret += string.Format(CultureInfo.InvariantCulture, "QueryJobs={0} | ", QueryJobs);
            return ret;
        }
    }
}
