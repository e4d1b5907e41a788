using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{

    /// <summary>
    /// The body encapsulates the parameters of the response.
    /// </summary> 
    public class NotificationGetNotificationStrategiesResponseBody
    {
        /// <summary>
        /// Gets or sets the queried.notificationStrategies.
        /// </summary> 
        [JsonProperty("notificationStrategies")]
        public List<NotificationStrategy> NotificationStrategies { get; set; }
    }

    /// <summary>
    /// The response is sent in reply to the request
    /// </summary> 
    [Message(Name = NotificationGetNotificationStrategiesResponse.Name)]
    public class NotificationGetNotificationStrategiesResponse : ResponseMessage
    {
        /// <summary>
        /// Gets the message name.
        /// </summary> 
        public const string Name = "NotificationGetNotificationStrategiesResponse";
        /// <summary>
        /// These converters are shared by every instance and used for both parsing and serializing.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private NotificationGetNotificationStrategiesResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the NotificationGetNotificationStrategiesResponse class.
        /// </summary> 
        /// <param name="message">The GenericMessage.</param>
        public NotificationGetNotificationStrategiesResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the NotificationGetNotificationStrategiesResponse class.
        /// </summary> 
        public NotificationGetNotificationStrategiesResponse(IRoutingSource routingSource, List<NotificationStrategy> notificationStrategies) : base(NotificationGetNotificationStrategiesResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id is copied so the caller can match this reply to its request. The
            // reply is sent to the request's ReplyTo address.
            CorrelationId = routingSource.CorrelationId;
            // The list is stored as it is, without a copy. An empty list and null are kept as two
            // different values.
            NotificationStrategies = notificationStrategies;
        }

        /// <summary>
        /// Initializes a new instance of the NotificationGetNotificationStrategiesResponse class.
        /// </summary> 
        public NotificationGetNotificationStrategiesResponse(IRoutingSource routingSource, Error error) : base(NotificationGetNotificationStrategiesResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The error reply leaves notificationStrategies null in the body.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the queried.NotificationStrategies.
        /// </summary> 
        [JsonIgnore]
        public List<NotificationStrategy> NotificationStrategies
        {
            get { return MessageBody.NotificationStrategies; }
            set { MessageBody.NotificationStrategies = value; }
        }

        /// <summary>
        /// The body is parsed once from BodyString and then cached. Any later change to BodyString
        /// is ignored.
        /// </summary>
        [JsonIgnore]
        private NotificationGetNotificationStrategiesResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // Null or empty body text gives a body whose list is null.
                    var contentString = BodyString;
                    _body = string.IsNullOrEmpty(contentString) ? new NotificationGetNotificationStrategiesResponseBody() : JsonConvert.DeserializeObject<NotificationGetNotificationStrategiesResponseBody>(contentString, _converters);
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
            // This serializes the cached body, so changes made through the property are what go
            // out.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// This replaces BodyBytes in place with the graphical test program form. An empty body
        /// becomes the JSON literal null.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetNotificationStrategiesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This is the reverse of ToLv and overwrites BodyBytes with the bus JSON form.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetNotificationStrategiesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a log string describing this messages body content.
        /// </summary> 
        /// <returns>the message body content description string</returns>
        public string GetBodyLogString()
        {
            // The list is written using its own string form. If it is null, nothing follows the
            // equals sign.
            return string.Empty
            + string.Format(CultureInfo.InvariantCulture, "NotificationStrategies={0} | ", NotificationStrategies)
            ;
        }
    }
}
