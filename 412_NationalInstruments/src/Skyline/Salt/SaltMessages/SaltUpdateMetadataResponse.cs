using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Defines the body of the <see cref="SaltUpdateMetadataResponse"/> message
    /// </summary>
    public class SaltUpdateMetadataResponseBody
    {
        /// <summary>
        /// Status of the request.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Message for responding to request to update the Salt master metadata.
    /// </summary>
    [Message(Name = Name)]
    public class SaltUpdateMetadataResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltUpdateMetadataResponse";

        /// <summary>
        /// Lazily created body holding Status; it is the object that gets serialized.
        /// </summary>
        private SaltUpdateMetadataResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltUpdateMetadataResponse"/> class
        /// </summary>
        public SaltUpdateMetadataResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltUpdateMetadataResponse"/> class.
        /// </summary>
        public SaltUpdateMetadataResponse(IRoutingSource routingSource, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id from the source ties this reply to its request.
            CorrelationId = routingSource.CorrelationId;
            // Assigning through the property builds the body so the status is included when
            // serialized.
            Status = status;
        }

        /// <summary>
        /// Creates an error response message.
        /// </summary>
        /// <param name="routingSource">The source message.</param>
        /// <param name="error">The error that occurred.</param>
        public SaltUpdateMetadataResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error-only reply: the body is not touched, so Status stays null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Get/set status of the complete response.
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            // The first read on a received message parses BodyString, which can throw on invalid
            // JSON.
            get { return MessageBody.Status; }

            set { MessageBody.Status = value; }
        }

        [JsonIgnore]
        private SaltUpdateMetadataResponseBody MessageBody
        {
            get
            {
                // The parse happens once; the cached body is authoritative afterwards.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A missing body becomes an empty body object instead of a parse attempt on
                    // empty text.
                    _body = string.IsNullOrEmpty(bodyString)
                                ? new SaltUpdateMetadataResponseBody()
                                : JsonConvert.DeserializeObject<SaltUpdateMetadataResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <see cref="IMessage.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body with the default converters, not the original bytes.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Serializes the UpdateMetadataResponseData for LabVIEW deserialization.
        /// </summary>
        /// <param name="generic">Generic message to be serialized.</param>
        public static void ToLv(GenericMessage generic)
        {
            // In-place rewrite of BodyBytes from default JSON to LabVIEW JSON.
            SaltUpdateMetadataResponseBody obj = JsonConvert.DeserializeObject<SaltUpdateMetadataResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Deserializes the UpdateMetadataResponseData from LabVIEW.
        /// </summary>
        /// <param name="generic">Generic message to be deserialized.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse direction: read with the LabVIEW converter, write with the defaults.
            SaltUpdateMetadataResponseBody obj = JsonConvert.DeserializeObject<SaltUpdateMetadataResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // Log format "Status=... | "; a null status prints only the label.
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return result;
        }

        // Converters
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
