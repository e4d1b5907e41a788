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
    public class SaltActivateSystemsResponseBody
    {
        /// <summary>
        /// Status
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Response Message of SaltActivateSystems
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltActivateSystemsResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltActivateSystemsResponse";
        /// <summary>
        /// Converters used for parsing and writing this response's body.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// The cached body holding only Status.
        /// </summary>
        private SaltActivateSystemsResponseBody _body;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public SaltActivateSystemsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Create message from Salt Data
        /// </summary>
        /// <param name="routingSource">Request message</param>
        /// <param name="status">Request status</param>
        public SaltActivateSystemsResponse(IRoutingSource routingSource, ErrorEntry status) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply is addressed to the request's ReplyTo and keeps its correlation id, so the
            // two can be matched.
            CorrelationId = routingSource.CorrelationId;
            // Goes through MessageBody, which creates an empty body when none exists.
            Status = status;
        }

        /// <summary>
        /// Create message from Request and Error
        /// </summary>
        /// <param name="routingSource">Request message</param>
        /// <param name="error">Error</param>
        public SaltActivateSystemsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // On the error path only Error is set; Status stays null unless a body string supplies
            // one.
            CorrelationId = routingSource.CorrelationId;
            // No body is created here.
            Error = error;
        }

        /// <summary>
        /// Status
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            // The first access triggers parsing of BodyString.
            get { return MessageBody.Status; }
            set { MessageBody.Status = value; }
        }

        /// <summary>
        /// Response message body definition
        /// </summary>
        [JsonIgnore]
        private SaltActivateSystemsResponseBody MessageBody
        {
            get
            {
                // The body is parsed at most once per instance.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a new body with Status null.
                    _body = string.IsNullOrEmpty(bodyString) ? new SaltActivateSystemsResponseBody() : JsonConvert.DeserializeObject<SaltActivateSystemsResponseBody>(bodyString, _converters);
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
            // The cached body is serialized, so a Status assigned after construction is included.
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
            // Converts from the standard form to the LabVIEW form, in this fixed order, and
            // overwrites the bytes.
            var body = JsonConvert.DeserializeObject<SaltActivateSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // Converts from the LabVIEW form back to the standard form and overwrites the body in
            // place.
            var body = JsonConvert.DeserializeObject<SaltActivateSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get body log
        /// </summary>
        public string GetBodyLogString()
        {
            // Logs Status with invariant formatting, and parses the body if it has not been parsed
            // yet.
            return string.Empty
               + string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status)
            ;
                    }
    }
}
