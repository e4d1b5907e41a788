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
    public class SaltGetJobsByQueryResponseBody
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
    /// Reply sent to the requester's ReplyTo address; it carries either data and status or an
    /// Error.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltGetJobsByQueryResponse : ResponseMessage
    {
        /// <summary>
        /// Same converters for the body and both LabVIEW conversions so the formats stay matched.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetJobsByQueryResponse";

        /// <summary>
        /// Used to cache the deserialized message contents.
        /// </summary>
        private SaltGetJobsByQueryResponseBody _body;

        /// <summary>
        /// Initializes an instance of a SaltGetJobsByQueryResponse message from a generic message.
        /// </summary>
        /// <param name="message">The generic message to initialize the instance from.</param>
        public SaltGetJobsByQueryResponse(GenericMessage message) : base(message)
        { }

        /// <summary>
        /// Constructs a response message.
        /// </summary>
        /// <param name="routingSource">The routing source; used to get the routing information for the response.</param>
        /// <param name="responseData"> Batch response data; data structure QueryResponseData in this structure QueryResponseData</param>
        /// <param name="status"> Status of the message receipt; data structure ErrorEntry in this structure ErrorEntry</param>
        public SaltGetJobsByQueryResponse(IRoutingSource routingSource, QueryResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester match this reply to its request.
            CorrelationId = routingSource.CorrelationId;
            ResponseData = responseData;
            // Both properties write into one cached body, so they end up in the same JSON object.
            Status = status;
        }

        /// <summary>
        /// Constructs a response message.
        /// </summary>
        /// <param name="routingSource">The routing source; used to get the routing information for the response.</param>
        /// <param name="error">The error to send in the response.</param>
        public SaltGetJobsByQueryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only Error is set here; the body stays unparsed and ResponseData and Status read as
            // null if accessed.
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
        private SaltGetJobsByQueryResponseBody MessageBody
        {
            get
            {
                // Parsed on first access and then cached; later changes to the raw body are not
                // reflected.
                if (_body == null)
                {
                    var json = BodyString;
                    // Empty or null body gives a body with both members null rather than a parse.
                    _body = string.IsNullOrEmpty(json) ? new SaltGetJobsByQueryResponseBody() : 
                        JsonConvert.DeserializeObject<SaltGetJobsByQueryResponseBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes the cached body, including values set through the properties.
            string serializedValue = JsonConvert.SerializeObject(MessageBody, _converters);
            return System.Text.Encoding.UTF8.GetBytes(serializedValue);
        }

        /// <summary>
        /// Converts the raw body in place from bus JSON to LabVIEW JSON; the cached body is not
        /// updated.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetJobsByQueryResponseBody body = JsonConvert.DeserializeObject<SaltGetJobsByQueryResponseBody>(str, _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(body, 
                LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv, turning LabVIEW JSON back into bus JSON in the same message.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetJobsByQueryResponseBody body = JsonConvert.DeserializeObject<SaltGetJobsByQueryResponseBody>(
                str, 
                LabviewJsonConverter.Instance);
            generic.BodyBytes = 
                System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, 
                _converters));
        }

        /// <summary>
        /// Each field is followed by " | ", so output ends with a separator; nulls print as empty.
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
