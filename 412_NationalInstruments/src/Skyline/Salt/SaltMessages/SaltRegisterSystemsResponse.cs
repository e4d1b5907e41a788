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
    /// Response Message of SaltRegisterSystems
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltRegisterSystemsResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltRegisterSystemsResponse";
        /// <summary>
        /// The converters are shared by every instance, so the wire format is the same for all
        /// messages of this type.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Holds the parsed body once MessageBody has been read. Later changes to BodyString are
        /// not picked up after this is set.
        /// </summary>
        private SaltRegisterSystemsResponseBody _body;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public SaltRegisterSystemsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Create message from Salt Data
        /// </summary>
        /// <param name="routingSource">Request message</param>
        /// <param name="responseData">Response data</param>
        /// <param name="status">Request status</param>
        public SaltRegisterSystemsResponse(IRoutingSource routingSource, RegisterSystemsResponseData responseData, ErrorEntry status) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copies the request's correlation id so the sender can match this reply to its
            // request. The reply goes to the request's ReplyTo address, set in the base call.
            CorrelationId = routingSource.CorrelationId;
            // This setter goes through MessageBody, so the body object is created before the value
            // is stored.
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Create message from Request and Error
        /// </summary>
        /// <param name="routingSource">Request message</param>
        /// <param name="error">Error</param>
        public SaltRegisterSystemsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only the error is set here and the body is never touched. On this path ResponseData
            // and Status read as null, unless a body string is already present.
            Error = error;
        }

        /// <summary>
        /// Response Data
        /// </summary>
        [JsonIgnore]
        public RegisterSystemsResponseData ResponseData
        {
            // Reading this property parses the body on first use, so even a getter can throw on
            // malformed JSON.
            get { return MessageBody.ResponseData; }
            set { MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get { return MessageBody.Status; }
            set { MessageBody.Status = value; }
        }

        /// <summary>
        /// Response message body definition
        /// </summary>
        [JsonIgnore]
        private SaltRegisterSystemsResponseBody MessageBody
        {
            get
            {
                // The body is parsed at most once; every later read and write uses the cached
                // object.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives an empty body with all members null, so a
                    // message without a body still works. Any other text is parsed with the
                    // default converters.
                    _body = string.IsNullOrEmpty(bodyString) ? new SaltRegisterSystemsResponseBody() : JsonConvert.DeserializeObject<SaltRegisterSystemsResponseBody>(bodyString, _converters);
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
            // The cached body is serialized, so values set through the properties reach the wire
            // even though BodyString was never written.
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
            // The order matters: read with the default converters, then write with the LabVIEW
            // converter. Swapping them would misread the incoming JSON.
            var body = JsonConvert.DeserializeObject<SaltRegisterSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // The generic message is changed in place; its previous body bytes are replaced.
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
            // This is the reverse of ToLv. The body is read in LabVIEW form and written back with
            // the default converters.
            var body = JsonConvert.DeserializeObject<SaltRegisterSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get body log
        /// </summary>
        public string GetBodyLogString()
        {
            // Uses InvariantCulture so log text does not depend on the machine's locale. Calling
            // this parses the body if it has not been parsed yet.
            return string.Empty
               + string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData)
                + string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status)
            ;
                    }
    }
}
