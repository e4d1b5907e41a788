/*
 * Wraps a message-bus request that carries one notification strategy as a JSON body. The typed
 * property reads and writes through a body object that is parsed from the message's body string on
 * first use and then cached in _body. GetMessageBodyAsBytes serializes that same cached object
 * back to UTF-8 JSON. The static ToLv and FromLv pair converts a generic message's bytes between
 * the default converters and the LabVIEW converter without building a request.
 */
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    [Message(Name = Name)]
    public class NotificationCreateNotificationStrategyRequest : RequestMessage
    {
        public const string Name = "NotificationCreateNotificationStrategyRequest";
        /// <summary>
        /// Passed to the base constructor as the routing argument, whereas responses pass the
        /// caller's ReplyTo in that position.
        /// </summary>
        private const string RoutingParam = "Notification";

        public NotificationCreateNotificationStrategyRequest(GenericMessage message) : base(message)
        {
        }

        public NotificationCreateNotificationStrategyRequest(NotificationStrategy notificationStrategy) : base(Name, "application/json", RoutingParam)
        {
            // Goes through MessageBody, so this assignment is what first creates or loads the
            // cached body.
            NotificationStrategy = notificationStrategy;
        }

        [JsonIgnore]
        public NotificationStrategy NotificationStrategy
        {
            get { return MessageBody.NotificationStrategy; }
            set { MessageBody.NotificationStrategy = value; }
        }

        [JsonIgnore]
        private NotificationCreateNotificationStrategyRequestBody MessageBody
        {
            get
            {
                // Once _body is set, this getter never reads BodyString again, and later setter
                // calls change only the cached object.
                if (_body == null)
                {
                    var bodyStr = this.BodyString;
                    // A null or empty body string gives a fresh body with a null strategy instead
                    // of a parse.
                    _body = string.IsNullOrEmpty(bodyStr) ? new NotificationCreateNotificationStrategyRequestBody() : JsonConvert.DeserializeObject<NotificationCreateNotificationStrategyRequestBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        private NotificationCreateNotificationStrategyRequestBody _body;

        private static readonly JsonConverter[] _converters = DefaultConverters;

        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationCreateNotificationStrategyRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationCreateNotificationStrategyRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            return string.Empty + string.Format(CultureInfo.InvariantCulture, "NotificationStrategy={0} | ", NotificationStrategy);
        }
    }
}
