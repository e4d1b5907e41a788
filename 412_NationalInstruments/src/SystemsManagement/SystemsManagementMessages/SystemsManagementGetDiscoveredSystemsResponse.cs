/*
 * Reply to a discovered-systems request, carrying a status code and a list of SystemData. The
 * reply constructors copy the requester's ReplyTo and CorrelationId and set either the data or an
 * Error. The StatusCode and Result properties delegate to a body object that is parsed from
 * BodyString the first time it is needed and then reused. GetMessageBodyAsBytes writes that body
 * out, and ToLv and FromLv swap a GenericMessage's body bytes between the default converters and
 * the LabVIEW converter.
 */
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.SystemsManagement.MessageObjects;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// Wire form of the reply. A missing "result" array comes back as null and a missing
    /// "status_code" comes back as 0.
    /// </summary>
    public class SystemsManagementGetDiscoveredSystemsResponseBody
    {
        /// <summary>
        /// HTTP status code.
        /// </summary>
        [JsonProperty("status_code")]
        public int StatusCode { get; set; }

        [JsonProperty("result")]
        public List<SystemData> Result { get; set; }
    }

    [NationalInstruments.Skyline.MessageBus.Message(Name = SystemsManagementGetDiscoveredSystemsResponse.Name)]
    public class SystemsManagementGetDiscoveredSystemsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SystemsManagementGetDiscoveredSystemsResponse";

        /// <summary>
        /// The converters used to serialize and deserialize the message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Holds the parsed body after the first MessageBody access. The properties and
        /// GetMessageBodyAsBytes all work on this instance.
        /// </summary>
        private SystemsManagementGetDiscoveredSystemsResponseBody _body;

        public SystemsManagementGetDiscoveredSystemsResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The setters below force MessageBody to be created, so the body exists before the message
        /// is serialized. The list is stored as given, not copied.
        /// </summary>
        public SystemsManagementGetDiscoveredSystemsResponse(IRoutingSource routingSource, int statusCode, List<SystemData> result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            this.CorrelationId = routingSource.CorrelationId;
            this.StatusCode = statusCode;
            this.Result = result;
        }

        /// <summary>
        /// A null routingSource throws while the base arguments are evaluated. StatusCode and
        /// Result are left at whatever an untouched body gives.
        /// </summary>
        public SystemsManagementGetDiscoveredSystemsResponse(IRoutingSource routingSource, Error error)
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
        /// Excluded from Json.NET so the list appears only once, inside the body under "result".
        /// </summary>
        [JsonIgnore]
        public List<SystemData> Result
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
        private SystemsManagementGetDiscoveredSystemsResponseBody MessageBody
        {
            get
            {
                if (this._body == null)
                {
                    string jsonString = this.BodyString;
                    // An empty body string gives a blank body instead of a parse error. A
                    // malformed string makes DeserializeObject throw here on first property
                    // access.
                    this._body = string.IsNullOrEmpty(jsonString) ? new SystemsManagementGetDiscoveredSystemsResponseBody() : JsonConvert.DeserializeObject<SystemsManagementGetDiscoveredSystemsResponseBody>(jsonString, _converters);
                }

                return this._body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Always serializes the cached instance, so values assigned after construction are
            // included.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Decodes BodyBytes as UTF-8, parses with the default converters, and overwrites
            // BodyBytes with the LabVIEW-converter form of the same object.
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementGetDiscoveredSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var messageObj = JsonConvert.DeserializeObject<SystemsManagementGetDiscoveredSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            // The mirror of ToLv. Running ToLv and then FromLv passes the body through both
            // converters in turn.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageObj, _converters));
        }

        public string GetBodyLogString()
        {
            var bodyString = string.Empty;
            bodyString += string.Format(CultureInfo.InvariantCulture, "StatusCode={0} | ", this.StatusCode);
            // Result is formatted with List.ToString, so the log shows the list's type name, not
            // the systems. A null list gives an empty value after "Result=".
            bodyString += string.Format(CultureInfo.InvariantCulture, "Result={0} | ", this.Result);
            return bodyString;
        }
    }
}
