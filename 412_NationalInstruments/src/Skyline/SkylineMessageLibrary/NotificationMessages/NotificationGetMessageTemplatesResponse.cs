/*
 * Represents the reply to a template lookup, carrying either the list of found MessageTemplate
 * objects or an Error. Routed constructors copy CorrelationId and target ReplyTo from the
 * request's routing source, and the GenericMessage constructor wraps a reply that has been
 * received. The list is reached through a body object that is parsed from the body string on first
 * access and cached in _body. GetMessageBodyAsBytes later serializes that object as UTF-8 JSON.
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
    public class NotificationGetMessageTemplatesResponse : ResponseMessage
    {
        public const string Name = "NotificationGetMessageTemplatesResponse";

        public NotificationGetMessageTemplatesResponse(GenericMessage message) : base(message)
        {
        }

        public NotificationGetMessageTemplatesResponse(MessageBus.Interfaces.IRoutingSource routingSource, List<MessageTemplate> messageTemplates)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying CorrelationId is what lets the requester match this reply to its request.
            CorrelationId = routingSource.CorrelationId;
            MessageTemplates = messageTemplates;
        }

        public NotificationGetMessageTemplatesResponse(MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Only Error is set here; MessageTemplates is left as the body holds it.
            Error = error;
        }

        [JsonIgnore]
        public List<MessageTemplate> MessageTemplates
        {
            get { return MessageBody.MessageTemplates; }
            set { MessageBody.MessageTemplates = value; }
        }

        [JsonIgnore]
        private NotificationGetMessageTemplatesResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = this.BodyString;
                    // A null or empty body string creates a body with MessageTemplates null, so
                    // readers should check for null.
                    _body = string.IsNullOrEmpty(bodyStr) ? new NotificationGetMessageTemplatesResponseBody() : JsonConvert.DeserializeObject<NotificationGetMessageTemplatesResponseBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        private NotificationGetMessageTemplatesResponseBody _body;

        /// <summary>
        /// Read once at type initialization and reused by all instances and by both static
        /// conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetMessageTemplatesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Each MessageTemplate is reserialized with the LabVIEW converter in place of the
            // default converters, and BodyBytes is overwritten.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetMessageTemplatesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            // Inverse of ToLv, restoring default-converter JSON.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            return string.Empty + string.Format(CultureInfo.InvariantCulture, "MessageTemplates={0} | ", MessageTemplates);
        }
    }
}
