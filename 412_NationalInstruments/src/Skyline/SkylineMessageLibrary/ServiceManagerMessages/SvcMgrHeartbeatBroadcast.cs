/*
 * Defines JSON-mapped data holders for service-manager information, such as dependencies,
 * initializers, service groups, descriptors, running instances and node status records, plus the
 * heartbeat broadcast message that carries one node name. The broadcast keeps its body as a cached
 * object, created either by the node-name constructor or by deserializing the received body string
 * on first access. The bus later asks it for the body bytes, which it serializes back to UTF-8
 * JSON. The static ToLv and FromLv methods work directly on a GenericMessage's raw bytes and
 * re-encode the body between the default converters and the LabVIEW converter, with no message
 * instance involved.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Linq;
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Text;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages 
{
    /// <summary>
    /// A named, versioned dependency; OnSameNode is left false when the JSON omits it, because a
    /// bool defaults to false and Json.NET only sets members that are present.
    /// </summary>
    public class DependencyBase
    {
 
        /// <summary>
        /// Marks this parameterless constructor as the one Json.NET uses, so every property is
        /// filled by setter after construction.
        /// </summary>
        [JsonConstructor]
        public DependencyBase() {}

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("onSameNode")]
        public bool OnSameNode { get; set; }

    }

    public class ServiceInitializer
    {
 
        [JsonConstructor]
        public ServiceInitializer() {}

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Stays null, not empty, when the incoming JSON has no "environmentVariables" key.
        /// </summary>
        [JsonProperty("environmentVariables")]
        public Dictionary<string,string> EnvironmentVariables { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("arguments")]
        public string Arguments { get; set; }

    }

    public class ServiceGroup
    {
 
        [JsonConstructor]
        public ServiceGroup() {}

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("singleton")]
        public bool Singleton { get; set; }

        /// <summary>
        /// Reads as 0 when absent from the JSON, since int is a value type.
        /// </summary>
        [JsonProperty("defaultInstanceCount")]
        public int DefaultInstanceCount { get; set; }

        [JsonProperty("startMode")]
        public MessageObjects.ServiceStartMode StartMode { get; set; }

        [JsonProperty("environmentVariables")]
        public Dictionary<string,string> EnvironmentVariables { get; set; }

        [JsonProperty("properties")]
        public Dictionary<string,string> Properties { get; set; }

        [JsonProperty("initializers")]
        public List<ServiceInitializer> Initializers { get; set; }

    }

    public class ServiceDescriptor
    {
 
        [JsonConstructor]
        public ServiceDescriptor() {}

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>
        /// Values are typed object, so Json.NET produces JObject, JArray or primitive values for
        /// nested JSON instead of typed classes.
        /// </summary>
        [JsonProperty("probes")]
        public Dictionary<string,object> Probes { get; set; }

        [JsonProperty("startType")]
        public MessageObjects.ServiceStartType StartType { get; set; }

        [JsonProperty("dependsOn")]
        public List<DependencyBase> DependsOn { get; set; }

        [JsonProperty("serviceGroups")]
        public List<ServiceGroup> ServiceGroups { get; set; }

    }

    public class ServiceInstanceBase
    {
 
        [JsonConstructor]
        public ServiceInstanceBase() {}

        [JsonProperty("serviceGuid")]
        public string ServiceGuid { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("nodeName")]
        public string NodeName { get; set; }

        [JsonProperty("serviceGroupName")]
        public string ServiceGroupName { get; set; }

        [JsonProperty("serviceState")]
        public MessageObjects.ServiceState ServiceState { get; set; }

        [JsonProperty("replyToQueue")]
        public string ReplyToQueue { get; set; }

        [JsonProperty("serviceDescriptor")]
        public ServiceDescriptor ServiceDescriptor { get; set; }

        /// <summary>
        /// LaunchTime and StopTime are non-nullable, so a missing value reads as DateTime.MinValue
        /// and cannot be told apart from an explicit minimum.
        /// </summary>
        [JsonProperty("launchTime")]
        public DateTime LaunchTime { get; set; }

        [JsonProperty("stopTime")]
        public DateTime StopTime { get; set; }

        [JsonProperty("processId")]
        public int ProcessId { get; set; }

    }

    /// <summary>
    /// Wire shape of the heartbeat: a single "nodeName" property, and any other JSON keys are
    /// dropped on deserialization.
    /// </summary>
    public class SvcMgrHeartbeatBroadcastBody
    {
        [JsonProperty("nodeName")]
        public string NodeName { get; set; }

        public SvcMgrHeartbeatBroadcastBody()
        {
        }
    } 

    /// <summary>
    /// Represents a heartbeat broadcast from a node
    /// </summary>
    [Message(Name = Name)]
    public class SvcMgrHeartbeatBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The same constant names the message in the Message attribute and is passed as the
        /// message type to the base constructor.
        /// </summary>
        public const string Name = "SvcMgrHeartbeatBroadcast";
        private const string RoutingParam = "";
        /// <summary>
        /// The default converters are used for the bus-side JSON both here and in the LabVIEW
        /// conversions; LabviewJsonConverter is used only for the LabVIEW side.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        //Body Object for the message
        private SvcMgrHeartbeatBroadcastBody _body;

        #region ConstructorSection

        /// <summary>
        /// Create a new BroadcastMessage from a GenericMessage.
        /// </summary>
        /// <param name="message">A GenericMessage object.</param>
        public SvcMgrHeartbeatBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Assigning NodeName goes through MessageBody, so the body object is created here before
        /// anything serializes it.
        /// </summary>
        public SvcMgrHeartbeatBroadcast(string nodeName)
            : base(Name, "application/json", RoutingParam)
        {
            NodeName = nodeName;
        }

        #endregion

        #region PropertySection

        //Properties

        [JsonIgnore]
        public string NodeName
        {
            get
            {
                // On a message built from a GenericMessage, the first read here triggers parsing
                // of the body string.
                return MessageBody.NodeName;
            }
            set
            {
                MessageBody.NodeName = value;
            }
        }

        [JsonIgnore]
        private SvcMgrHeartbeatBroadcastBody MessageBody
        {
            get
            {
                // Once built, the cached body is returned as is, so later changes to BodyString
                // are not seen.
                if (_body != null) 
                    return _body;

                var bodyString = BodyString;
                // A null or empty body string gives a fresh body with a null NodeName; any other
                // string is parsed, and malformed JSON throws from Json.NET.
                _body = String.IsNullOrEmpty(bodyString) 
                    ? new SvcMgrHeartbeatBroadcastBody() 
                    : JsonConvert.DeserializeObject<SvcMgrHeartbeatBroadcastBody>
                        (bodyString, _converters);
                return _body;
            }
        }

        #endregion

        #region MethodSection
        //Method Implementations

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached object, so NodeName changes made after construction are
            // included in the bytes sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// A method to convert the message to labview format
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Decodes the bytes as UTF-8 JSON and rewrites them in place using the LabVIEW
            // converter; only the properties of the body type survive, so any extra keys in the
            // original JSON are lost.
            var deserialized = JsonConvert.DeserializeObject<SvcMgrHeartbeatBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(deserialized, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// A method to convert from labview format
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // The inverse of ToLv: it parses with the LabVIEW converter and writes back with the
            // default converters, again replacing BodyBytes on the passed message.
            var deserialized = JsonConvert.DeserializeObject<SvcMgrHeartbeatBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(deserialized, _converters));
        }

        /// <summary>
        /// A method to convert to a log string
        /// </summary>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // Builds a single "NodeName=… | " segment; the trailing separator stays in the
            // returned text.
            body += "NodeName={0} | ".FormatWithInvariantCulture(NodeName);
            return body;
        }
        #endregion
    }

    /// <summary>
    /// A per-node status entry; LastHeartbeatTime reads as DateTime.MinValue when the JSON does not
    /// supply it.
    /// </summary>
    public class NodeStatusRecord
    {
 
        [JsonConstructor]
        public NodeStatusRecord() {}

        [JsonProperty("nodeName")]
        public string NodeName { get; set; }

        [JsonProperty("status")]
        public NodeStatus Status { get; set; }

        [JsonProperty("lastHeartbeatTime")]
        public DateTime LastHeartbeatTime { get; set; }

    }
}
