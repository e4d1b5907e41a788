using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages
{
    /// <summary>
    /// Broadcast message that signals that a service has started.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class ServiceStartedBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of this message type.
        /// </summary>
        public const string Name = "ServiceStartedBroadcast";

        /// <summary>
        /// Routing parameter specific to this message type.
        /// For broadcasts, this is not used (so set to an empty string).
        /// </summary>
        private const string RoutingParam = "";

        #region Contructor

        /// <summary>
        /// Constructs this message from a generic instance of this message.
        /// </summary>
        /// <param name="message">A message of this message type.</param>
        public ServiceStartedBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a message instance, populating as many fields as possible.
        /// </summary>
        /// <param name="service">The Name of the service that is starting up. This is the most generic category (such as a SkylineService named “Configuration”). This name will always be the same for all instances of this service.</param>
        /// <param name="serviceReplyTo">The serviceReplyTo header is used to reach a node on the message bus and is translated into the value of the allowed_replyto_pattern policy on the MessageBus namespace that replies must match for RabbitMq to allow them.</param>
        public ServiceStartedBroadcast(string service, string serviceReplyTo)
            : base(Name, "application/json", RoutingParam)
        {
            // Setting these through the properties creates an empty body on first write, because
            // the base message was built without body text.
            Service = service;
            ServiceReplyTo = serviceReplyTo;
        }

        #endregion

        #region Message Body Properties

        /// <summary>
        /// Hidden from JSON so that the message only serializes its body fields once, through the
        /// body object, and not again as message properties.
        /// </summary>
        [JsonIgnore]
        public string Service
        {
            get { return MessageBody.Service; }
            set { MessageBody.Service = value; }
        }

        [JsonIgnore]
        public string ServiceReplyTo
        {
            get { return MessageBody.ServiceReplyTo; }
            set { MessageBody.ServiceReplyTo = value; }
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
        private ServiceStartedBroadcastBody _body;

        /// <summary>
        /// Returns the cached message body (_body).
        /// If there isn't a cached copy, deserializes it from the body string, or creates an empty body when there is none.
        /// </summary>
        [JsonIgnore]
        private ServiceStartedBroadcastBody MessageBody
        {
            // Decoding waits until first access, so a message that is only routed never parses its
            // body.
            get
            {
                // Once a body is cached, later changes to the body bytes are not read again. Reads
                // and writes all go to this one object.
                if (_body == null)
                {
                    var serialized = BodyString;
                    // An empty or missing body gives a blank body instead of a null one, so the
                    // setters can assign fields on a fresh message.
                    _body = string.IsNullOrEmpty(serialized)
                        ? new ServiceStartedBroadcastBody()
                        : JsonConvert.DeserializeObject<ServiceStartedBroadcastBody>(serialized, _converters);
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
            // This always reads through MessageBody, so any values set on the properties are
            // included even if the body was never decoded.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// MessageConverters. Handles conversion of the body when it is passed through LabVIEW.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // The bytes are read as default-style JSON, and then written back in LabVIEW's style
            // in place on the same generic message.
            var legacy = JsonConvert.DeserializeObject<ServiceStartedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(legacy, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// MessageConverters. Handles conversion of the body from LabVIEW before parsing using the default Json rules
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // This is the reverse of ToLv: it reads LabVIEW-style JSON and rewrites the bytes with
            // the default converters, so the normal MessageBody parse can read them.
            var newStyleJson = JsonConvert.DeserializeObject<ServiceStartedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // The invariant culture keeps the log text the same on every machine locale.
            statusString += string.Format(CultureInfo.InvariantCulture, "Service={0} | ", Service);
            statusString += string.Format(CultureInfo.InvariantCulture, "ServiceReplyTo={0} | ", ServiceReplyTo);
            return statusString;
        }

        #endregion
    }
}
