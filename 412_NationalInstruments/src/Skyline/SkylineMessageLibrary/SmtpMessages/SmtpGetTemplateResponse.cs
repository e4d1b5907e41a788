/*
 * Wraps the reply that carries one SmtpTemplateEntry in a JSON body, or an Error instead. Reply
 * constructors take ReplyTo and CorrelationId from an IRoutingSource, and another constructor
 * wraps an incoming GenericMessage. TemplateEntry reads and writes a body that is parsed lazily
 * from BodyString and then cached, and GetMessageBodyAsBytes serializes that cached body. ToLv and
 * FromLv swap a GenericMessage's body between the default JSON form and the LabVIEW form.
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
    public class SmtpGetTemplateResponse : ResponseMessage
    {
        #region Constructors

        public new const string Name = "SmtpGetTemplateResponse";
        /// <summary>
        /// A single converter array taken from MessageBase.DefaultConverters and used for all
        /// non-LabVIEW parsing and writing.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Stays null until the first property access; after that it is the cached body.
        /// </summary>
        private SmtpGetTemplateResponseBody _body;

        /// <summary>
        /// Wraps an incoming reply without parsing its body yet.
        /// </summary>
        public SmtpGetTemplateResponse(GenericMessage message) : base(message) { }

        public SmtpGetTemplateResponse(
            IRoutingSource routingSource,
            SmtpTemplateEntry templateEntry)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Echoes the request's CorrelationId so the reply can be tied to it, while ReplyTo,
            // passed to the base, sets where the reply goes.
            CorrelationId = routingSource.CorrelationId;
            TemplateEntry = templateEntry;
        }

        /// <summary>
        /// The error reply sets only Error and leaves TemplateEntry unset.
        /// </summary>
        public SmtpGetTemplateResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion

        #region Properties

        [JsonIgnore]
        public SmtpTemplateEntry TemplateEntry
        {
            get => MessageBody.TemplateEntry;
            set => MessageBody.TemplateEntry = value;
        }

        [JsonIgnore]
        private SmtpGetTemplateResponseBody MessageBody
        {
            get
            {
                // Because the result is cached, BodyString is parsed at most once per instance
                // while a body is held.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string produces an empty body with TemplateEntry null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SmtpGetTemplateResponseBody()
                        : JsonConvert.DeserializeObject<SmtpGetTemplateResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Public Methods

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes the cached body as UTF-8 JSON using the shared default converters.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Reads the body with the default converters and writes it back with
            // LabviewJsonConverter, replacing BodyBytes.
            var body = JsonConvert.DeserializeObject<SmtpGetTemplateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // The inverse of ToLv, from LabVIEW JSON to the default form.
            var body = JsonConvert.DeserializeObject<SmtpGetTemplateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            var logMessage = string.Empty;
            // The entry is formatted through its ToString with the invariant culture.
            logMessage += string.Format(CultureInfo.InvariantCulture, "TemplateEntry={0} | ", TemplateEntry);
            return logMessage;
        }

        #endregion
    }

    public class SmtpGetTemplateResponseBody
    {
        /// <summary>
        /// Serialized under the JSON key "templateEntry".
        /// </summary>
        [JsonProperty("templateEntry")]
        public SmtpTemplateEntry TemplateEntry { get; set; }

    }
}
