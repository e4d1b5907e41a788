/*
 * Builds and reads the reply to a create-strategy request, carrying either the resulting
 * notification strategy or an Error. Both routed constructors copy the requester's CorrelationId
 * and address the reply to its ReplyTo, so the reply can be matched to its request. The strategy
 * is held in a body object that is parsed from the message's body string on first access and
 * cached. GetMessageBodyAsBytes serializes that cached object as UTF-8 JSON with the default
 * converters.
 */
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    [Message(Name = Name)]
    public class NotificationCreateNotificationStrategyResponse : ResponseMessage
    {
        public const string Name = "NotificationCreateNotificationStrategyResponse";

        public NotificationCreateNotificationStrategyResponse(GenericMessage message) : base(message)
        {
        }

        public NotificationCreateNotificationStrategyResponse(MessageBus.Interfaces.IRoutingSource routingSource, NotificationStrategy notificationStrategy)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            NotificationStrategy = notificationStrategy;
        }

        /// <summary>
        /// The error overload does not touch MessageBody; only CorrelationId and Error are set
        /// here.
        /// </summary>
        public NotificationCreateNotificationStrategyResponse(MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public NotificationStrategy NotificationStrategy
        {
            get { return MessageBody.NotificationStrategy; }
            set { MessageBody.NotificationStrategy = value; }
        }

        [JsonIgnore]
        private NotificationCreateNotificationStrategyResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = this.BodyString;
                    _body = string.IsNullOrEmpty(bodyStr) ? new NotificationCreateNotificationStrategyResponseBody() : JsonConvert.DeserializeObject<NotificationCreateNotificationStrategyResponseBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        private NotificationCreateNotificationStrategyResponseBody _body;

        /// <summary>
        /// Read once when the type is initialized and shared by every instance and by both static
        /// conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters and reserializes the same object with the LabVIEW
            // converter, replacing BodyBytes in place. Members that the body class does not
            // declare are dropped along the way.
            var body = JsonConvert.DeserializeObject<NotificationCreateNotificationStrategyResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationCreateNotificationStrategyResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            // A null strategy formats as an empty string, giving "NotificationStrategy= | ".
            return string.Empty + string.Format(CultureInfo.InvariantCulture, "NotificationStrategy={0} | ", NotificationStrategy);
        }
    }
}
