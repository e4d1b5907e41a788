/*
 * Represents the reply to a strategy lookup, carrying either the strategy or an Error. The routed
 * constructors take CorrelationId and ReplyTo from the request's routing source so the reply finds
 * its way back, and the GenericMessage constructor wraps a reply that has arrived. The strategy is
 * held in a body object that is parsed from the body string on first access and cached in _body.
 * GetMessageBodyAsBytes serializes that cached object as UTF-8 JSON with the default converters.
 */
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    [Message(Name = Name)]
    public class NotificationGetNotificationStrategyResponse : ResponseMessage
    {
        public const string Name = "NotificationGetNotificationStrategyResponse";

        public NotificationGetNotificationStrategyResponse(GenericMessage message) : base(message)
        {
        }

        public NotificationGetNotificationStrategyResponse(MessageBus.Interfaces.IRoutingSource routingSource, NotificationStrategy notificationStrategy)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // Setting the strategy goes through MessageBody, which creates or loads the cached
            // body at this point.
            NotificationStrategy = notificationStrategy;
        }

        public NotificationGetNotificationStrategyResponse(MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // No payload is written on the error path.
            Error = error;
        }

        [JsonIgnore]
        public NotificationStrategy NotificationStrategy
        {
            get { return MessageBody.NotificationStrategy; }
            set { MessageBody.NotificationStrategy = value; }
        }

        [JsonIgnore]
        private NotificationGetNotificationStrategyResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = this.BodyString;
                    // Parsing happens only on the first access; later reads return the cached
                    // object without parsing again.
                    _body = string.IsNullOrEmpty(bodyStr) ? new NotificationGetNotificationStrategyResponseBody() : JsonConvert.DeserializeObject<NotificationGetNotificationStrategyResponseBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        private NotificationGetNotificationStrategyResponseBody _body;

        private static readonly JsonConverter[] _converters = DefaultConverters;

        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetNotificationStrategyResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Deserializes with the default converters, then reserializes with the LabVIEW
            // converter, overwriting BodyBytes on the generic message passed in.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetNotificationStrategyResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            // A null strategy prints as empty, so the log line is then "NotificationStrategy= | ".
            return string.Empty + string.Format(CultureInfo.InvariantCulture, "NotificationStrategy={0} | ", NotificationStrategy);
        }
    }
}
