/*
 * Reply to a register request, carrying a status code and a single RegistrationResult. One
 * constructor builds a success reply and one builds an error reply; both copy the requester's
 * ReplyTo and CorrelationId. The remaining constructor wraps a GenericMessage that was received.
 * StatusCode and Result delegate to a body object that is built from BodyString on first access
 * and kept. GetMessageBodyAsBytes serializes that body, and ToLv and FromLv convert the body bytes
 * of a GenericMessage between the default converters and the LabVIEW converter.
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
    /// Wire form under "status_code" and "result". A missing result deserializes as null and a
    /// missing status as 0.
    /// </summary>
    public class SystemsManagementRegisterMinionResponseBody
    {
        /// <summary>
        /// HTTP status code.
        /// </summary>
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("result")]
        public RegistrationResult Result { get; set; }
    }

    [NationalInstruments.Skyline.MessageBus.Message(Name = SystemsManagementRegisterMinionResponse.Name)]
    public class SystemsManagementRegisterMinionResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SystemsManagementRegisterMinionResponse";

        /// <summary>
        /// The converters used to serialize and deserialize the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Null until MessageBody first runs; afterwards it is the single body instance that the
        /// properties change.
        /// </summary>
        private SystemsManagementRegisterMinionResponseBody _body;

        public SystemsManagementRegisterMinionResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Setting StatusCode creates the body, then Result is stored on it as given. The reply
        /// goes to routingSource.ReplyTo under the request's CorrelationId.
        /// </summary>
        public SystemsManagementRegisterMinionResponse(IRoutingSource routingSource, int statusCode, RegistrationResult result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.StatusCode = statusCode;
            this.Result = result;
        }

        /// <summary>
        /// Carries only the Error. The body is not built here, so StatusCode reads as 0 when the
        /// body string is empty.
        /// </summary>
        public SystemsManagementRegisterMinionResponse(IRoutingSource routingSource, Error error)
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
        /// JsonIgnore leaves the wire name to the body class's "result" property.
        /// </summary>
        [JsonIgnore]
        public RegistrationResult Result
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
        private SystemsManagementRegisterMinionResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string jsonString = this.BodyString;
                    // Empty or null text yields a new body instead of a parse. Malformed JSON
                    // throws on the first property access, not in the GenericMessage constructor.
                    this._body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementRegisterMinionResponseBody() : JsonConvert.DeserializeObject<SystemsManagementRegisterMinionResponseBody>(jsonString, _converters);
                }

                return this._body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes the cached body with the default converters.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Converts in place from default-converter JSON to LabVIEW-converter JSON. BodyBytes
            // is expected to be UTF-8 JSON.
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementRegisterMinionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementRegisterMinionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            // Inverse of ToLv: it parses with the LabVIEW converter and serializes with the
            // default converters.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, _converters));
        }

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            bodyString += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", this.StatusCode);
            // Result is formatted by RegistrationResult's own ToString. Null prints as nothing,
            // for example "StatusCode=0 | Result= | ".
            bodyString += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", this.Result);
            return bodyString;
        }
    }
}
