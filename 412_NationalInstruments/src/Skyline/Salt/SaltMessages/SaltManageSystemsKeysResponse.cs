using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Defines the body of the <see cref="SaltManageSystemsKeysResponse"/> message
    /// </summary>
    public class SaltManageSystemsKeysResponseBody
    {
        /// <summary>
        /// Status of the request.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Message for responding to request to manage systems known to Salt master system.
    /// This includes signing systems requesting association with Salt master, deleting
    /// systems from the Salt master system, and rejecting systems requesting association
    /// with Salt master, and deleting saltMaster's own key.
    /// </summary>
    [Message(Name = Name)]
    public class SaltManageSystemsKeysResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltManageSystemsKeysResponse";

        /// <summary>
        /// Lazily built body that holds Status; GetMessageBodyAsBytes serializes this instance.
        /// </summary>
        private SaltManageSystemsKeysResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltManageSystemsKeysResponse"/> class
        /// </summary>
        public SaltManageSystemsKeysResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltManageSystemsKeysResponse"/> class.
        /// </summary>
        public SaltManageSystemsKeysResponse(IRoutingSource routingSource, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Carries the request's correlation id so the reply can be paired with its request.
            CorrelationId = routingSource.CorrelationId;
            // The setter creates the body if needed, so this constructor always produces a body
            // holding the status.
            Status = status;
        }

        /// <summary>
        /// Creates an error response message.
        /// </summary>
        /// <param name="routingSource">The source message.</param>
        /// <param name="error">The error that occurred.</param>
        public SaltManageSystemsKeysResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error constructor sets Error only, leaving Status null in the body.
            CorrelationId = routingSource.CorrelationId;
            // Error is kept outside the JSON body, since the body class here has only a status
            // field.
            Error = error;
        }

        /// <summary>
        /// Get/set status of the complete response.
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            // On received messages, the first read parses BodyString and may throw on bad JSON.
            get { return MessageBody.Status; }

            set { MessageBody.Status = value; }
        }

        [JsonIgnore]
        private SaltManageSystemsKeysResponseBody MessageBody
        {
            get
            {
                // Parsed only once per instance; later BodyString changes are ignored.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // An empty body maps to a body object with Status null.
                    _body = string.IsNullOrEmpty(bodyString)
                                ? new SaltManageSystemsKeysResponseBody()
                                : JsonConvert.DeserializeObject<SaltManageSystemsKeysResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <see cref="IMessage.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Re-serializes the cached object with the default converters, not the received text.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Serializes the ManageKeysResponseData for LabVIEW deserialization.
        /// </summary>
        /// <param name="generic">Generic message to be serialized.</param>
        public static void ToLv(GenericMessage generic)
        {
            // In-place conversion to LabVIEW JSON: parse with default converters, write with the
            // LabVIEW converter.
            SaltManageSystemsKeysResponseBody obj = JsonConvert.DeserializeObject<SaltManageSystemsKeysResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Deserializes the ManageKeysResponseData from LabVIEW.
        /// </summary>
        /// <param name="generic">Generic message to be deserialized.</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW JSON is parsed with the LabVIEW converter and written back in default form.
            SaltManageSystemsKeysResponseBody obj = JsonConvert.DeserializeObject<SaltManageSystemsKeysResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // Produces "Status=... | ", with a trailing delimiter kept so it matches the other
            // messages' log format.
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return result;
        }

        // Converters
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
