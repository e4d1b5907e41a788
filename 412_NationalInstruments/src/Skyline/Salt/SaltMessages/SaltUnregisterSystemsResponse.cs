using System;
using System.Globalization;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Response Message body definition
    /// </summary>
    public class SaltUnregisterSystemsResponseBody
    {
        /// <summary>
        /// Response data
        /// </summary>
        [JsonProperty("responseData")]
        public UnregisterSystemsResponseData ResponseData { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Response Message of SaltUnregisterSystems
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltUnregisterSystemsResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltUnregisterSystemsResponse";
        /// <summary>
        /// These static converters are used for every parse and write of this message, apart from
        /// the LabVIEW conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// The lazily parsed body. Once set it is reused, and BodyString is not read again.
        /// </summary>
        private SaltUnregisterSystemsResponseBody _body;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public SaltUnregisterSystemsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Create message from Salt Data
        /// </summary>
        /// <param name="routingSource">Request message</param>
        /// <param name="responseData">Response data</param>
        /// <param name="status">Request status</param>
        public SaltUnregisterSystemsResponse(IRoutingSource routingSource, UnregisterSystemsResponseData responseData, ErrorEntry status) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply keeps the request's correlation id and is addressed to its ReplyTo, so the
            // requester can pair it with the request.
            CorrelationId = routingSource.CorrelationId;
            // Both assignments go through MessageBody and so write into the same cached body
            // object.
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Create message from Request and Error
        /// </summary>
        /// <param name="routingSource">Request message</param>
        /// <param name="error">Error</param>
        public SaltUnregisterSystemsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error replies carry no response data or status. Readers should check Error before
            // using ResponseData or Status.
            CorrelationId = routingSource.CorrelationId;
            // The body is left uncreated here; it is only built if a property or the serializer
            // reads it later.
            Error = error;
        }

        /// <summary>
        /// Response Data
        /// </summary>
        [JsonIgnore]
        public UnregisterSystemsResponseData ResponseData
        {
            // The first read triggers deserialization of BodyString, so malformed JSON surfaces
            // here rather than at construction.
            get { return MessageBody.ResponseData; }
            set { MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            // Status is stored in the body beside ResponseData and is serialized under the key
            // "status".
            get { return MessageBody.Status; }
            set { MessageBody.Status = value; }
        }

        /// <summary>
        /// Response message body definition
        /// </summary>
        [JsonIgnore]
        private SaltUnregisterSystemsResponseBody MessageBody
        {
            get
            {
                // This builds or parses the body only once per message instance.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or missing body string yields a new empty body, with ResponseData
                    // and Status both null.
                    _body = string.IsNullOrEmpty(bodyString) ? new SaltUnregisterSystemsResponseBody() : JsonConvert.DeserializeObject<SaltUnregisterSystemsResponseBody>(bodyString, _converters);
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
            // The output reflects the cached object, so property assignments made after
            // construction are included.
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
            // The JSON is parsed in standard form and written in LabVIEW form. The converter order
            // here is the reverse of FromLv's.
            var body = JsonConvert.DeserializeObject<SaltUnregisterSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // This overwrites the generic message's body bytes; the caller's object is changed.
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
            // This reads the LabVIEW representation and emits the default representation used by
            // the C# services.
            var body = JsonConvert.DeserializeObject<SaltUnregisterSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            // The converted bytes replace the original body in place.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get body log
        /// </summary>
        public string GetBodyLogString()
        {
            // Logs both fields with invariant formatting. Reading them here may parse the body on
            // first use.
            return string.Empty
               + string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData)
                + string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status)
            ;
                    }
    }
}
