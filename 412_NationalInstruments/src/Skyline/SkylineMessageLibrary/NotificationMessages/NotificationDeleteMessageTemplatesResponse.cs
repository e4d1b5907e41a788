/*
 * Shapes the reply to a request that deletes message templates, listing the ids that were deleted
 * and the ids that were not found, or carrying an Error instead. The routed constructors take
 * CorrelationId and ReplyTo from the incoming request so the reply goes back to the sender, and
 * the GenericMessage constructor wraps a reply that has been received. Both lists live in one
 * lazily created body object cached in _body, so Deleted and NotFound read and write the same
 * object, and GetMessageBodyAsBytes serializes that object to UTF-8 JSON.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    [Message(Name = Name)]
    public class NotificationDeleteMessageTemplatesResponse : ResponseMessage
    {
        public const string Name = "NotificationDeleteMessageTemplatesResponse";

        public NotificationDeleteMessageTemplatesResponse(GenericMessage message) : base(message)
        {
        }

        public NotificationDeleteMessageTemplatesResponse(MessageBus.Interfaces.IRoutingSource routingSource, List<string> deleted, List<string> notFound)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Deleted = deleted;
            NotFound = notFound;
        }

        /// <summary>
        /// Error path: neither list is assigned here.
        /// </summary>
        public NotificationDeleteMessageTemplatesResponse(MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public List<string> Deleted
        {
            get { return MessageBody.Deleted; }
            set { MessageBody.Deleted = value; }
        }

        [JsonIgnore]
        public List<string> NotFound
        {
            get { return MessageBody.NotFound; }
            set { MessageBody.NotFound = value; }
        }

        [JsonIgnore]
        private NotificationDeleteMessageTemplatesResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = this.BodyString;
                    // Only the first access parses. An empty body string yields a newly
                    // constructed body instead of a parse.
                    _body = string.IsNullOrEmpty(bodyStr) ? new NotificationDeleteMessageTemplatesResponseBody() : JsonConvert.DeserializeObject<NotificationDeleteMessageTemplatesResponseBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        private NotificationDeleteMessageTemplatesResponseBody _body;

        private static readonly JsonConverter[] _converters = DefaultConverters;

        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationDeleteMessageTemplatesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Converts the body from default-converter JSON to LabVIEW-converter JSON with a full
            // deserialize and reserialize through the body class. A null BodyBytes makes
            // Encoding.GetString throw.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv: reads LabVIEW-converter JSON and writes it back with the default
            // converters.
            var body = JsonConvert.DeserializeObject<NotificationDeleteMessageTemplatesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            // Both fields are appended in a fixed order, Deleted first, and each is followed by "
            // | ".
            return string.Empty + string.Format(CultureInfo.InvariantCulture, "Deleted={0} | ", Deleted) +
                string.Format(CultureInfo.InvariantCulture, "NotFound={0} | ", NotFound);
        }
    }
}
