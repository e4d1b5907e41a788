using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Defines the body of the <see cref="SaltGetSystemsKeysResponse"/> message
    /// </summary>
    public class SaltGetSystemsKeysResponseBody
    {
        /// <summary>
        /// Data for the response to <see cref="SaltGetSystemsKeysRequest"/>.
        /// </summary>
        [JsonProperty("responseData")]
        public GetSystemsKeysResponseData ResponseData { get; set; }

        /// <summary>
        /// Status of the request.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Message for responding to request for systems currently known to Salt master system.
    /// This includes systems requesting association with Salt master and systems associated
    /// with Salt master. Contains all known system keys, including observed, rejected and
    /// signed.  
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetSystemsKeysResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetSystemsKeysResponse";

        /// <summary>
        /// Cached body, built on first access to MessageBody and reused afterwards, so property
        /// writes accumulate on the one instance that GetMessageBodyAsBytes serializes.
        /// </summary>
        private SaltGetSystemsKeysResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltGetSystemsKeysResponse"/> class
        /// </summary>
        public SaltGetSystemsKeysResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltGetSystemsKeysResponse"/> class.
        /// </summary>
        public SaltGetSystemsKeysResponse(IRoutingSource routingSource, GetSystemsKeysResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id from the source lets the requester match this reply to
            // its request; ReplyTo was already taken from the same source in the base call.
            CorrelationId = routingSource.CorrelationId;
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Creates an error response message.
        /// </summary>
        /// <param name="routingSource">The source message.</param>
        /// <param name="error">The error that occurred.</param>
        public SaltGetSystemsKeysResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only Error is set here, so the body stays unbuilt until something reads ResponseData
            // or Status.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Get/set response data
        /// </summary>
        [JsonIgnore]
        public GetSystemsKeysResponseData ResponseData
        {
            // Reading through MessageBody may parse BodyString on first use, so a getter can throw
            // if the received body is malformed JSON.
            get { return MessageBody.ResponseData; }

            set { MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Get/set status
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get { return MessageBody.Status; }

            set { MessageBody.Status = value; }
        }

        [JsonIgnore]
        private SaltGetSystemsKeysResponseBody MessageBody
        {
            get
            {
                // The body is parsed at most once per instance; after that, later changes to
                // BodyString are not seen here.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // An empty or null body gives an empty body object with null fields instead of
                    // a parse attempt.
                    _body = string.IsNullOrEmpty(bodyString)
                                ? new SaltGetSystemsKeysResponseBody()
                                : JsonConvert.DeserializeObject<SaltGetSystemsKeysResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <see cref="IMessage.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so a message received and never touched is parsed and
            // re-serialized here rather than passed through byte for byte.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Serializes the GetSystemsKeysResponseData for LabVIEW deserialization.
        /// </summary>
        /// <param name="generic">Generic message to be serialized.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body in place: bus JSON is read with the default converters and written
            // with the LabVIEW converter, so the same GenericMessage leaves in LabVIEW form.
            SaltGetSystemsKeysResponseBody obj = JsonConvert.DeserializeObject<SaltGetSystemsKeysResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Deserializes the GetSystemsKeysResponseData from LabVIEW.
        /// </summary>
        /// <param name="generic">Generic message to be deserialized.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv: LabVIEW JSON in, default-converter JSON out, replacing BodyBytes.
            SaltGetSystemsKeysResponseBody obj = JsonConvert.DeserializeObject<SaltGetSystemsKeysResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
        }

        /// <summary>
        /// Returns string log string containing label and then object string
        /// formatted with pipe delimiter
        /// </summary>
        /// <returns>Label and object string</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;
            // Fields are written in a fixed order, each followed by " | ", so "ResponseData=x |
            // Status=y | " always ends with the delimiter.
            result += string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData);
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return result;
        }

        // Converters
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
