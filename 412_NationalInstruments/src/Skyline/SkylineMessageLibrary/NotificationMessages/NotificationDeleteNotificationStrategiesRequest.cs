using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{

    /// <summary>
    /// The body encapsulates the parameters of the request.
    /// </summary> 
    public class NotificationDeleteNotificationStrategiesRequestBody
    {
        /// <summary>
        /// Gets or sets the strategyIds.ids.
        /// </summary> 
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
    }

    /// <summary>
    /// The request deletes one or more notification strategies
    /// </summary> 
    [Message(Name = NotificationDeleteNotificationStrategiesRequest.Name)]
    public class NotificationDeleteNotificationStrategiesRequest : RequestMessage
    {
        /// <summary>
        /// Gets the message name.
        /// </summary> 
        public const string Name = "NotificationDeleteNotificationStrategiesRequest";
        /// <summary>
        /// This routing value is the same one used by the other notification requests.
        /// </summary>
        private const string RoutingParam = "Notification";
        /// <summary>
        /// These converters are shared by every instance and used both to read and to write the
        /// body.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private NotificationDeleteNotificationStrategiesRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the NotificationDeleteNotificationStrategiesRequest class.
        /// </summary> 
        /// <param name="message">The GenericMessage.</param>
        public NotificationDeleteNotificationStrategiesRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the NotificationDeleteNotificationStrategiesRequest class.
        /// </summary> 
        public NotificationDeleteNotificationStrategiesRequest(List<string> ids) : base(NotificationDeleteNotificationStrategiesRequest.Name, "application/json", RoutingParam)
        {
            // The list reference is stored as it is, so changing the caller's list before sending
            // changes what gets sent.
            Ids = ids;
        }

        /// <summary>
        /// Gets or sets the strategyIds.ids.
        /// </summary> 
        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        /// <summary>
        /// The body is parsed once from BodyString and then cached. Any later change to BodyString
        /// is ignored.
        /// </summary>
        [JsonIgnore]
        private NotificationDeleteNotificationStrategiesRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // Empty or null body text gives a new body with a null Ids list.
                    var contentString = BodyString;
                    _body = string.IsNullOrEmpty(contentString) ? new NotificationDeleteNotificationStrategiesRequestBody() : JsonConvert.DeserializeObject<NotificationDeleteNotificationStrategiesRequestBody>(contentString, _converters);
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
            // This serializes the cached body, not BodyString.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// This rewrites BodyBytes in place into the graphical test program form. An empty body is
        /// written as the JSON literal null.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationDeleteNotificationStrategiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This is the reverse of ToLv. BodyBytes is overwritten with the bus JSON form.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationDeleteNotificationStrategiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a log string describing this messages body content.
        /// </summary> 
        /// <returns>the message body content description string</returns>
        public string GetBodyLogString()
        {
            // If Ids is null, nothing is printed after the equals sign.
            return string.Empty
            + string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids)
            ;
        }
    }
}
