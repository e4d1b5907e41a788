namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using MessageBus;
    using MessageBus.JsonConverters;
    using Newtonsoft.Json;

    /// <summary>
    /// Body with one field, sent under the JSON name "searchPaths", the same shape as the subscribe
    /// body.
    /// </summary>
    public class TagHistorianAsyncUnsubscribeRequestBody
    {
        /// <summary>
        /// Gets or sets the SearchPaths field in the message body.
        /// </summary>
        [JsonProperty("searchPaths")]
        public List<string> SearchPaths { get; set; }
    }

    /// <summary>
    /// Use for a Message intended to be sent over a service-to-service connection that will result
    /// in one response message. A service expects each request to be terminated with some response
    /// message, with fields containing a return status and any failure data that needs to be relayed
    /// back to the sender.
    /// </summary>
    [Message(Name = Name)]
    public class TagHistorianAsyncUnsubscribeRequest : RequestMessage
    {
        /// <summary>
        /// The display name of the message.
        /// </summary>
        public const string Name = "TagHistorianAsyncUnsubscribeRequest";
        /// <summary>
        /// Routing value given to the base request, which decides which service receives the
        /// unsubscribe request.
        /// </summary>
        private const string RoutingParam = "TagHistorian";

        /// <summary>
        /// Holds the parsed body once it has been read or set; null until the first access to
        /// MessageBody.
        /// </summary>
        private TagHistorianAsyncUnsubscribeRequestBody _body;

        /// <summary>
        /// This constructor is required for deserialization of the message.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [JsonConstructor]
        public TagHistorianAsyncUnsubscribeRequest(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianAsyncUnsubscribeRequest"/> class.
        /// </summary>
        /// <param name="searchPaths" />
        public TagHistorianAsyncUnsubscribeRequest(List<string> searchPaths)
            : base(Name, "application/json", RoutingParam)
        {
            // Creates an empty body first because a new request has no body string; a null list is
            // kept as null.
            SearchPaths = searchPaths;
        }

        /// <summary>
        /// Gets or sets the SearchPaths field in the message body.
        /// </summary>
        [JsonIgnore]
        public List<string> SearchPaths
        {
            // The first read parses BodyString, so invalid JSON throws from this getter.
            get => MessageBody.SearchPaths;
            set => MessageBody.SearchPaths = value;
        }

        [JsonIgnore]
        private TagHistorianAsyncUnsubscribeRequestBody MessageBody
        {
            get
            {
                // After the first access the cached body is used even if BodyString changes later.
                if (_body != null)
                {
                    return _body;
                }
                // A null or empty body string yields an empty body, so SearchPaths then reads as
                // null.
                var stringBody = BodyString;
                _body = string.IsNullOrEmpty(stringBody)
                            ? new TagHistorianAsyncUnsubscribeRequestBody()
                            : JsonConvert.DeserializeObject<TagHistorianAsyncUnsubscribeRequestBody>(stringBody, MessageBase.DefaultConverters);
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so paths set through the property are what get sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, MessageBase.DefaultConverters));
        }

        /// <summary>
        /// Rewrites the body bytes in place from standard JSON into the LabVIEW form.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncUnsubscribeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The reverse of ToLv, writing standard JSON back into the same message.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianAsyncUnsubscribeRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        public string GetBodyLogString()
        {
            string ret = string.Empty;
            // The list is formatted with its default ToString, so the log shows the type name and
            // not the paths.
            ret += string.Format(CultureInfo.InvariantCulture, "SearchPaths={0} | ", SearchPaths);
            return ret;
        }
    }
}
