using System.Globalization;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Wire shape of the reply; JSON names are "result" and "status".
    /// </summary>
    public class SaltPutSystemsReportResponseBody
    {
        /// <summary>
        /// Result returned from the request
        /// </summary>
        [JsonProperty("result")]
        public string Result { get; set; }

        /// <summary>
        /// Status of the message receipt; data structure ErrorEntry
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Reply to a report request, addressed to the requester's ReplyTo; holds result and status, or
    /// an Error.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltPutSystemsReportResponse : ResponseMessage
    {
        /// <summary>
        /// One converter set for the body and both LabVIEW conversions keeps the two formats
        /// matched.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltPutSystemsReportResponse";

        /// <summary>
        /// Used to cache the deserialized message contents.
        /// </summary>
        private SaltPutSystemsReportResponseBody _body;

        /// <summary>
        /// Initializes an instance of a SaltPutSystemsReportResponse message from a generic message.
        /// </summary>
        /// <param name="message">The generic message to initialize the instance from.</param>
        public SaltPutSystemsReportResponse(GenericMessage message) : base(message)
        { }

        /// <summary>
        /// Constructs a response message.
        /// </summary>
        /// <param name="routingSource">The routing source; used to get the routing information for the response.</param>
        /// <param name="result"> Result returned from the request</param>
        /// <param name="status"> Status of the message receipt; data structure ErrorEntry in this structure ErrorEntry</param>
        public SaltPutSystemsReportResponse(IRoutingSource routingSource, string result, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id ties this reply to the request that asked for the report.
            CorrelationId = routingSource.CorrelationId;
            Result = result;
            // Both setters fill the same cached body that is serialized on send.
            Status = status;
        }

        /// <summary>
        /// Constructs a response message.
        /// </summary>
        /// <param name="routingSource">The routing source; used to get the routing information for the response.</param>
        /// <param name="error">The error to send in the response.</param>
        public SaltPutSystemsReportResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only Error is set; Result and Status stay null.
            Error = error;
        }

        /// <summary>
        /// Result returned from the request
        /// </summary>
        [JsonIgnore]
        public string Result
        {
            get { return MessageBody.Result; }
            set { MessageBody.Result = value; }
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
        private SaltPutSystemsReportResponseBody MessageBody
        {
            get
            {
                // Parsed on first access and cached; later raw changes are not seen.
                if (_body == null)
                {
                    var json = BodyString;
                    // An empty or null body yields a body with Result and Status null.
                    _body = string.IsNullOrEmpty(json) ? new SaltPutSystemsReportResponseBody() : 
                        JsonConvert.DeserializeObject<SaltPutSystemsReportResponseBody>(json, _converters);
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
        /// Rewrites the raw body in place into LabVIEW JSON; this instance's cache is not updated.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltPutSystemsReportResponseBody body = JsonConvert.DeserializeObject<SaltPutSystemsReportResponseBody>(str, _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(body, 
                LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv, back to bus JSON.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltPutSystemsReportResponseBody body = JsonConvert.DeserializeObject<SaltPutSystemsReportResponseBody>(
                str, 
                LabviewJsonConverter.Instance);
            generic.BodyBytes = 
                System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, 
                _converters));
        }

        /// <summary>
        /// Each field ends with " | "; a null Result prints as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            var bodyMembers = string.Empty;
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", Result);
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return bodyMembers;
        }
    }
}
