namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using MessageBus;
    using MessageBus.JsonConverters;
    using Newtonsoft.Json;
    using TagMessageObjects;

    /// <summary>
    /// Body with a path and the updates to apply to it, sent as "path" and "values".
    /// </summary>
    public class TagHistorianUpdateValuesRequestBody
    {
        /// <summary>
        /// Gets or sets the Path field in the message body.
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the Values field in the message body.
        /// </summary>
        [JsonProperty("values")]
        public List<HistoricalValueUpdate> Values { get; set; }
    }

    /// <summary>
    /// Use for a Message intended to be sent over a service-to-service connection that will result
    /// in one response message. A service expects each request to be terminated with some response
    /// message, with fields containing a return status and any failure data that needs to be relayed
    /// back to the sender.
    /// </summary>
    [Message(Name = Name)]
    public class TagHistorianUpdateValuesRequest : RequestMessage
    {
        /// <summary>
        /// The display name of the message.
        /// </summary>
        public const string Name = "TagHistorianUpdateValuesRequest";
        /// <summary>
        /// Routing value given to the base request, which decides which service receives the update
        /// request.
        /// </summary>
        private const string RoutingParam = "TagHistorian";

        /// <summary>
        /// Holds the parsed body once it has been read or set; null until the first access to
        /// MessageBody.
        /// </summary>
        private TagHistorianUpdateValuesRequestBody _body;

        /// <summary>
        /// This constructor is required for deserialization of the message.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [JsonConstructor]
        public TagHistorianUpdateValuesRequest(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianUpdateValuesRequest"/> class.
        /// </summary>
        /// <param name="path" />
        /// <param name="values" />
        public TagHistorianUpdateValuesRequest(string path, List<HistoricalValueUpdate> values)
            : base(Name, "application/json", RoutingParam)
        {
            // The first setter creates the empty body, and the second setter then writes into that
            // same cached instance.
            Path = path;
            Values = values;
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
        /// Gets or sets the Values field in the message body.
        /// </summary>
        [JsonIgnore]
        public List<HistoricalValueUpdate> Values
        {
            get => MessageBody.Values;
            set => MessageBody.Values = value;
        }

        [JsonIgnore]
        private TagHistorianUpdateValuesRequestBody MessageBody
        {
            get
            {
                // After the first access the cached body is used even if BodyString changes later.
                if (_body != null)
                {
                    return _body;
                }
                // A null or empty body string yields an empty body, so Path and Values then read
                // as null.
                var stringBody = BodyString;
                _body = string.IsNullOrEmpty(stringBody)
                            ? new TagHistorianUpdateValuesRequestBody()
                            : JsonConvert.DeserializeObject<TagHistorianUpdateValuesRequestBody>(stringBody, MessageBase.DefaultConverters);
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
            var body = JsonConvert.DeserializeObject<TagHistorianUpdateValuesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The reverse of ToLv, writing standard JSON back into the same message.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianUpdateValuesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        public string GetBodyLogString()
        {
            string ret = string.Empty;
            // Fields are appended in a fixed order with a " | " separator; the list prints only
            // its type name.
            ret += string.Format(CultureInfo.InvariantCulture, "Path={0} | ", Path);
            ret += string.Format(CultureInfo.InvariantCulture, "Values={0} | ", Values);
            return ret;
        }
    }
}
