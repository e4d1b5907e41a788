/*
 * Defines a routed message, sent with the "Smtp" parameter, that names a template and an address
 * group by id and carries a string-to-string field map. It refers to both by id rather than
 * embedding full entries. The three public properties all read and write one body object, which is
 * parsed lazily from BodyString and then cached. GetMessageBodyAsBytes serializes that cached
 * object. ToLv and FromLv rewrite a GenericMessage's body bytes between the default JSON form and
 * the LabVIEW form.
 */
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    [Message(Name = Name)]
    public class SmtpSendTemplatedEmailToAddressGroupsRoutedMessage : RoutedMessage
    {
        public new const string Name = "SmtpSendTemplatedEmailToAddressGroupsRoutedMessage";
        private const string RoutingParam = "Smtp";
        /// <summary>
        /// Taken once from MessageBase.DefaultConverters and used by all instances.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The cached body shared by TemplateEntry's siblings here: TemplateId, AddressGroupId and
        /// Fields. It stays null until one of them is first used.
        /// </summary>
        private SmtpSendTemplatedEmailToAddressGroupsRoutedMessageBody _body;

        #region Constructors

        /// <summary>
        /// Wraps a received message; the body is parsed lazily.
        /// </summary>
        public SmtpSendTemplatedEmailToAddressGroupsRoutedMessage(GenericMessage message) : base(message) { }

        /// <summary>
        /// The ids and the dictionary are stored as given, with no validation or copying in this
        /// constructor.
        /// </summary>
        public SmtpSendTemplatedEmailToAddressGroupsRoutedMessage(
            string templateId,
            string addressGroupId,
            Dictionary<string, string> fields)
            : base(Name, "application/json", RoutingParam)
        {
            // This first assignment triggers creation of the empty body, and the next two fill
            // that same instance.
            TemplateId = templateId;
            AddressGroupId = addressGroupId;
            Fields = fields;
        }

        #endregion

        #region Properties

        [JsonIgnore]
        public string TemplateId
        {
            get => MessageBody.TemplateId;
            set => MessageBody.TemplateId = value;
        }

        [JsonIgnore]
        public string AddressGroupId
        {
            get => MessageBody.AddressGroupId;
            set => MessageBody.AddressGroupId = value;
        }

        [JsonIgnore]
        public Dictionary<string, string> Fields
        {
            get => MessageBody.Fields;
            set => MessageBody.Fields = value;
        }

        [JsonIgnore]
        private SmtpSendTemplatedEmailToAddressGroupsRoutedMessageBody MessageBody
        {
            get
            {
                // While a body is cached, BodyString is not read again.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // With an empty or null body string the body starts with TemplateId,
                    // AddressGroupId and Fields all null.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SmtpSendTemplatedEmailToAddressGroupsRoutedMessageBody()
                        : JsonConvert.DeserializeObject<SmtpSendTemplatedEmailToAddressGroupsRoutedMessageBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        #endregion

        #region Public Methods

        protected override byte[] GetMessageBodyAsBytes()
        {
            // The output reflects whatever the three properties currently hold in the cached body.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Converts default-converter JSON to LabVIEW JSON and overwrites BodyBytes.
            var body = JsonConvert.DeserializeObject<SmtpSendTemplatedEmailToAddressGroupsRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Converts LabVIEW JSON back to the default-converter form.
            var body = JsonConvert.DeserializeObject<SmtpSendTemplatedEmailToAddressGroupsRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            var logMessage = string.Empty;
            logMessage += string.Format(CultureInfo.InvariantCulture, "TemplateId={0} | ", TemplateId);
            logMessage += string.Format(CultureInfo.InvariantCulture, "AddressGroupId={0} | ", AddressGroupId);
            // Dereferences Fields, so Fields must be non-null for logging to succeed; an empty
            // dictionary logs "Fields.Count=0 | ".
            logMessage += string.Format(CultureInfo.InvariantCulture, "Fields.Count={0} | ", Fields.Count);
            return logMessage;
        }

        #endregion
    }

    public class SmtpSendTemplatedEmailToAddressGroupsRoutedMessageBody
    {
        /// <summary>
        /// In BSON the string is stored as an ObjectId, so it must parse as one there. JSON uses
        /// the key "templateId".
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("templateId")]
        public string TemplateId { get; set; }

        /// <summary>
        /// Also stored as an ObjectId in BSON; JSON uses the key "addressGroupId".
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("addressGroupId")]
        public string AddressGroupId { get; set; }

        /// <summary>
        /// Placeholder values keyed by name, under JSON key "fields".
        /// </summary>
        [JsonProperty("fields")]
        public Dictionary<string, string> Fields { get; set; }

    }
}
