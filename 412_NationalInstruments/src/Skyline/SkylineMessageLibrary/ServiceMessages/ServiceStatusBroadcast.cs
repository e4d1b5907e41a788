using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.SkylineMessageLibrary.MessageObjects;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages
{
    /// <summary>
    /// The JSON names in camelCase are the wire format. Renaming a property is safe, but changing
    /// its JsonProperty name breaks other services that read this message.
    /// </summary>
    public class ServiceStatusBroadcastBody
    {
        /// <summary>
        /// Allows a node to be uniquely identified.  This must be unique in a list of nodes.
        /// </summary>
        [JsonProperty("nodeName")] public string NodeName { get; set; }

        /// <summary>
        /// Service GUID must be unique across all services. This exists to allow for multiple instances of the same SkylineService.
        /// </summary>
        [JsonProperty("serviceGuid")] public string ServiceGuid { get; set; }

        /// <summary>
        /// The Name of the service that is starting up. This is the most generic category (such as a SkylineService named “Configuration”). This name will always be the same for all instances of this service.
        /// </summary>
        [JsonProperty("serviceName")] public string ServiceName { get; set; }

        /// <summary>
        /// A more specific service category (acting like a subset of the ServiceName) such as a module to be loaded. This value may change the implementation and state of the SkylineService, but the service name will be the same (i.e. Service group “TPG” with service “Configuration”).
        /// </summary>
        [JsonProperty("serviceGroupName")] public string ServiceGroupName { get; set; }

        /// <summary>
        /// The serviceReplyTo header is used to reach a node on the message bus and is translated into the value of the allowed_replyto_pattern policy on the MessageBus namespace that replies must match for RabbitMq to allow them.
        /// </summary>
        [JsonProperty("serviceReplyTo")] public string ServiceReplyTo { get; set; }

        /// <summary>
        /// The current state of the service processing.
        /// </summary>
        [JsonProperty("serviceState")] public ServiceState ServiceState { get; set; }
    }

    /// <summary>
    /// Broadcast message that reports the status of a service.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class ServiceStatusBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of this message type.
        /// </summary>
        public const string Name = "ServiceStatusBroadcast";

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
        public ServiceStatusBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a message instance, populating as many fields as possible.
        /// </summary>
        /// <param name="nodeName">Allows a node to be uniquely identified.  This must be unique in a list of nodes.</param>
        /// <param name="serviceGuid">Service GUID must be unique across all services. This exists to allow for multiple instances of the same SkylineService module.</param>
        /// <param name="serviceName">The Name of the service that is starting up. This is the most generic category (such as a SkylineService named “Configuration”). This name will always be the same for all instances of this service.</param>
        /// <param name="serviceGroupName">A more specific service category (acting like a subset of the ServiceName) such as a module to be loaded. This value may change the implementation and state of the SkylineService, but the service name will be the same (i.e. Service group “TPG” with service “Configuration”).</param>
        /// <param name="serviceReplyTo">The serviceReplyTo header is used to reach a node on the message bus and is translated into the value of the allowed_replyto_pattern policy on the MessageBus namespace that replies must match for RabbitMq to allow them.</param>
        /// <param name="serviceState">The current state of the service processing.</param>
        public ServiceStatusBroadcast(string nodeName,
            string serviceGuid,
            string serviceName,
            string serviceGroupName,
            string serviceReplyTo,
            ServiceState serviceState)
            : base(Name, "application/json", RoutingParam)
        {
            // These properties write into the body object created on first access. The order does
            // not matter because each one sets its own field.
            NodeName = nodeName;
            ServiceGuid = serviceGuid;
            ServiceName = serviceName;
            ServiceGroupName = serviceGroupName;
            ServiceReplyTo = serviceReplyTo;
            ServiceState = serviceState;
        }
        #endregion

        #region Message Body Properties

        /// <summary>
        /// Hidden from JSON. The value is carried only by the body object behind MessageBody.
        /// </summary>
        [JsonIgnore]
        public string NodeName
        {
            get { return MessageBody.NodeName; }
            set { MessageBody.NodeName = value; }
        }

        [JsonIgnore]
        public string ServiceGuid
        {
            get { return MessageBody.ServiceGuid; }
            set { MessageBody.ServiceGuid = value; }
        }

        [JsonIgnore]
        public string ServiceName
        {
            get { return MessageBody.ServiceName; }
            set { MessageBody.ServiceName = value; }
        }

        [JsonIgnore]
        public string ServiceGroupName
        {
            get { return MessageBody.ServiceGroupName; }
            set { MessageBody.ServiceGroupName = value; }
        }

        [JsonIgnore]
        public string ServiceReplyTo
        {
            get { return MessageBody.ServiceReplyTo; }
            set { MessageBody.ServiceReplyTo = value; }
        }

        /// <summary>
        /// ServiceState is read back from the body, so it depends on the converters in _converters
        /// to decode the enum.
        /// </summary>
        [JsonIgnore]
        public ServiceState ServiceState
        {
            get { return MessageBody.ServiceState; }
            set { MessageBody.ServiceState = value; }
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
        private ServiceStatusBroadcastBody _body;

        /// <summary>
        /// Returns the cached message body (_body).
        /// If there isn't a cached copy, deserializes it from the body string, or creates an empty body when there is none.
        /// </summary>
        [JsonIgnore]
        private ServiceStatusBroadcastBody MessageBody
        {
            // Lazy decode: the body is parsed from BodyString only on first access, and then this
            // one instance is reused for every later read and write.
            get
            {
                if (_body == null)
                {
                    var serialized = BodyString;
                    // With no body text, a new body is created whose strings are null and whose
                    // ServiceState is the enum's default value.
                    _body = string.IsNullOrEmpty(serialized)
                        ? new ServiceStatusBroadcastBody()
                        : JsonConvert.DeserializeObject<ServiceStatusBroadcastBody>(serialized, _converters);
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
            // Serializes the cached body, so any values set on the properties are included.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// MessageConverters. Handles conversion of the body when it is passed through LabVIEW.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the body bytes into LabVIEW's JSON style, in place on the generic message.
            var legacy = JsonConvert.DeserializeObject<ServiceStatusBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), DefaultConverters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(legacy, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// MessageConverters. Handles conversion of the body from LabVIEW before parsing using the default Json rules
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Converts a LabVIEW-style body back to the default style before the normal parse in
            // MessageBody.
            var newStyleJson = JsonConvert.DeserializeObject<ServiceStatusBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(newStyleJson, DefaultConverters));
        }

        #endregion

        #region Log Convenience
        /// <summary>
        /// Returns a string that contains simple representations of the message body.
        /// </summary>
        /// <returns>
        /// A string that has all properties of the body and their values, so the message's values can be examined easily at a glance.
        /// </returns>
        public string GetBodyLogString()
        {
            var statusString = string.Empty;
            // The invariant culture keeps the formatting the same on every locale. Each field ends
            // with " | ", so the string also ends with that separator.
            statusString += string.Format(CultureInfo.InvariantCulture, "NodeName={0} | ", NodeName);
            statusString += string.Format(CultureInfo.InvariantCulture, "ServiceGuid={0} | ", ServiceGuid);
            statusString += string.Format(CultureInfo.InvariantCulture, "ServiceName={0} | ", ServiceName);
            statusString += string.Format(CultureInfo.InvariantCulture, "ServiceGroupName={0} | ", ServiceGroupName);
            statusString += string.Format(CultureInfo.InvariantCulture, "ServiceReplyTo={0} | ", ServiceReplyTo);
            // The enum value prints by its name, for example "ServiceState=Running | ".
            statusString += string.Format(CultureInfo.InvariantCulture, "ServiceState={0} | ", ServiceState);
            return statusString;
        }
        #endregion
    }
}
