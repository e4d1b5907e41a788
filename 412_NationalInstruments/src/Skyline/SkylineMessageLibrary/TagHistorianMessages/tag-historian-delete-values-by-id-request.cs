namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using MessageBus;
    using MessageBus.JsonConverters;
    using Newtonsoft.Json;

    /// <summary>
    /// Body naming a path and the ids of the values to delete, sent as "path" and "ids".
    /// </summary>
    public class TagHistorianDeleteValuesByIdRequestBody
    {
        /// <summary>
        /// Gets or sets the Path field in the message body.
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the IDs field in the message body.
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
    }

    /// <summary>
    /// Use for a Message intended to be sent over a service-to-service connection that will result
    /// in one response message. A service expects each request to be terminated with some response
    /// message, with fields containing a return status and any failure data that needs to be relayed
    /// back to the sender.
    /// </summary>
    [Message(Name = Name)]
    public class TagHistorianDeleteValuesByIdRequest : RequestMessage
    {
        /// <summary>
        /// The display name of the message.
        /// </summary>
        public const string Name = "TagHistorianDeleteValuesByIdRequest";
        /// <summary>
        /// Routing value given to the base request, which decides which service receives the delete
        /// request.
        /// </summary>
        private const string RoutingParam = "TagHistorian";

        /// <summary>
        /// Holds the parsed body once it has been read or set; null until the first access to
        /// MessageBody.
        /// </summary>
        private TagHistorianDeleteValuesByIdRequestBody _body;

        /// <summary>
        /// This constructor is required for deserialization of the message.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [JsonConstructor]
        public TagHistorianDeleteValuesByIdRequest(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianDeleteValuesByIdRequest"/> class.
        /// </summary>
        /// <param name="path" />
        /// <param name="ids" />
        public TagHistorianDeleteValuesByIdRequest(string path, List<string> ids)
            : base(Name, "application/json", RoutingParam)
        {
            // The first setter creates the empty body, and the second setter then writes into that
            // same cached instance.
            Path = path;
            Ids = ids;
        }

        /// <summary>
        /// Gets or sets the Path field in the message body.
        /// </summary>
        [JsonIgnore]
        public string Path
        {
            // The first read parses BodyString, so invalid JSON throws from this getter.
            get => MessageBody.Path;
            set => MessageBody.Path = value;
        }

        /// <summary>
        /// Gets or sets the IDs field in the message body.
        /// </summary>
        [JsonIgnore]
        public List<string> Ids
        {
            get => MessageBody.Ids;
            set => MessageBody.Ids = value;
        }

        [JsonIgnore]
        private TagHistorianDeleteValuesByIdRequestBody MessageBody
        {
            get
            {
                // After the first access the cached body is used even if BodyString changes later.
                if (_body != null)
                {
                    return _body;
                }
                // A null or empty body string yields an empty body, so Path and Ids then read as
                // null.
                var stringBody = BodyString;
                _body = string.IsNullOrEmpty(stringBody)
                            ? new TagHistorianDeleteValuesByIdRequestBody()
                            : JsonConvert.DeserializeObject<TagHistorianDeleteValuesByIdRequestBody>(stringBody, MessageBase.DefaultConverters);
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so both fields set through the properties are what get
            // sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, MessageBase.DefaultConverters));
        }

        /// <summary>
        /// Rewrites the body bytes in place from standard JSON into the LabVIEW form.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianDeleteValuesByIdRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The reverse of ToLv, writing standard JSON back into the same message.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianDeleteValuesByIdRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        public string GetBodyLogString()
        {
            string ret = string.Empty;
            ret += string.Format(CultureInfo.InvariantCulture, "Path={0} | ", Path);
            // The id list is formatted with its default ToString, so the log shows the type name
            // and not the ids.
            ret += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            return ret;
        }
    }
}
