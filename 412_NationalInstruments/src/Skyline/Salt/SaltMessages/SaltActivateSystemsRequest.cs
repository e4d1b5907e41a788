using Newtonsoft.Json;
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Request message body definition
    /// </summary>
    public class SaltActivateSystemsRequestBody {
        /// <summary>
        /// Request data
        /// </summary>
        [JsonProperty("requestData")]
        public ActivateSystemsRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Request Message of SaltActivateSystems
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltActivateSystemsRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltActivateSystemsRequest";
        /// <summary>
        /// The routing key that every activate request is sent under.
        /// </summary>
        private const string RoutingParam = "Salt";
        /// <summary>
        /// Static converters that fix the standard JSON format for this request.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Set on the first read of MessageBody and reused afterwards.
        /// </summary>
        private SaltActivateSystemsRequestBody _body;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public SaltActivateSystemsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor for messages
        /// </summary>
        /// <param name="requestData"></param>
        public SaltActivateSystemsRequest(ActivateSystemsRequestData requestData) : base(Name, "application/json", RoutingParam)
        {
            // Stored through MessageBody, so a fresh body is created when there is no body string.
            RequestData = requestData;
        }

        /// <summary>
        /// Request data
        /// </summary>
        [JsonIgnore]
        public ActivateSystemsRequestData RequestData
        {
            // The first read of this property deserializes the body and may throw on malformed
            // JSON.
            get { return MessageBody.RequestData; }
            set { MessageBody.RequestData = value; }
        }

        /// <summary>
        /// Request message body definition
        /// </summary>
        [JsonIgnore]
        private SaltActivateSystemsRequestBody MessageBody
        {
            get
            {
                // The body is parsed once; later reads use the cached object.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or missing body string gives an empty body instead of a parse of
                    // empty text. RequestData is then null.
                    _body = string.IsNullOrEmpty(bodyString) ? new SaltActivateSystemsRequestBody() : JsonConvert.DeserializeObject<SaltActivateSystemsRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Get body as bytes
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Property values set on the cached body are what get written to the wire.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Convert message to LabVIEW defined type.
        /// LabVIEW controls and indicators are represented differently across the networks and LabVIEW deserialization does not work correctly.
        /// Because of that we need to convert LabVIEW specific types.
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Reads with the default converters, then writes with the LabVIEW converter. Swapping
            // the two would misread the input.
            var body = JsonConvert.DeserializeObject<SaltActivateSystemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert message from LabVIEW defined type.
        /// LabVIEW controls and indicators are represented differently across the networks and LabVIEW deserialization does not work correctly.
        /// Because of that we need to convert LabVIEW specific types to the standard ones that could be used in C# services.
        /// </summary>
        /// <param name="generic">Generic network message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse conversion: reads the LabVIEW form, writes the standard form, and replaces
            // the body bytes.
            var body = JsonConvert.DeserializeObject<SaltActivateSystemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get body log
        /// </summary>
        public string GetBodyLogString()
        {
            // Invariant-culture formatting keeps the logs consistent across locales.
            return string.Empty
                    + string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData)
                ;
                    }
    }
}
