using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationCreateAddressGroupResponseBody
    {
        [JsonProperty("addressGroup")]
        public AddressGroup AddressGroup { get; set; }
    }

    /// <summary>
    /// The reply goes to the requester's ReplyTo address, and not to a fixed routing parameter.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class NotificationCreateAddressGroupResponse : ResponseMessage
    {
        public const string Name = "NotificationCreateAddressGroupResponse";

        #region Contructor

        /// <summary>
        /// Constructs this message from a generic instance of this message.
        /// </summary>
        /// <param name="message">A message of this message type.</param>
        public NotificationCreateAddressGroupResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs this message from information about the requester used to route back the response.
        /// </summary>
        /// <param name="routingSource">Information about the node that sent the original request.</param>
        /// <param name="addressGroup">The address group this module created.</param>
        public NotificationCreateAddressGroupResponse(IRoutingSource routingSource, AddressGroup addressGroup)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The request's CorrelationId is copied so that the requester can match this response
            // to its request.
            CorrelationId = routingSource.CorrelationId;
            AddressGroup = addressGroup;
        }

        /// <summary>
        /// Constructs this message from information about the requester used to route back the response.
        /// </summary>
        /// <param name="routingSource">Information about the node that sent the original request.</param>
        /// <param name="error">The error to report to the requester.</param>
        public NotificationCreateAddressGroupResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error response leaves the body empty, so AddressGroup reads as null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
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
        private NotificationCreateAddressGroupResponseBody _body;

        /// <summary>
        /// Returns the cached copy of the message body, deserializing it on first use.
        /// </summary>
        [JsonIgnore]
        private NotificationCreateAddressGroupResponseBody MessageBody
        {
            // The body is decoded once and cached. An empty body gives a null AddressGroup.
            get
            {
                if (_body == null)
                {
                    var serialized = BodyString;
                    _body = string.IsNullOrEmpty(serialized)
                        ? new NotificationCreateAddressGroupResponseBody()
                        : JsonConvert.DeserializeObject<NotificationCreateAddressGroupResponseBody>(serialized, _converters);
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
            // Serializes the cached body, including any AddressGroup that was set.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// MessageConverters. Handles conversion of the body when it is passed through LabVIEW.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the default-style body to LabVIEW's style, in place.
            var legacy = JsonConvert.DeserializeObject<NotificationCreateAddressGroupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(legacy, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// MessageConverters. Handles conversion of the body from LabVIEW before parsing using the default Json rules
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Converts the LabVIEW-style body back to the default style.
            var newStyleJson = JsonConvert.DeserializeObject<NotificationCreateAddressGroupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // This logs the AddressGroup's ToString, which is its type name, or nothing if it is
            // null.
            statusString += string.Format(CultureInfo.InvariantCulture, "AddressGroup={0} | ", AddressGroup);
            return statusString;
        }

        #endregion
    }
}
