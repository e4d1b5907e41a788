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
    public class SaltUnregisterSystemsRequestBody {
        /// <summary>
        /// Request data
        /// </summary>
        [JsonProperty("requestData")]
        public UnregisterSystemsRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Request Message of SaltUnregisterSystems
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltUnregisterSystemsRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltUnregisterSystemsRequest";
        /// <summary>
        /// Routing key passed to the base message, so every request of this type goes to the same
        /// destination.
        /// </summary>
        private const string RoutingParam = "Salt";
        /// <summary>
        /// This shares the serializer settings with the other messages, so the JSON format stays
        /// the same across them.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Cached result of parsing the body. It is filled on the first access to MessageBody and
        /// never refreshed.
        /// </summary>
        private SaltUnregisterSystemsRequestBody _body;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public SaltUnregisterSystemsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor for messages
        /// </summary>
        /// <param name="requestData"></param>
        public SaltUnregisterSystemsRequest(UnregisterSystemsRequestData requestData) : base(Name, "application/json", RoutingParam)
        {
            // The setter goes through MessageBody, which creates an empty body first when no body
            // string exists.
            RequestData = requestData;
        }

        /// <summary>
        /// Request data
        /// </summary>
        [JsonIgnore]
        public UnregisterSystemsRequestData RequestData
        {
            // Both accessors go through the lazy MessageBody, so the first access may deserialize
            // and can throw on malformed JSON.
            get { return MessageBody.RequestData; }
            set { MessageBody.RequestData = value; }
        }

        /// <summary>
        /// Request message body definition
        /// </summary>
        [JsonIgnore]
        private SaltUnregisterSystemsRequestBody MessageBody
        {
            get
            {
                // Parsing happens only once per instance. After that, reads and writes act on the
                // cached object.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string becomes an empty body whose RequestData is null,
                    // rather than a parse of empty text.
                    _body = string.IsNullOrEmpty(bodyString) ? new SaltUnregisterSystemsRequestBody() : JsonConvert.DeserializeObject<SaltUnregisterSystemsRequestBody>(bodyString, _converters);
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
            // This serializes the cached object, not BodyString, so values assigned through
            // RequestData are included.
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
            // The incoming JSON is read in the standard form and rewritten with the LabVIEW
            // converter. The two converter sets must stay in this order.
            var body = JsonConvert.DeserializeObject<SaltUnregisterSystemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // This mirrors ToLv: it reads the LabVIEW form and writes the standard form, replacing
            // the body bytes in place.
            var body = JsonConvert.DeserializeObject<SaltUnregisterSystemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get body log
        /// </summary>
        public string GetBodyLogString()
        {
            // Culture-invariant formatting keeps the log output the same on every locale. A null
            // RequestData prints as an empty value.
            return string.Empty
                    + string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData)
                ;
                    }
    }
}
