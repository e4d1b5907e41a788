using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    /// <summary>
    /// The body is just the address group, wrapped under the JSON key "addressGroup".
    /// </summary>
    public class NotificationCreateAddressGroupRequestBody
    {
        [JsonProperty("addressGroup")]
        public AddressGroup AddressGroup { get; set; }
    }

    [MessageAttribute(Name = Name)]
    public class NotificationCreateAddressGroupRequest : RequestMessage
    {
        public const string Name = "NotificationCreateAddressGroupRequest";

        /// <summary>
        /// Requests are routed to the Notification service by this parameter. Changing it sends the
        /// request somewhere else.
        /// </summary>
        private const string RoutingParam = "Notification";

        #region Contructor

        /// <summary>
        /// Constructs this message from a generic instance of this message.
        /// Note: Messages only contain two constructors, from a generic message, and a constructor that
        /// explicitly builds the object.
        /// </summary>
        public NotificationCreateAddressGroupRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The address group is stored in the body object as given, and it is serialized only when
        /// the body bytes are requested.
        /// </summary>
        public NotificationCreateAddressGroupRequest(AddressGroup addressGroup)
            : base(Name, "application/json", RoutingParam)
        {
            AddressGroup = addressGroup;
        }

        #endregion

        #region Message Body Properties

        [JsonIgnore]
        public AddressGroup AddressGroup
        {
            get { return MessageBody.AddressGroup; }
            set { MessageBody.AddressGroup = value; }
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
        private NotificationCreateAddressGroupRequestBody _body;

        /// <summary>
        /// Returns the cached copy of the message body, deserializing it on first use.
        /// </summary>
        [JsonIgnore]
        private NotificationCreateAddressGroupRequestBody MessageBody
        {
            // The body is decoded once and cached. An empty body gives an object whose
            // AddressGroup is null.
            get
            {
                if (_body == null)
                {
                    var serialized = BodyString;
                    _body = string.IsNullOrEmpty(serialized)
                        ? new NotificationCreateAddressGroupRequestBody()
                        : JsonConvert.DeserializeObject<NotificationCreateAddressGroupRequestBody>(serialized, _converters);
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
            // Serializes the cached body, so changes made through AddressGroup are included.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// MessageConverters. Handles conversion of the body when it is passed through LabVIEW.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the default-style body in LabVIEW's JSON style, in place.
            var legacy = JsonConvert.DeserializeObject<NotificationCreateAddressGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(legacy, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// MessageConverters. Handles conversion of the body from LabVIEW before parsing using the default Json rules
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites the LabVIEW-style body in the default style, so MessageBody can parse it.
            var newStyleJson = JsonConvert.DeserializeObject<NotificationCreateAddressGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // AddressGroup does not override ToString, so this logs its type name, not its fields.
            statusString += string.Format(CultureInfo.InvariantCulture, "AddressGroup={0} | ", AddressGroup);
            return statusString;
        }

        #endregion
    }
}
