using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationGetAddressGroupRequestBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    [MessageAttribute(Name = Name)]
    public class NotificationGetAddressGroupRequest : RequestMessage
    {
        public const string Name = "NotificationGetAddressGroupRequest";

        /// <summary>
        /// The request is routed to the Notification service.
        /// </summary>
        private const string RoutingParam = "Notification";

        #region Contructor

        /// <summary>
        /// Constructs this message from a generic instance of this message.
        /// Note: Messages only contain two constructors, from a generic message, and a constructor that
        /// explicitly builds the object.
        /// </summary>
        public NotificationGetAddressGroupRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The body carries only the id of the group to fetch.
        /// </summary>
        public NotificationGetAddressGroupRequest(string id)
            : base(Name, "application/json", RoutingParam)
        {
            Id = id;
        }

        #endregion

        #region Message Body Properties

        [JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        #endregion

        #region Message Serializer

        /// <summary>
        /// Cached converters for a performance gain.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Cached version of the object that is deserialized from the body bytes.
        /// </summary>
        private NotificationGetAddressGroupRequestBody _body;

        /// <summary>
        /// Returns the cached copy of the message body, deserializing it on first use.
        /// </summary>
        [JsonIgnore]
        private NotificationGetAddressGroupRequestBody MessageBody
        {
            get
            {
                // The body is decoded once and cached. An empty body gives a null Id.
                if (_body == null)
                {
                    var serialized = BodyString;
                    _body = string.IsNullOrEmpty(serialized)
                        ? new NotificationGetAddressGroupRequestBody()
                        : JsonConvert.DeserializeObject<NotificationGetAddressGroupRequestBody>(serialized, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serialize the message body into bytes
        /// </summary>
        /// <returns>The UTF-8 bytes of the serialized message body</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// MessageConverters. Handles conversion of the body when it is passed through LabVIEW.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body in LabVIEW's JSON style, in place.
            var legacy = JsonConvert.DeserializeObject<NotificationGetAddressGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(legacy, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// MessageConverters. Handles conversion of the body from LabVIEW before parsing using the default Json rules
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites a LabVIEW-style body in the default style.
            var newStyleJson = JsonConvert.DeserializeObject<NotificationGetAddressGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newStyleJson, DefaultConverters));
        }

        #endregion

        #region Log Convenience
        /// <summary>
        /// Returns a string that has all properties of the body and their values, so the message's values can be examined easily at a glance.
        /// </summary>
        public string GetBodyLogString()
        {
            var statusString = string.Empty;
            statusString += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return statusString;
        }

        #endregion
    }
}
