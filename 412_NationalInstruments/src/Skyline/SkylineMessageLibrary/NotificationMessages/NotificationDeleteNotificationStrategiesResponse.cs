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
    public class NotificationDeleteNotificationStrategiesResponseBody
    {
        /// <summary>
        /// Gets or sets the deleted.deleted.
        /// </summary> 
        [JsonProperty("deleted")]
        public List<string> Deleted { get; set; }

        /// <summary>
        /// Gets or sets the strategyIds.notFound.
        /// </summary> 
        [JsonProperty("notFound")]
        public List<string> NotFound { get; set; }
    }

    /// <summary>
    /// The response is sent in reply to the request
    /// </summary> 
    [Message(Name = NotificationDeleteNotificationStrategiesResponse.Name)]
    public class NotificationDeleteNotificationStrategiesResponse : ResponseMessage
    {
        /// <summary>
        /// Gets the message name.
        /// </summary> 
        public const string Name = "NotificationDeleteNotificationStrategiesResponse";
        /// <summary>
        /// These converters are shared by every instance, so reading and writing use the same JSON
        /// conventions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private NotificationDeleteNotificationStrategiesResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the NotificationDeleteNotificationStrategiesResponse class.
        /// </summary> 
        /// <param name="message">The GenericMessage.</param>
        public NotificationDeleteNotificationStrategiesResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the NotificationDeleteNotificationStrategiesResponse class.
        /// </summary> 
        public NotificationDeleteNotificationStrategiesResponse(IRoutingSource routingSource, List<string> deleted, List<string> notFound) : base(NotificationDeleteNotificationStrategiesResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The correlation id comes from the request so the caller can pair this reply with it.
            // The reply goes to the request's ReplyTo address.
            CorrelationId = routingSource.CorrelationId;
            // The deleted and notFound lists are stored as given. Either one may be null, and it
            // is then serialized as null.
            Deleted = deleted;
            NotFound = notFound;
        }

        /// <summary>
        /// Initializes a new instance of the NotificationDeleteNotificationStrategiesResponse class.
        /// </summary> 
        public NotificationDeleteNotificationStrategiesResponse(IRoutingSource routingSource, Error error) : base(NotificationDeleteNotificationStrategiesResponse.Name, "application/json", routingSource.ReplyTo)
        {
            // The error reply leaves both lists null in the body.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the deleted.Deleted.
        /// </summary> 
        [JsonIgnore]
        public List<string> Deleted
        {
            get { return MessageBody.Deleted; }
            set { MessageBody.Deleted = value; }
        }

        /// <summary>
        /// Gets or sets the strategyIds.NotFound.
        /// </summary> 
        [JsonIgnore]
        public List<string> NotFound
        {
            get { return MessageBody.NotFound; }
            set { MessageBody.NotFound = value; }
        }

        /// <summary>
        /// The body is parsed once from BodyString and cached. Later changes to BodyString do not
        /// reach the properties or the bytes that are sent.
        /// </summary>
        [JsonIgnore]
        private NotificationDeleteNotificationStrategiesResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // Null or empty body text gives a body whose lists are both null, not an
                    // error.
                    var contentString = BodyString;
                    _body = string.IsNullOrEmpty(contentString) ? new NotificationDeleteNotificationStrategiesResponseBody() : JsonConvert.DeserializeObject<NotificationDeleteNotificationStrategiesResponseBody>(contentString, _converters);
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
            // This serializes the cached body, so list changes made through the properties are
            // included.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// This replaces BodyBytes in place with the graphical test program form. An empty body
        /// becomes the JSON literal null.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationDeleteNotificationStrategiesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This is the reverse of ToLv and overwrites BodyBytes with the bus JSON form.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationDeleteNotificationStrategiesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a log string describing this messages body content.
        /// </summary> 
        /// <returns>the message body content description string</returns>
        public string GetBodyLogString()
        {
            // Each list is formatted with its own string form. A null list prints nothing after
            // its equals sign.
            return string.Empty
            + string.Format(CultureInfo.InvariantCulture, "Deleted={0} | ", Deleted)
            + string.Format(CultureInfo.InvariantCulture, "NotFound={0} | ", NotFound)
            ;
        }
    }
}
