/*
 * Builds a request for one notification strategy by id, with a flag asking for its notification
 * configurations to be expanded. Both values live in a body object that is parsed from the
 * message's body string on first access and cached in _body, so getters and setters on a received
 * request work against the parsed JSON. GetMessageBodyAsBytes serializes the cached body with the
 * default converters. ToLv and FromLv swap a generic message's body between those converters and
 * the LabVIEW converter.
 */
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    [Message(Name = Name)]
    public class NotificationGetNotificationStrategyRequest : RequestMessage
    {
        public const string Name = "NotificationGetNotificationStrategyRequest";
        /// <summary>
        /// This is the same routing constant that the other notification requests use, and it goes
        /// to the base constructor as the routing argument.
        /// </summary>
        private const string RoutingParam = "Notification";

        public NotificationGetNotificationStrategyRequest(GenericMessage message) : base(message)
        {
        }

        public NotificationGetNotificationStrategyRequest(string id, bool expandNotificationConfigurations) : base(Name, "application/json", RoutingParam)
        {
            Id = id;
            // Both assignments write into the same cached body object.
            ExpandNotificationConfigurations = expandNotificationConfigurations;
        }

        [JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        [JsonIgnore]
        public bool ExpandNotificationConfigurations
        {
            get { return MessageBody.ExpandNotificationConfigurations; }
            set { MessageBody.ExpandNotificationConfigurations = value; }
        }

        [JsonIgnore]
        private NotificationGetNotificationStrategyRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = this.BodyString;
                    // An empty body string gives Id null and ExpandNotificationConfigurations
                    // false, the bool default.
                    _body = string.IsNullOrEmpty(bodyStr) ? new NotificationGetNotificationStrategyRequestBody() : JsonConvert.DeserializeObject<NotificationGetNotificationStrategyRequestBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        private NotificationGetNotificationStrategyRequestBody _body;

        private static readonly JsonConverter[] _converters = DefaultConverters;

        public static void ToLv(GenericMessage generic)
        {
            // If the "expandNotificationConfigurations" key is missing, the property stays false
            // after parsing.
            var body = JsonConvert.DeserializeObject<NotificationGetNotificationStrategyRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetNotificationStrategyRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            // For example, Id "s1" with expansion on gives "Id=s1 |
            // ExpandNotificationConfigurations=True | "; the bool prints as True or False.
            return string.Empty + string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id) +
                string.Format(CultureInfo.InvariantCulture, "ExpandNotificationConfigurations={0} | ", ExpandNotificationConfigurations);
        }
    }
}
