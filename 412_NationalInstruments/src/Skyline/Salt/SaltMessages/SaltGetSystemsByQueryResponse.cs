using System.Globalization;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Wire shape of the reply; JSON names are "responseData" and "status".
    /// </summary>
    public class SaltGetSystemsByQueryResponseBody
    {
        /// <summary>
        /// Batch response data; data structure QueryResponseData
        /// </summary>
        [JsonProperty("responseData")]
        public QueryResponseData ResponseData { get; set; }

        /// <summary>
        /// Status of the message receipt; data structure ErrorEntry
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Reply addressed to the requester's ReplyTo; carries data with status, or an Error instead.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltGetSystemsByQueryResponse : ResponseMessage
    {
        /// <summary>
        /// One converter set for the body and both LabVIEW conversions keeps the formats
        /// consistent.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetSystemsByQueryResponse";

        /// <summary>
        /// Used to cache the deserialized message contents.
        /// </summary>
        private SaltGetSystemsByQueryResponseBody _body;

        /// <summary>
        /// Initializes an instance of a SaltGetSystemsByQueryResponse message from a generic message.
        /// </summary>
        /// <param name="message">The generic message to initialize the instance from.</param>
        public SaltGetSystemsByQueryResponse(GenericMessage message) : base(message)
        { }

        /// <summary>
        /// Constructs a response message.
        /// </summary>
        /// <param name="routingSource">The routing source; used to get the routing information for the response.</param>
        /// <param name="responseData"> Batch response data; data structure QueryResponseData in this structure QueryResponseData</param>
        /// <param name="status"> Status of the message receipt; data structure ErrorEntry in this structure ErrorEntry</param>
        public SaltGetSystemsByQueryResponse(IRoutingSource routingSource, QueryResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id is what ties this reply to the original request.
            CorrelationId = routingSource.CorrelationId;
            ResponseData = responseData;
            // Both setters write into the same cached body object that gets serialized.
            Status = status;
        }

        /// <summary>
        /// Constructs a response message.
        /// </summary>
        /// <param name="routingSource">The routing source; used to get the routing information for the response.</param>
        /// <param name="error">The error to send in the response.</param>
        public SaltGetSystemsByQueryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only Error is set; ResponseData and Status stay null in the body.
            Error = error;
        }

        /// <summary>
        /// Batch response data; data structure QueryResponseData
        /// </summary>
        [JsonIgnore]
        public QueryResponseData ResponseData
        {
            get { return MessageBody.ResponseData; }
            set { MessageBody.ResponseData = value; }
        }
        /// <summary>
        /// Status of the message receipt; data structure ErrorEntry
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get { return MessageBody.Status; }
            set { MessageBody.Status = value; }
        }

        /// <summary>
        /// Gets the body of the message as a class instance.
        /// </summary>
        [JsonIgnore]
        private SaltGetSystemsByQueryResponseBody MessageBody
        {
            get
            {
                // Parsed once and cached; later raw-body changes are not seen.
                if (_body == null)
                {
                    var json = BodyString;
                    // An empty or null body yields a body with both members null.
                    _body = string.IsNullOrEmpty(json) ? new SaltGetSystemsByQueryResponseBody() : 
                        JsonConvert.DeserializeObject<SaltGetSystemsByQueryResponseBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, including values set through properties.
            string serializedValue = JsonConvert.SerializeObject(MessageBody, _converters);
            return System.Text.Encoding.UTF8.GetBytes(serializedValue);
        }

        /// <summary>
        /// Converts the raw body in place from bus JSON to LabVIEW JSON without updating this
        /// instance's cache.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetSystemsByQueryResponseBody body = JsonConvert.DeserializeObject<SaltGetSystemsByQueryResponseBody>(str, _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(body, 
                LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv; rewrites the body back into bus JSON.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetSystemsByQueryResponseBody body = JsonConvert.DeserializeObject<SaltGetSystemsByQueryResponseBody>(
                str, 
                LabviewJsonConverter.Instance);
            generic.BodyBytes = 
                System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, 
                _converters));
        }

        /// <summary>
        /// Each field ends with " | "; null values print as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            var bodyMembers = string.Empty;
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData);
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return bodyMembers;
        }
    }
}
