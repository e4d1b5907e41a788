using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Salt Get Systems Report response message body.
    /// </summary>
    public class SaltGetSystemsReportResponseBody
    {
        /// <summary>
        /// Response data for the systems report request.
        /// </summary>
        [JsonProperty("responseData")]
        public SaltObjects.GetSystemsReportResponseData ResponseData { get; set; }

        /// <summary>
        /// Status of the response.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Salt Get Systems Report response message.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = SaltGetSystemsReportResponse.Name)]
    public class SaltGetSystemsReportResponse : ResponseMessage
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string Name = "SaltGetSystemsReportResponse";

        /// <summary>
        /// Same converters for writing and reading, so responses parse back into the same body
        /// shape.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Filled on first MessageBody access; both ResponseData and Status share this one
        /// instance.
        /// </summary>
        private SaltGetSystemsReportResponseBody _body = null;

        /// <summary>
        /// Constructor to create Message instance from a GenericMessage.
        /// </summary>
        /// <param name="message">Generic message base.</param>
        public SaltGetSystemsReportResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor to create a correctly configured Message with parameters.
        /// </summary>
        /// <param name="routingSource">Incoming routing source to respond to.</param>
        /// <param name="responseData">Response data for the systems report request.</param>
        /// <param name="status">Status of the response.</param>
        public SaltGetSystemsReportResponse(IRoutingSource routingSource, SaltObjects.GetSystemsReportResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Without the correlation id the caller cannot pair this response with its pending
            // request.
            CorrelationId = routingSource.CorrelationId;

            // Both assignments go through MessageBody, so the first creates the empty body and the
            // second reuses it.
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Constructor to create a correctly configured Message with parameters.
        /// </summary>
        /// <param name="routingSource">Incoming routing source to respond to.</param>
        /// <param name="error">An empty Error object only if the execution is successful, otherwise the
        /// Error object with a proper error code and message.</param>
        public SaltGetSystemsReportResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // The error is stored on the base message; ResponseData and Status in the body stay
            // null for this constructor.
            Error = error;
        }

        /// <summary>
        /// Response data for the systems report request.
        /// </summary>
        [JsonIgnoreAttribute]
        public SaltObjects.GetSystemsReportResponseData ResponseData
        {
            get
            {
                return MessageBody.ResponseData;
            }

            set
            {
                MessageBody.ResponseData = value;
            }
        }

        /// <summary>
        /// Status of the response.
        /// </summary>
        [JsonIgnoreAttribute]
        public ErrorEntry Status
        {
            get
            {
                return MessageBody.Status;
            }

            set
            {
                MessageBody.Status = value;
            }
        }

        [JsonIgnoreAttribute]
        private SaltGetSystemsReportResponseBody MessageBody
        {
            get
            {
                // Parsed at most once; edits made through the properties stay in the cached body
                // and are what is sent.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // Empty body text gives an object with null ResponseData and Status instead of
                    // a parse error.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new SaltGetSystemsReportResponseBody();
                    }
                    else
                    {
                        // A malformed body throws here, on the first property read, not when the
                        // message is constructed.
                        _body = JsonConvert.DeserializeObject<SaltGetSystemsReportResponseBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }

        /// <summary>
        /// Serialize the body instance to bytes to be sent on the wire.
        /// </summary>
        /// <returns>The serialized body as bytes.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Post message deserialization function, called by MessageBus when type not known.
        /// </summary>
        /// <param name="generic">the GenericMessage to translate.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the wire JSON to the graphical-programming form and overwrites the message
            // bytes in place.
            var body = JsonConvert.DeserializeObject<SaltGetSystemsReportResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Prepare message for serialization.
        /// </summary>
        /// <param name="generic">the GenericMessage to convert.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv; input must be in the graphical-programming form.
            var body = JsonConvert.DeserializeObject<SaltGetSystemsReportResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Generate a string containing body information. Must be changed manually.
        /// </summary>
        /// <returns>A string ready for logging.</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;

            // Fields are appended in a fixed order with " | " separators, and new body fields must
            // be added here by hand.
            result += string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData);
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);

            return result;
        }
    }
}
