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
    /// Request body object to serialize / deserialize
    /// </summary>
    public class SaltAddSystemsToGroupsRequestBody
    {
        /// <summary>
        /// requestData 
        /// </summary>
        [JsonProperty("requestData")]
        public AddSystemsToGroupsRequestData RequestData
        {
            get; 
            set;
        }
    }

    /// <summary>
    /// Request Message to AddSystemsToGroups
    /// </summary>
    [Message(Name = SaltAddSystemsToGroupsRequest.Name)]
    public class SaltAddSystemsToGroupsRequest : RequestMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltAddSystemsToGroupsRequest";

        /// <summary>
        /// Routing parameter name
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Body object to serialize / deserialize
        /// </summary>
        private SaltAddSystemsToGroupsRequestBody _body = null;

        /// <summary>
        /// Deserializing constructor. Initializes the message object from a generic message.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SaltAddSystemsToGroupsRequest(GenericMessage message) : base(message) {}

        /// <summary>
        /// Non-deserializing constructor. 
        /// </summary>
        /// <param name="requestData">requestData </param>
        public SaltAddSystemsToGroupsRequest(AddSystemsToGroupsRequestData requestData): base(
            Name, "application/json", RoutingParam)
        {
            // The setter goes through MessageBody, so an empty body is created first and this
            // value is what gets serialized.
            RequestData = requestData;
        }

        //Public properties:
        /// <summary>
        /// requestData 
        /// </summary>
        [JsonIgnore]
        public AddSystemsToGroupsRequestData RequestData
        {
            get
            {
                // On a received message the first read parses the body; later reads and writes
                // share that cached object.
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
        private SaltAddSystemsToGroupsRequestBody MessageBody
        {
            get
            {
                // Get object lazily:
                if (_body == null)
                {
                    string str = BodyString;
                    // An empty or null body gives a new body whose RequestData is null; other text
                    // must parse as this body type or the first property access throws.
                    _body = string.IsNullOrEmpty(str) ? new SaltAddSystemsToGroupsRequestBody() : JsonConvert.DeserializeObject<SaltAddSystemsToGroupsRequestBody>(str, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so RequestData changes made after construction are sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        
        /// <summary>
        /// Convert to LabVIEW format. 
        /// Converts the message body from a standard JSON format object to an object that can be 
        /// parsed in LabVIEW using the LVJSONReader and the 'Convert Message to LV' VI.
        /// </summary>
        /// <param name="generic">The generic message to convert</param>
        public static void ToLv(GenericMessage generic)
        {           
            // Rewrites BodyBytes in place into the LabVIEW form; the message must not be converted
            // twice in the same direction.
            var body = JsonConvert.DeserializeObject<SaltAddSystemsToGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes),_converters);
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
            // Reverse of ToLv, reading the LabVIEW form and writing back standard JSON with the
            // default converters.
            var body = JsonConvert.DeserializeObject<SaltAddSystemsToGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Parses message body content for logging
        /// </summary>
        /// <returns>Body string</returns>
        public string GetBodyLogString()
        {
            string logString = "";
            // Relies on the request data's ToString; a null RequestData shows as an empty value.
            logString += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);
            return logString;
        }
    }
}
