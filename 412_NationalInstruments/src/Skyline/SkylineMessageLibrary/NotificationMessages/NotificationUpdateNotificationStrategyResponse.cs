using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{

    /// <summary>
    /// The body encapsulates the parameters of the response.
    /// </summary> 
    public class NotificationUpdateNotificationStrategyResponseBody
    {
        /// <summary>
        /// Gets or sets the notificationStrategy.
        /// </summary> 
        [JsonProperty("notificationStrategy")]
        public NotificationStrategy NotificationStrategy { get; set; }
    }

    /// <summary>
    /// The response is sent in reply to the request
    /// </summary> 
    [Message(Name = NotificationUpdateNotificationStrategyResponse.Name)]
    public class NotificationUpdateNotificationStrategyResponse : ResponseMessage
    {
        /// <summary>
        /// Gets the message name.
        /// </summary> 
        public const string Name = "NotificationUpdateNotificationStrategyResponse";
        /// <summary>
        /// These converters are shared with every instance and used for both parsing and
        /// serializing, so the two stay in step.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private NotificationUpdateNotificationStrategyResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the NotificationUpdateNotificationStrategyResponse class.
        /// </summary> 
        /// <param name="message">The GenericMessage.</param>
        public NotificationUpdateNotificationStrategyResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the NotificationUpdateNotificationStrategyResponse class.
        /// </summary> 
        public NotificationUpdateNotificationStrategyResponse(IRoutingSource routingSource, NotificationStrategy notificationStrategy) : base(NotificationUpdateNotificationStrategyResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id is copied from the request so that the caller can match this
            // reply to its request. The reply is addressed to the request's ReplyTo.
            CorrelationId = routingSource.CorrelationId;
            // This goes through MessageBody, which creates an empty body on first use because a
            // new response has no body text.
            NotificationStrategy = notificationStrategy;
        }

        /// <summary>
        /// Initializes a new instance of the NotificationUpdateNotificationStrategyResponse class.
        /// </summary> 
        public NotificationUpdateNotificationStrategyResponse(IRoutingSource routingSource, Error error) : base(NotificationUpdateNotificationStrategyResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The error reply sets no body field, so its serialized body holds a null
            // notificationStrategy.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the NotificationStrategy.
        /// </summary> 
        [JsonIgnore]
        public NotificationStrategy NotificationStrategy
        {
            get { return MessageBody.NotificationStrategy; }
            set { MessageBody.NotificationStrategy = value; }
        }

        /// <summary>
        /// The body is parsed once from BodyString and cached. Later changes to BodyString are not
        /// seen.
        /// </summary>
        [JsonIgnore]
        private NotificationUpdateNotificationStrategyResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // A null or empty body gives a default body instead of a parse.
                    var contentString = BodyString;
                    _body = string.IsNullOrEmpty(contentString) ? new NotificationUpdateNotificationStrategyResponseBody() : JsonConvert.DeserializeObject<NotificationUpdateNotificationStrategyResponseBody>(contentString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Gets the MessageBody as a byte array.
        /// </summary> 
        /// <returns>The message body as a byte array</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // This serializes the cached body, so values set through the properties are what gets
            // sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// This replaces BodyBytes in place with the graphical test program form. An empty body
        /// becomes the JSON literal null.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationUpdateNotificationStrategyResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This reverses ToLv and overwrites BodyBytes with the bus JSON form.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationUpdateNotificationStrategyResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a log string describing this messages body content.
        /// </summary> 
        /// <returns>the message body content description string</returns>
        public string GetBodyLogString()
        {
            // NotificationStrategy is written using its own string form. If it is null, nothing
            // follows the equals sign.
            return string.Empty
            + string.Format(CultureInfo.InvariantCulture, "NotificationStrategy={0} | ", NotificationStrategy)
            ;
        }
    }
}
