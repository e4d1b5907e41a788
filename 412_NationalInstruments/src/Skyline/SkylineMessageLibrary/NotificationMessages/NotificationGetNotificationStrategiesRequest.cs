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
    public class NotificationGetNotificationStrategiesRequestBody
    {
        /// <summary>
        /// Gets or sets the getNotificationStrategiesRequest.ids.
        /// </summary> 
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }

        /// <summary>
        /// Gets or sets the getNotificationStrategiesRequest.expandNotificationConfigurations.
        /// </summary> 
        [JsonProperty("expandNotificationConfigurations")]
        public bool ExpandNotificationConfigurations { get; set; }
    }

    /// <summary>
    /// The request queries the database for notification strategies
    /// </summary> 
    [Message(Name = NotificationGetNotificationStrategiesRequest.Name)]
    public class NotificationGetNotificationStrategiesRequest : RequestMessage
    {
        /// <summary>
        /// Gets the message name.
        /// </summary> 
        public const string Name = "NotificationGetNotificationStrategiesRequest";
        /// <summary>
        /// This routing value is the same one used by the other notification requests.
        /// </summary>
        private const string RoutingParam = "Notification";
        /// <summary>
        /// These converters are shared by every instance and used in both directions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private NotificationGetNotificationStrategiesRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the NotificationGetNotificationStrategiesRequest class.
        /// </summary> 
        /// <param name="message">The GenericMessage.</param>
        public NotificationGetNotificationStrategiesRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the NotificationGetNotificationStrategiesRequest class.
        /// </summary> 
        public NotificationGetNotificationStrategiesRequest(List<string> ids, bool expandNotificationConfigurations) : base(NotificationGetNotificationStrategiesRequest.Name, "application/json", RoutingParam)
        {
            // Both values are written through MessageBody, which creates an empty body first when
            // there is no body text.
            Ids = ids;
            // Because this is a bool and not nullable, it is always written to the JSON. A body
            // parsed without this field leaves it false.
            ExpandNotificationConfigurations = expandNotificationConfigurations;
        }

        /// <summary>
        /// Gets or sets the getNotificationStrategiesRequest.ids.
        /// </summary> 
        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        /// <summary>
        /// Gets or sets the getNotificationStrategiesRequest.expandNotificationConfigurations.
        /// </summary> 
        [JsonIgnore]
        public bool ExpandNotificationConfigurations
        {
            get { return MessageBody.ExpandNotificationConfigurations; }
            set { MessageBody.ExpandNotificationConfigurations = value; }
        }

        /// <summary>
        /// The body is parsed once from BodyString and cached. Later changes to BodyString are not
        /// seen.
        /// </summary>
        [JsonIgnore]
        private NotificationGetNotificationStrategiesRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // Null or empty body text gives a body with null Ids and
                    // ExpandNotificationConfigurations set to false.
                    var contentString = BodyString;
                    _body = string.IsNullOrEmpty(contentString) ? new NotificationGetNotificationStrategiesRequestBody() : JsonConvert.DeserializeObject<NotificationGetNotificationStrategiesRequestBody>(contentString, _converters);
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
            var body = JsonConvert.DeserializeObject<NotificationGetNotificationStrategiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This reverses ToLv and overwrites BodyBytes with the bus JSON form.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetNotificationStrategiesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets a log string describing this messages body content.
        /// </summary> 
        /// <returns>the message body content description string</returns>
        public string GetBodyLogString()
        {
            // The invariant culture keeps the logged bool and the other values the same whatever
            // the machine's culture. A null Ids prints nothing after the equals sign.
            return string.Empty
            + string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids)
            + string.Format(CultureInfo.InvariantCulture, "ExpandNotificationConfigurations={0} | ", ExpandNotificationConfigurations)
            ;
        }
    }
}
