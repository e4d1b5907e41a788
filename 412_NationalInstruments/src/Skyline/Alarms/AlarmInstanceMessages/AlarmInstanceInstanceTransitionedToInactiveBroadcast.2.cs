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
    /// Broadcast carrying the alarm instance after its last move to inactive; the routing parameter
    /// is empty.
    /// </summary>
    [Message(Name = Name)]
    public class AlarmInstanceInstanceTransitionedToInactiveBroadcast : BroadcastMessage
    {
        /// <summary>
        /// Name of message
        /// </summary>
        public new const string Name = "AlarmInstanceInstanceTransitionedToInactiveBroadcast";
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
        private AlarmInstanceInstanceTransitionedToInactiveBroadcastBody _body;
        /// <summary>
        /// Wrap passed GenericMessage. Does not validate that Name==GenericMessage.Name.
        /// </summary>
        /// <param name="message">string constructor assumes is JSON encoded</param>
        public AlarmInstanceInstanceTransitionedToInactiveBroadcast(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Instantiate a message with the following parameters
        /// </summary>
        /// <param name="instance">The AlarmInstance containing the last transition to inactive.</param>
        public AlarmInstanceInstanceTransitionedToInactiveBroadcast(AlarmInstance instance) : base(Name, "application/json", RoutingParam)
        {
            // Setting Instance fills the cached body directly, so construction does no JSON
            // parsing.
            Instance = instance;
        }

// Properties representing the MessageBody data broken out to be accessible to C# and other serializers.
        /// <summary>
        /// The AlarmInstance containing the last transition to inactive.
        /// </summary>
        [JsonIgnore]
        public AlarmInstance Instance
        {
            // Reads go through MessageBody, which parses BodyString only on first access.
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
        private AlarmInstanceInstanceTransitionedToInactiveBroadcastBody MessageBody
        {
            get
            {
                // After the first access the cached object is used, and later changes to
                // BodyString are not seen.
                if (_body != null) return _body;
                var bodyString = BodyString;
                // An empty or null body string gives a default body, so Instance reads as null
                // instead of failing to parse.
                _body = string.IsNullOrEmpty(bodyString) ? new AlarmInstanceInstanceTransitionedToInactiveBroadcastBody() : JsonConvert.DeserializeObject<AlarmInstanceInstanceTransitionedToInactiveBroadcastBody>(bodyString, _converters);
                return _body;
            }
        }

        /// <summary>
        /// Gets the string of the body as a byte array
        /// </summary>
        /// <returns>The body as bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // The cached body, with any edits made through Instance, is what gets serialized.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Translate the resulting bytes that would have C# Style DateTimes to LabVIEW format
        /// </summary>
        /// <param name="generic">Message to translate</param>
        public static void ToLv(GenericMessage generic)
        {
            // The body is parsed with default converters and rewritten with the LabVIEW converter,
            // so only date formatting changes.
            var body = JsonConvert.DeserializeObject<AlarmInstanceInstanceTransitionedToInactiveBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Translates the resulting bytes that have LabVIEW style DateTimes to C# format
        /// </summary>
        /// <param name="generic">Message to Translate</param>
        public static void FromLv(GenericMessage generic)
        {
            // The inverse of ToLv: parse with LabVIEW dates, write with default converters.
            var body = JsonConvert.DeserializeObject<AlarmInstanceInstanceTransitionedToInactiveBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string version of this message suitable for logging
        /// </summary>
        /// <returns>String representation of the message</returns>
        public string GetBodyLogString()
        {
            var ret = string.Empty;
            // The logged text is whatever the instance's ToString returns.
            ret += string.Format(CultureInfo.InvariantCulture, "Instance={0} | ", Instance);
            return ret;
        }
    }
}
