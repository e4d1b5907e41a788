using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Salt Get Systems Report request message body.
    /// </summary>
    public class SaltGetSystemsReportRequestBody
    {
        /// <summary>
        /// Request data for which the report is generated.
        /// </summary>
        [JsonProperty("requestData")]
        public SaltObjects.GetSystemsReportRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Salt Get Systems Report request message.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = SaltGetSystemsReportRequest.Name)]
    public class SaltGetSystemsReportRequest : RequestMessage
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string Name = "SaltGetSystemsReportRequest";
        /// <summary>
        /// Requests are addressed by this routing parameter rather than by a reply address, unlike
        /// responses, which go to the caller's ReplyTo.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Shared by serialization and lazy parsing so the request round-trips with the same JSON
        /// rules.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;

        private SaltGetSystemsReportRequestBody _body = null;

        /// <summary>
        /// Constructor to create Message instance from a GenericMessage.
        /// </summary>
        /// <param name="message">Generic message base.</param>
        public SaltGetSystemsReportRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor to properly set required parameters and default values where appropriate.
        /// </summary>
        /// <param name="requestData">Request data for which the report is generated.</param>
        public SaltGetSystemsReportRequest(SaltObjects.GetSystemsReportRequestData requestData) : base(Name, "application/json", RoutingParam)
        {
            // Setting the property forces MessageBody to create an empty body first, because
            // BodyString is still empty at this point.
            RequestData = requestData;
        }

        /// <summary>
        /// Request data for which the report is generated.
        /// </summary>
        [JsonIgnoreAttribute]
        public SaltObjects.GetSystemsReportRequestData RequestData
        {
            get
            {
                return MessageBody.RequestData;
            }

            set
            {
                MessageBody.RequestData = value;
            }
        }

        [JsonIgnoreAttribute]
        private SaltGetSystemsReportRequestBody MessageBody
        {
            get
            {
                // Only the first access parses; later reads and writes of RequestData go through
                // this cached instance.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // An empty body string yields an object with null RequestData rather than an
                    // error.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new SaltGetSystemsReportRequestBody();
                    }
                    else
                    {
                        // Invalid JSON makes the RequestData getter throw on first use.
                        _body = JsonConvert.DeserializeObject<SaltGetSystemsReportRequestBody>(bodyString, _converters);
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
            // The body is rewritten in place for the graphical-programming side; the original wire
            // bytes are lost after this call.
            var body = JsonConvert.DeserializeObject<SaltGetSystemsReportRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Prepare message for serialization.
        /// </summary>
        /// <param name="generic">the GenericMessage to convert.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Expects graphical-programming JSON; feeding it wire-form bytes may not restore the
            // same body.
            var body = JsonConvert.DeserializeObject<SaltGetSystemsReportRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Generate a string containing body information. Must be changed manually.
        /// </summary>
        /// <returns>A string ready for logging.</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;

            // RequestData is formatted with its own ToString, so the log shows only what that type
            // provides; null prints as an empty value.
            result += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);

            return result;
        }
    }
}
