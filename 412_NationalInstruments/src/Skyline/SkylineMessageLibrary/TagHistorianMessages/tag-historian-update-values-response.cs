namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHistorianMessages
{
    using System.Globalization;
    using System.Text;
    using MessageBus;
    using MessageBus.Interfaces;
    using MessageBus.JsonConverters;
    using Newtonsoft.Json;
    using TagMessageObjects;

    /// <summary>
    /// Body carrying per-value errors as "errors"; this is separate from the base response's Error.
    /// </summary>
    public class TagHistorianUpdateValuesResponseBody
    {
        /// <summary>
        /// Gets or sets the Errors field in the message body.
        /// </summary>
        [JsonProperty("errors")]
        public ErrorEntry Errors { get; set; }
    }

    /// <summary>
    /// Use for a Message intended to be sent over a service-to-service connection that will be responding
    /// to a TagHistorianUpdateValuesRequestMessage. The message returns a status value, and if necessary
    /// error details can be returned using the given fields.
    /// </summary>
    [Message(Name = Name)]
    public class TagHistorianUpdateValuesResponse : ResponseMessage
    {
        /// <summary>
        /// The display name of the message.
        /// </summary>
        public const string Name = "TagHistorianUpdateValuesResponse";

        /// <summary>
        /// Holds the parsed body once it has been read or set; null until the first access to
        /// MessageBody.
        /// </summary>
        private TagHistorianUpdateValuesResponseBody _body;

        /// <summary>
        /// This constructor is required for deserialization of the message.
        /// </summary>
        /// <param name="header">Header of the message.</param>
        /// <param name="body">Body of the message.</param>
        [JsonConstructor]
        public TagHistorianUpdateValuesResponse(MessageHeader header, byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianUpdateValuesResponse"/> class.
        /// </summary>
        /// <param name="routingSource" />
        /// <param name="errors" />
        public TagHistorianUpdateValuesResponse(
            IRoutingSource routingSource,
            ErrorEntry errors)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copies the request's correlation id so the sender can match this response to its
            // request.
            CorrelationId = routingSource.CorrelationId;
            // The errors go in the body, unlike the other constructor, which sets the base Error
            // and leaves Errors null.
            Errors = errors;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagHistorianUpdateValuesResponse"/> class.
        /// </summary>
        /// <param name="routingSource" />
        /// <param name="error" />
        public TagHistorianUpdateValuesResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Body Errors stays unset on this path, so it is serialized as null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the Errors field in the message body.
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Errors
        {
            // The first read parses BodyString, so invalid JSON throws from this getter.
            get => MessageBody.Errors;
            set => MessageBody.Errors = value;
        }

        [JsonIgnore]
        private TagHistorianUpdateValuesResponseBody MessageBody
        {
            get
            {
                // After the first access the cached body is used even if BodyString changes later.
                if (_body != null)
                {
                    return _body;
                }
                // A null or empty body string yields an empty body, so Errors then reads as null.
                var stringBody = BodyString;
                _body = string.IsNullOrEmpty(stringBody)
                            ? new TagHistorianUpdateValuesResponseBody()
                            : JsonConvert.DeserializeObject<TagHistorianUpdateValuesResponseBody>(stringBody, MessageBase.DefaultConverters);
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so errors set through the property are what get sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, MessageBase.DefaultConverters));
        }

        /// <summary>
        /// Rewrites the body bytes in place from standard JSON into the LabVIEW form.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianUpdateValuesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The reverse of ToLv, writing standard JSON back into the same message.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TagHistorianUpdateValuesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, DefaultConverters));
        }

        public string GetBodyLogString()
        {
            string ret = string.Empty;
            // Uses ErrorEntry's ToString, and a null value prints as an empty string.
            ret += string.Format(CultureInfo.InvariantCulture, "Errors={0} | ", Errors);
            return ret;
        }
    }
}
