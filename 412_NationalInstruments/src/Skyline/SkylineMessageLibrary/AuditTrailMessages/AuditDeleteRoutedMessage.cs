/*
 * Asks for one audit, identified by its id string, to be deleted, as a routed message with a JSON
 * body. The Id property reads and writes a body object that MessageBody parses once from
 * BodyString, or creates empty, and then keeps. GetMessageBodyAsBytes serializes that object to
 * UTF-8. The static ToLv and FromLv convert a raw message's bytes between the default JSON
 * converters and the LabVIEW converter.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <summary>
    /// Message body for AuditDelete requests
    /// </summary>
    public class AuditDeleteRoutedMessageBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>
    /// Message for deleting an Audit
    /// </summary>
    [Message(Name = AuditDeleteRoutedMessage.Name)]
    public class AuditDeleteRoutedMessage : RoutedMessage
    {
        public const string Name = "AuditDeleteRoutedMessage";
        /// <summary>
        /// Passed to the base constructor as the routing parameter, with the same value as the add
        /// message and the query request.
        /// </summary>
        private const string RoutingParam = "AuditTrail";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AuditDeleteRoutedMessageBody _body;

        public AuditDeleteRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The id is not checked here, so a null or empty id is sent as given.
        /// </summary>
        public AuditDeleteRoutedMessage(string id)
            : base(Name, "application/json", RoutingParam)
        {
            Id = id;
        }

        [JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        [JsonIgnore]
        private AuditDeleteRoutedMessageBody MessageBody
        {
            get
            {
                // Cached after the first access; with a null or empty body string, Id stays null
                // until it is set.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new AuditDeleteRoutedMessageBody()
                        : JsonConvert.DeserializeObject<AuditDeleteRoutedMessageBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Writes out the cached body, so Id changes made after construction are included.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Reshapes raw bytes in place: it parses them with the default converters and reserializes
        /// them with LabviewJsonConverter, while FromLv swaps the two.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AuditDeleteRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AuditDeleteRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            // Formatted with the invariant culture, for example "Id=abc | ", and a null Id leaves
            // nothing after the equals sign.
            return string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
        }
    }
}
