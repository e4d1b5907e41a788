using System;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Broadcast announcing a newly created active alarm instance; the routing parameter is empty,
    /// so no routing key narrows who receives it.
    /// </summary>
    [Message(Name = Name)]
    public class AlarmInstanceActiveInstanceCreatedBroadcast : BroadcastMessage
    {
        /// <summary>
        /// Name of message
        /// </summary>
        public new const string Name = "AlarmInstanceActiveInstanceCreatedBroadcast";
        /// <summary>
        /// Routing parameters.
        /// </summary>
        private const string RoutingParam = "";
        /// <summary>
        /// Used to cache converter instances to avoid the slow type lookups they need to do
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Cache for MessageBody since parsing can be expensive
        /// </summary>
        private AlarmInstanceActiveInstanceCreatedBroadcastBody _body;
        /// <summary>
        /// Wrap passed GenericMessage. Does not validate that Name==GenericMessage.Name.
        /// </summary>
        /// <param name="message">string constructor assumes is JSON encoded</param>
        public AlarmInstanceActiveInstanceCreatedBroadcast(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Instantiate a message with the following parameters
        /// </summary>
        /// <param name="instance">The AlarmInstance that was created.</param>
        public AlarmInstanceActiveInstanceCreatedBroadcast(AlarmInstance instance) : base(Name, "application/json", RoutingParam)
        {
            // Setting Instance fills the cached body, so a new broadcast never parses an empty
            // body string.
            Instance = instance;
        }

// Properties representing the MessageBody data broken out to be accessible to C# and other serializers.
        /// <summary>
        /// The AlarmInstance that was created.
        /// </summary>
        [JsonIgnore]
        public AlarmInstance Instance
        {
            // The first read parses BodyString once; later reads return the cached object.
            get { return MessageBody.Instance; }
            set { MessageBody.Instance = value; }
        }

// Typed Message Body handles getting from the BodyString and converting to its object.
        /// <summary>
        /// An object representation of the data sent in the MessageBody. Internally the BodyString is an Json 
        /// representation of this object.
        ///
        /// In destructive operations, this is assumed to be up-to-date with the BodyString, and will 
        /// write its value to the backing BodyString when messages are serialized.
        /// </summary>
        [JsonIgnore]
        private AlarmInstanceActiveInstanceCreatedBroadcastBody MessageBody
        {
            get
            {
                // Once cached, the body object is the source of truth over BodyString.
                if (_body != null) return _body;
                var bodyString = BodyString;
                // A null or empty body string gives an empty body whose Instance is null.
                _body = string.IsNullOrEmpty(bodyString) ? new AlarmInstanceActiveInstanceCreatedBroadcastBody() : JsonConvert.DeserializeObject<AlarmInstanceActiveInstanceCreatedBroadcastBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Gets the string of the body as a byte array
        /// </summary>
        /// <returns>The body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Changes made through Instance reach the wire only here, when the cached body is
            // serialized.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Translate the resulting bytes that would have C# Style DateTimes to LabVIEW format
        /// </summary>
        /// <param name="generic">Message to translate</param>
        public static void ToLv(GenericMessage generic)
        {
            // Dates are read in default format and rewritten in LabVIEW format; other fields pass
            // through.
            var body = JsonConvert.DeserializeObject<AlarmInstanceActiveInstanceCreatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Translates the resulting bytes that have LabVIEW style DateTimes to C# format
        /// </summary>
        /// <param name="generic">Message to Translate</param>
        public static void FromLv(GenericMessage generic)
        {
            // Parses LabVIEW-style dates and writes them back in default format.
            var body = JsonConvert.DeserializeObject<AlarmInstanceActiveInstanceCreatedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string version of this message suitable for logging
        /// </summary>
        /// <returns>String representation of the message</returns>
        public string GetBodyLogString()
        {
            var ret = string.Empty;
            // The instance is formatted with its ToString, so the log detail depends on that type.
            ret += string.Format(CultureInfo.InvariantCulture, "Instance={0} | ", Instance);
            return ret;
        }
    }
}
