/*
 * Sends a batch of audit entries as a routed message whose body is JSON. The Entries property
 * passes through to a body object that MessageBody parses from BodyString once, or creates empty,
 * and then caches. GetMessageBodyAsBytes serializes that cached body as UTF-8. ToLv and FromLv
 * convert a raw GenericMessage's bytes between the default converters and the LabVIEW converter,
 * and the LabVIEW conversion list registers them.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <summary>
    /// Message body for AuditAdd requests
    /// </summary>
    public class AuditAddRoutedMessageBody
    {
        [JsonProperty("entries")]
        public List<AuditEntry> Entries { get; set; }
    }

    /// <summary>
    /// Message for adding an Audit
    /// </summary>
    [Message(Name = AuditAddRoutedMessage.Name)]
    public class AuditAddRoutedMessage : RoutedMessage
    {
        public const string Name = "AuditAddRoutedMessage";
        /// <summary>
        /// Routing parameter given to the base constructor; the delete message and the query
        /// request pass the same value.
        /// </summary>
        private const string RoutingParam = "AuditTrail";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AuditAddRoutedMessageBody _body;

        public AuditAddRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The list is stored by reference, so changes the caller makes to it before serialization
        /// show up in the sent body.
        /// </summary>
        public AuditAddRoutedMessage(List<AuditEntry> entries)
            : base(Name, "application/json", RoutingParam)
        {
            Entries = entries;
        }

        [JsonIgnore]
        public List<AuditEntry> Entries
        {
            get { return MessageBody.Entries; }
            set { MessageBody.Entries = value; }
        }

        [JsonIgnore]
        private AuditAddRoutedMessageBody MessageBody
        {
            get
            {
                // Built once per instance; when the body text is null or empty, Entries starts out
                // null instead of failing to parse.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new AuditAddRoutedMessageBody()
                        : JsonConvert.DeserializeObject<AuditAddRoutedMessageBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body, so a received message is parsed and written again rather
        /// than forwarded unchanged.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Parses with the default converters and writes with LabviewJsonConverter; FromLv applies
        /// the same steps in the opposite direction.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AuditAddRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AuditAddRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            // Entries is formatted with List.ToString, so the log names the list type rather than
            // listing its entries.
            return string.Format(CultureInfo.InvariantCulture, "Entries={0} | ", Entries);
        }
    }
}
