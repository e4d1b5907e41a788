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
    public class SaltCancelJobResponseBody
    {
        /// <summary>
        /// Status
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Response Message of SaltCancelJob
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltCancelJobResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltCancelJobResponse";
        /// <summary>
        /// Shared converters used by the constructors' serialization and by FromLv's output.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// The lazily created body, which here holds only Status.
        /// </summary>
        private SaltCancelJobResponseBody _body;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"></param>
        public SaltCancelJobResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Create message from Salt Data
        /// </summary>
        /// <param name="routingSource">Request message</param>
        /// <param name="status">Request status</param>
        public SaltCancelJobResponse(IRoutingSource routingSource, ErrorEntry status) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id links this reply to the cancel request it answers.
            CorrelationId = routingSource.CorrelationId;
            // Setting Status creates the body through MessageBody if it does not exist yet.
            Status = status;
        }

        /// <summary>
        /// Create message from Request and Error
        /// </summary>
        /// <param name="routingSource">Request message</param>
        /// <param name="error">Error</param>
        public SaltCancelJobResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error path sets Error and no Status, so Status stays null unless a body string
            // supplies one.
            CorrelationId = routingSource.CorrelationId;
            // The body is never created on this path.
            Error = error;
        }

        /// <summary>
        /// Status
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            // The first access parses BodyString; malformed JSON throws from here.
            get { return MessageBody.Status; }
            set { MessageBody.Status = value; }
        }

        /// <summary>
        /// Response message body definition
        /// </summary>
        [JsonIgnore]
        private SaltCancelJobResponseBody MessageBody
        {
            get
            {
                // The body is parsed once and cached for the lifetime of this instance.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives an empty body, with Status null.
                    _body = string.IsNullOrEmpty(bodyString) ? new SaltCancelJobResponseBody() : JsonConvert.DeserializeObject<SaltCancelJobResponseBody>(bodyString, _converters);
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
            // This serializes the cached body, so a Status assigned after construction is
            // included.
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
            // The message is read in standard form, then written with the LabVIEW converter,
            // replacing the bytes in place.
            var body = JsonConvert.DeserializeObject<SaltCancelJobResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // This parses the LabVIEW form, then writes the standard form, so C# handlers receive
            // the default shape.
            var body = JsonConvert.DeserializeObject<SaltCancelJobResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get body log
        /// </summary>
        public string GetBodyLogString()
        {
            // Only Status is logged, since this response has no response data.
            return string.Empty
               + string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status)
            ;
                    }
    }
}
