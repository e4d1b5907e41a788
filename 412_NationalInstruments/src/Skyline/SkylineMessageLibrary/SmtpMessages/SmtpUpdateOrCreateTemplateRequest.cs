/*
 * Defines a request, routed with the "Smtp" parameter, that carries one SmtpTemplateEntry to be
 * updated or created. TemplateEntry reads and writes a body object that is parsed lazily from
 * BodyString and cached, and GetMessageBodyAsBytes serializes that cached body. ToLv and FromLv
 * rewrite a GenericMessage's body bytes between the default JSON form and the LabVIEW form.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    [Message(Name = Name)]
    public class SmtpUpdateOrCreateTemplateRequest : RequestMessage
    {
        public new const string Name = "SmtpUpdateOrCreateTemplateRequest";
        private const string RoutingParam = "Smtp";
        /// <summary>
        /// Taken once from MessageBase.DefaultConverters and used by every instance.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Null until TemplateEntry or serialization first needs it.
        /// </summary>
        private SmtpUpdateOrCreateTemplateRequestBody _body;

        #region Constructors

        /// <summary>
        /// Wraps a received request; parsing waits for the first property access.
        /// </summary>
        public SmtpUpdateOrCreateTemplateRequest(GenericMessage message) : base(message) { }

        public SmtpUpdateOrCreateTemplateRequest(SmtpTemplateEntry templateEntry)
            : base(Name, "application/json", RoutingParam)
        {
            // Assigning through the property creates the empty body, because a new message has no
            // body string yet.
            TemplateEntry = templateEntry;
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
        private SmtpUpdateOrCreateTemplateRequestBody MessageBody
        {
            get
            {
                // Once cached, the body is used instead of BodyString for every later access.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a body with TemplateEntry null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SmtpUpdateOrCreateTemplateRequestBody()
                        : JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Public Methods

        protected override byte[] GetMessageBodyAsBytes()
        {
            // The outgoing bytes reflect the entry currently held in the cached body.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Converts default JSON to LabVIEW JSON in place on the GenericMessage.
            var body = JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Converts LabVIEW JSON back to the default form.
            var body = JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            var logMessage = string.Empty;
            // Formats the entry through its ToString with the invariant culture.
            logMessage += string.Format(CultureInfo.InvariantCulture, "TemplateEntry={0} | ", TemplateEntry);
            return logMessage;
        }

        #endregion
    }

    public class SmtpUpdateOrCreateTemplateRequestBody
    {
        /// <summary>
        /// Serialized under the JSON key "templateEntry".
        /// </summary>
        [JsonProperty("templateEntry")]
        public SmtpTemplateEntry TemplateEntry { get; set; }

    }
}
