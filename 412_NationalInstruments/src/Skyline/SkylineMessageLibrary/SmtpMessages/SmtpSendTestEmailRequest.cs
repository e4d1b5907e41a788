/*
 * Defines a request, routed with the "Smtp" parameter, that asks for a test email to be sent to
 * one address using a given SmtpConfiguration. ToAddress and Configuration both read and write one
 * body object, which is parsed lazily from BodyString and cached. GetMessageBodyAsBytes serializes
 * that cached body as UTF-8 JSON. ToLv and FromLv convert a GenericMessage's body to and from the
 * LabVIEW JSON form.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    [Message(Name = Name)]
    public class SmtpSendTestEmailRequest : RequestMessage
    {
        public new const string Name = "SmtpSendTestEmailRequest";
        private const string RoutingParam = "Smtp";
        /// <summary>
        /// Read once from MessageBase.DefaultConverters and shared by all instances.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The cached body shared by ToAddress and Configuration; it stays null until either is
        /// first touched.
        /// </summary>
        private SmtpSendTestEmailRequestBody _body;

        #region Constructors

        /// <summary>
        /// Wraps a received request; its body is parsed on first property access.
        /// </summary>
        public SmtpSendTestEmailRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// The configuration travels inside the request body itself, so the receiver gets these
        /// settings from the message.
        /// </summary>
        public SmtpSendTestEmailRequest(
            string toAddress,
            SmtpConfiguration configuration)
            : base(Name, "application/json", RoutingParam)
        {
            // Assigning ToAddress creates the empty body, and Configuration is then set on the
            // same object.
            ToAddress = toAddress;
            Configuration = configuration;
        }

        #endregion

        #region Properties

        [JsonIgnore]
        public string ToAddress
        {
            get => MessageBody.ToAddress;
            set => MessageBody.ToAddress = value;
        }

        [JsonIgnore]
        public SmtpConfiguration Configuration
        {
            get => MessageBody.Configuration;
            set => MessageBody.Configuration = value;
        }

        [JsonIgnore]
        private SmtpSendTestEmailRequestBody MessageBody
        {
            get
            {
                // After the first successful parse, BodyString is ignored.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or null body string yields a body with both members null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SmtpSendTestEmailRequestBody()
                        : JsonConvert.DeserializeObject<SmtpSendTestEmailRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Public Methods

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes the cached body, so the address and configuration currently set are what gets
            // sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Re-encodes the body from the default JSON form to LabVIEW JSON in place.
            var body = JsonConvert.DeserializeObject<SmtpSendTestEmailRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Re-encodes from LabVIEW JSON to the default form.
            var body = JsonConvert.DeserializeObject<SmtpSendTestEmailRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            var logMessage = string.Empty;
            logMessage += string.Format(CultureInfo.InvariantCulture, "ToAddress={0} | ", ToAddress);
            // Configuration is formatted through its ToString with the invariant culture, so
            // whatever that method returns, including any settings it prints, goes into the log
            // text.
            logMessage += string.Format(CultureInfo.InvariantCulture, "Configuration={0} | ", Configuration);
            return logMessage;
        }

        #endregion
    }

    public class SmtpSendTestEmailRequestBody
    {
        /// <summary>
        /// Serialized as "toAddress".
        /// </summary>
        [JsonProperty("toAddress")]
        public string ToAddress { get; set; }

        /// <summary>
        /// Serialized as "configuration".
        /// </summary>
        [JsonProperty("configuration")]
        public SmtpConfiguration Configuration { get; set; }

    }
}
