/*
 * Wraps the reply to a test-email request. The reply carries either an SmtpErrorInformation
 * describing how the send went, or a message-level Error. Reply constructors take ReplyTo and
 * CorrelationId from an IRoutingSource, and another constructor wraps an incoming GenericMessage.
 * SendError reads and writes a body that is parsed lazily from BodyString and cached, and
 * GetMessageBodyAsBytes serializes that body. ToLv and FromLv convert a GenericMessage's body
 * between the default converters and LabviewJsonConverter.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    [Message(Name = Name)]
    public class SmtpSendTestEmailResponse : ResponseMessage
    {
        #region Constructors

        public new const string Name = "SmtpSendTestEmailResponse";
        /// <summary>
        /// Shared by all instances and taken once from MessageBase.DefaultConverters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Null until SendError or serialization first needs the body.
        /// </summary>
        private SmtpSendTestEmailResponseBody _body;

        /// <summary>
        /// Wraps a received reply without parsing it yet.
        /// </summary>
        public SmtpSendTestEmailResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// SendError is body data, separate from the Error that the other constructor sets.
        /// </summary>
        public SmtpSendTestEmailResponse(
            IRoutingSource routingSource,
            SmtpErrorInformation sendError)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Echoes the request's CorrelationId, while ReplyTo, passed to the base, sets the
            // destination.
            CorrelationId = routingSource.CorrelationId;
            SendError = sendError;
        }

        /// <summary>
        /// Sets only Error; the body, and so SendError, is left unset.
        /// </summary>
        public SmtpSendTestEmailResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion

        #region Properties

        [JsonIgnore]
        public SmtpErrorInformation SendError
        {
            get => MessageBody.SendError;
            set => MessageBody.SendError = value;
        }

        [JsonIgnore]
        private SmtpSendTestEmailResponseBody MessageBody
        {
            get
            {
                // The body is parsed once and then reused for all later reads and writes.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a body with SendError null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SmtpSendTestEmailResponseBody()
                        : JsonConvert.DeserializeObject<SmtpSendTestEmailResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Public Methods

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body with the shared default converters.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Converts the body from default JSON to LabVIEW JSON, replacing BodyBytes.
            var body = JsonConvert.DeserializeObject<SmtpSendTestEmailResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Converts the body from LabVIEW JSON back to the default form.
            var body = JsonConvert.DeserializeObject<SmtpSendTestEmailResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            var logMessage = string.Empty;
            // SendError is formatted through its ToString with the invariant culture.
            logMessage += string.Format(CultureInfo.InvariantCulture, "SendError={0} | ", SendError);
            return logMessage;
        }

        #endregion
    }

    public class SmtpSendTestEmailResponseBody
    {
        /// <summary>
        /// Serialized as "sendError".
        /// </summary>
        [JsonProperty("sendError")]
        public SmtpErrorInformation SendError { get; set; }

    }
}
