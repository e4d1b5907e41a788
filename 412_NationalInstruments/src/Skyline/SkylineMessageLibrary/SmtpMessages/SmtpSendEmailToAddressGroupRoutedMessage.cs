/*
 * Defines a routed message, sent with the "Smtp" parameter, that carries a full SmtpTemplateEntry,
 * an SmtpAddressGroupEntry and a string-to-string field map. Because the template and group are
 * embedded whole, the body holds complete entries rather than references to them. Each public
 * property reads and writes one shared body object, which is parsed lazily from BodyString and
 * cached. GetMessageBodyAsBytes then serializes that object. ToLv and FromLv convert a
 * GenericMessage's body bytes between the default converters and LabviewJsonConverter.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    [Message(Name = Name)]
    public class SmtpSendEmailToAddressGroupRoutedMessage : RoutedMessage
    {
        public new const string Name = "SmtpSendEmailToAddressGroupRoutedMessage";
        private const string RoutingParam = "Smtp";
        /// <summary>
        /// Shared across instances, and read once from MessageBase.DefaultConverters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The cached body behind TemplateEntry, AddressGroup and Fields, which stays null until
        /// one of them is first touched.
        /// </summary>
        private SmtpSendEmailToAddressGroupRoutedMessageBody _body;

        #region Constructors

        /// <summary>
        /// Wraps a received message; its body is parsed when a property is first accessed.
        /// </summary>
        public SmtpSendEmailToAddressGroupRoutedMessage(GenericMessage message) : base(message) { }

        /// <summary>
        /// Any argument may be null and is stored as given.
        /// </summary>
        public SmtpSendEmailToAddressGroupRoutedMessage(
            SmtpTemplateEntry templateEntry,
            SmtpAddressGroupEntry addressGroup,
            Dictionary<string, string> fields)
            : base(Name, "application/json", RoutingParam)
        {
            // The first assignment creates the empty body through MessageBody; the next two fill
            // the same object.
            TemplateEntry = templateEntry;
            AddressGroup = addressGroup;
            // The dictionary is stored by reference, so changes the caller makes to it before
            // serialization appear in the sent body.
            Fields = fields;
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
        public SmtpAddressGroupEntry AddressGroup
        {
            get => MessageBody.AddressGroup;
            set => MessageBody.AddressGroup = value;
        }

        [JsonIgnore]
        public Dictionary<string, string> Fields
        {
            get => MessageBody.Fields;
            set => MessageBody.Fields = value;
        }

        [JsonIgnore]
        private SmtpSendEmailToAddressGroupRoutedMessageBody MessageBody
        {
            get
            {
                // Once a body is held, BodyString is not consulted again.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or null body string gives a body with all three members null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SmtpSendEmailToAddressGroupRoutedMessageBody()
                        : JsonConvert.DeserializeObject<SmtpSendEmailToAddressGroupRoutedMessageBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Public Methods

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the single cached body, so every value set through the three properties
            // ends up in these bytes.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Re-encodes the body from the default JSON form to the LabVIEW form and replaces
            // BodyBytes.
            var body = JsonConvert.DeserializeObject<SmtpSendEmailToAddressGroupRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Re-encodes from the LabVIEW form back to the default one.
            var body = JsonConvert.DeserializeObject<SmtpSendEmailToAddressGroupRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            var logMessage = string.Empty;
            logMessage += string.Format(CultureInfo.InvariantCulture, "TemplateEntry={0} | ", TemplateEntry);
            logMessage += string.Format(CultureInfo.InvariantCulture, "AddressGroup={0} | ", AddressGroup);
            // Fields.Count needs Fields to be set; with a null dictionary this line throws. For
            // example, three entries log as "Fields.Count=3 | ".
            logMessage += string.Format(CultureInfo.InvariantCulture, "Fields.Count={0} | ", Fields.Count);
            return logMessage;
        }

        #endregion
    }

    public class SmtpSendEmailToAddressGroupRoutedMessageBody
    {
        /// <summary>
        /// Serialized as "templateEntry".
        /// </summary>
        [JsonProperty("templateEntry")]
        public SmtpTemplateEntry TemplateEntry { get; set; }

        /// <summary>
        /// Serialized as "addressGroup".
        /// </summary>
        [JsonProperty("addressGroup")]
        public SmtpAddressGroupEntry AddressGroup { get; set; }

        /// <summary>
        /// Maps placeholder names to values as plain strings; the JSON key is "fields".
        /// </summary>
        [JsonProperty("fields")]
        public Dictionary<string, string> Fields { get; set; }

    }
}
