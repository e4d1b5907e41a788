/*
 * Reply to an unregister request, carrying a status code and a single UnregisterMinionData. Reply
 * constructors take the requester's ReplyTo and CorrelationId and set either the data or an Error;
 * the third constructor wraps a GenericMessage that was received. StatusCode and Result delegate
 * to a body that is parsed from BodyString on first use and cached. GetMessageBodyAsBytes
 * serializes that body, and ToLv and FromLv swap a GenericMessage's body between the default
 * converters and the LabVIEW converter.
 */
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.SystemsManagement.MessageObjects;
    using Newtonsoft.Json;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Wire form with "status_code" and "result". Missing fields come back as 0 and null.
    /// </summary>
    public class SystemsManagementUnregisterMinionResponseBody
    {
        /// <summary>
        /// HTTP status code.
        /// </summary>
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("result")]
        public UnregisterMinionData Result { get; set; }
    }

    [NationalInstruments.Skyline.MessageBus.Message(Name = SystemsManagementUnregisterMinionResponse.Name)]
    public class SystemsManagementUnregisterMinionResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SystemsManagementUnregisterMinionResponse";

        /// <summary>
        /// The converters used to serialize and deserialize the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Cached body, built on the first MessageBody read and reused by every later access.
        /// </summary>
        private SystemsManagementUnregisterMinionResponseBody _body;

        public SystemsManagementUnregisterMinionResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// StatusCode is set first, which creates the body, and Result is then stored on it
        /// unchanged. The reply is addressed to routingSource.ReplyTo under the request's
        /// CorrelationId.
        /// </summary>
        public SystemsManagementUnregisterMinionResponse(IRoutingSource routingSource, int statusCode, UnregisterMinionData result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.StatusCode = statusCode;
            this.Result = result;
        }

        /// <summary>
        /// Sets only the Error and never builds the body, so StatusCode reads as 0 if the body
        /// string is empty.
        /// </summary>
        public SystemsManagementUnregisterMinionResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.Error = error;
        }

        /// <summary>
        /// HTTP status code.
        /// </summary>
        [JsonIgnore]
        public int StatusCode
        {
            get
            {
                return this.MessageBody.StatusCode;
            }

            set
            {
                this.MessageBody.StatusCode = value;
            }
        }

        /// <summary>
        /// JsonIgnore leaves serialization of the result to the body class.
        /// </summary>
        [JsonIgnore]
        public UnregisterMinionData Result
        {
            get
            {
                return this.MessageBody.Result;
            }

            set
            {
                this.MessageBody.Result = value;
            }
        }

        [JsonIgnore]
        private SystemsManagementUnregisterMinionResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string jsonString = this.BodyString;
                    // A blank body string yields a new body instead of a parse. Malformed JSON
                    // throws on first property access.
                    this._body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementUnregisterMinionResponseBody() : JsonConvert.DeserializeObject<SystemsManagementUnregisterMinionResponseBody>(jsonString, _converters);
                }

                return this._body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body with the default converters, including any values set
            // after construction.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Converts BodyBytes in place from default-converter JSON to LabVIEW-converter JSON,
            // decoding the bytes as UTF-8.
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementUnregisterMinionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementUnregisterMinionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            // Inverse of ToLv: it reads with the LabVIEW converter and writes with the default
            // converters.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, _converters));
        }

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            bodyString += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", this.StatusCode);
            // Result is formatted by UnregisterMinionData's ToString. A null result leaves the
            // value empty, as in "StatusCode=404 | Result= | ".
            bodyString += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", this.Result);
            return bodyString;
        }
    }
}
