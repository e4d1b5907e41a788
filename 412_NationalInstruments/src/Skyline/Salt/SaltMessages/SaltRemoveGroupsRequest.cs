using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Request Message to remove groups
    /// </summary>
    [Message(Name = SaltRemoveGroupsRequest.Name)]
    public class SaltRemoveGroupsRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltRemoveGroupsRequest";

        /// <summary>
        /// Routing parameter name
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Body object to serialize / deserialize
        /// </summary>
        private SaltRemoveGroupsRequestBody _body = null;

        /// <summary>
        /// Deserializing constructor. Initializes the message object from a generic message.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SaltRemoveGroupsRequest(GenericMessage message) : base(message) {}

        /// <summary>
        /// Non-deserializing constructor. 
        /// </summary>
        /// <param name="requestData">requestData </param>
        public SaltRemoveGroupsRequest(RemoveGroupsRequestData requestData): base(
            Name, "application/json", RoutingParam)
        {
            // The setter writes through MessageBody, so an empty body is created first and this
            // value is what GetMessageBodyAsBytes later serializes.
            RequestData = requestData;
        }

        //Public properties:
        /// <summary>
        /// requestData 
        /// </summary>
        [JsonIgnore]
        public RemoveGroupsRequestData RequestData
        {
            get
            {
                // Reading this on a received message parses the body once; later reads and writes
                // go to the same cached object.
                return MessageBody.RequestData;
            }
            set
            {
                MessageBody.RequestData = value;
            }
        }

        /// <summary>
        /// Gets the message body object, which is an object that is serialized as the message body,
        /// and contains the parameters for this message.
        /// </summary>
        [JsonIgnore]
        private SaltRemoveGroupsRequestBody MessageBody
        {
            get
            {
                // Get object lazily:
                if (_body == null)
                {
                    string str = BodyString;
                    // An empty or null body yields a fresh body whose RequestData is null rather
                    // than throwing; any other text must parse as this body type or the first
                    // property access throws.
                    _body = string.IsNullOrEmpty(str) ? new SaltRemoveGroupsRequestBody() : JsonConvert.DeserializeObject<SaltRemoveGroupsRequestBody>(str, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so changes made through RequestData after construction
            // are included in what is sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Static readonly fields initialise in text order, but this one is static and MessageBody
        /// is instance code, so it is already set before any body is parsed.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        
        /// <summary>
        /// Convert to LabVIEW format. 
        /// Converts the message body from a standard JSON format object to an object that can be 
        /// parsed in LabVIEW using the LVJSONReader and the 'Convert Message to LV' VI.
        /// </summary>
        /// <param name="generic">The generic message to convert</param>
        public static void ToLv(GenericMessage generic)
        {           
            // Rewrites BodyBytes in place; the message is no longer in standard JSON form after
            // this, so it must not be converted twice in the same direction.
            var body = JsonConvert.DeserializeObject<SaltRemoveGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes),_converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// Convert from LabVIEW format. 
        /// Converts the message body from an LV JSON format object to an object that can be 
        /// parsed and serialized to a strongly typed c# object by a generic deserializer.
        /// </summary>
        /// <param name="generic">The generic message to convert</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv: reads the LabVIEW form and writes back standard JSON, so the pair
            // must use the same body type to round-trip.
            var body = JsonConvert.DeserializeObject<SaltRemoveGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Parses message body content for logging
        /// </summary>
        /// <returns>Body string</returns>
        public string GetBodyLogString()
        {
            string logString = "";
            // Formats the object with its ToString, so the log shows only what that type prints,
            // and an empty string when RequestData is null.
            logString += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);
            return logString;
        }
    }
}
