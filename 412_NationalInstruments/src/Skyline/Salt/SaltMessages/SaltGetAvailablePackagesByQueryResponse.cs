using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Defines the body of the <see cref="SaltGetAvailablePackagesByQueryResponse"/> message
    /// </summary>
    public class SaltGetAvailablePackagesByQueryResponseBody
    {
        /// <summary>
        /// Data for the response to <see cref="SaltGetAvailablePackagesByQueryRequest"/>.
        /// </summary>
        [JsonProperty("responseData")]
        public GetAvailablePackagesByQueryResponseData ResponseData { get; set; }

        /// <summary>
        /// Status of the request.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Message for responding to request from Salt master for a list of available
    /// packages that can be installed by query.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetAvailablePackagesByQueryResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetAvailablePackagesByQueryResponse";

        /// <summary>
        /// Cached body with ResponseData and Status, serialized as one JSON object.
        /// </summary>
        private SaltGetAvailablePackagesByQueryResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltGetAvailablePackagesByQueryResponse"/> class
        /// </summary>
        public SaltGetAvailablePackagesByQueryResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltGetAvailablePackagesByQueryResponse"/> class.
        /// </summary>
        public SaltGetAvailablePackagesByQueryResponse(IRoutingSource routingSource, GetAvailablePackagesByQueryResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id comes from the request so the requester can match this reply to
            // it.
            CorrelationId = routingSource.CorrelationId;
            // The first setter builds the body; both fields then land on the same instance.
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Creates an error response message.
        /// </summary>
        /// <param name="routingSource">The source message.</param>
        /// <param name="error">The error that occurred.</param>
        public SaltGetAvailablePackagesByQueryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error constructor: the body fields stay null and only Error is set.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Get/set response data for getting all available packages by query
        /// </summary>
        [JsonIgnore]
        public GetAvailablePackagesByQueryResponseData ResponseData
        {
            // Reading on a received message parses BodyString once, which may throw on bad JSON.
            get { return MessageBody.ResponseData; }

            set { MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Get/set status of the response
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            // Shares the cached body with ResponseData, so both reflect a single parse.
            get { return MessageBody.Status; }

            set { MessageBody.Status = value; }
        }

        [JsonIgnore]
        private SaltGetAvailablePackagesByQueryResponseBody MessageBody
        {
            get
            {
                // The body is parsed at most once per message instance.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // Empty body text gives a body with ResponseData and Status both null.
                    _body = string.IsNullOrEmpty(bodyString)
                                ? new SaltGetAvailablePackagesByQueryResponseBody()
                                : JsonConvert.DeserializeObject<SaltGetAvailablePackagesByQueryResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <see cref="IMessage.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body with the default converters, not the received text.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Serializes the GetAvailablePackageByQueryResponse for LabVIEW deserialization.
        /// </summary>
        /// <param name="generic">Generic message to be serialized.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body in place into LabVIEW form: parse with defaults, write with the
            // LabVIEW converter.
            SaltGetAvailablePackagesByQueryResponseBody obj = JsonConvert.DeserializeObject<SaltGetAvailablePackagesByQueryResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Deserializes the GetAvailablePackageByQueryResponse from LabVIEW.
        /// </summary>
        /// <param name="generic">Generic message to be deserialized.</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW JSON in, default JSON out; it must mirror the converters used in ToLv.
            SaltGetAvailablePackagesByQueryResponseBody obj = JsonConvert.DeserializeObject<SaltGetAvailablePackagesByQueryResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // Fields are logged in a fixed order, ResponseData then Status, each ending in " | ".
            result += string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData);
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return result;
        }

        // Converters
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
