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
    /// Response body object to serialize / deserialize
    /// </summary>
    public class SaltAddSystemsToGroupsResponseBody
    {
        /// <summary>
        /// status 
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status
        {
            get; 
            set;
        }
    }

    /// <summary>
    /// Response Message to AddSystemsToGroups
    /// </summary>
    [Message(Name = SaltAddSystemsToGroupsResponse.Name)]
    public class SaltAddSystemsToGroupsResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltAddSystemsToGroupsResponse";

        /// <summary>
        /// Body object to serialize / deserialize
        /// </summary>
        private SaltAddSystemsToGroupsResponseBody _body = null;

        /// <summary>
        /// Deserializing constructor. Initializes the message object from a generic message.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SaltAddSystemsToGroupsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Non-deserializing constructor. Creates a response message based on a routingsource
        /// For example, new SaltAddSystemsToGroupsResponse(someGenericOrRequestMessage, status).Send(bus);
        /// </summary>
        /// <param name="status">status </param>
        public SaltAddSystemsToGroupsResponse(IRoutingSource routingSource, ErrorEntry status) : base(
            Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // CorrelationId is copied so the requester can match this reply, which is addressed to
            // routingSource.ReplyTo.
            Status = status;
        }

        /// <summary>
        /// Non-deserializing error-constructor. Creates a response message with an error based on a routing source
        /// For example, new SaltAddSystemsToGroupsResponse(someGenericOrRequestMessage, status).Send(bus);
        /// </summary>
        /// <param name="error">Error</param>
        public SaltAddSystemsToGroupsResponse(IRoutingSource routingSource, Error error) : base(
            Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // The error form sets no Status, so Status reads as null on such a message unless a
            // received body supplies one.
            Error = error;
        }

        //Public properties:
        /// <summary>
        /// status 
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get
            {
                // On a received message this parses the body once; an empty body gives a null
                // Status rather than an exception.
                return MessageBody.Status;
            }
            set
            {
                MessageBody.Status = value;
            }
        }

        /// <summary>
        /// Gets the message body object, which is an object that is serialized as the message body,
        /// and contains the parameters for this message.
        /// </summary>
        [JsonIgnore]
        private SaltAddSystemsToGroupsResponseBody MessageBody
        {
            get
            {
                // Get object lazily:
                if (_body == null)
                {
                    string str = BodyString;
                    // An empty or null body becomes a new body with a null Status; other text must
                    // parse as this body type or the property access throws.
                    _body = string.IsNullOrEmpty(str) ? new SaltAddSystemsToGroupsResponseBody() : JsonConvert.DeserializeObject<SaltAddSystemsToGroupsResponseBody>(str, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so Status changes made after construction are included
            // in the sent bytes.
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
            // Rewrites BodyBytes in place into the LabVIEW form; converting twice in one direction
            // would parse the wrong format.
            var body = JsonConvert.DeserializeObject<SaltAddSystemsToGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes),_converters);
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
            // Reverse of ToLv, turning the LabVIEW form back into standard JSON with the default
            // converters.
            var body = JsonConvert.DeserializeObject<SaltAddSystemsToGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Parses message body content for logging
        /// </summary>
        /// <returns>Body string</returns>
        public string GetBodyLogString()
        {
            string logString = "";
            // Uses the ErrorEntry's ToString; a null Status leaves the value empty in the log
            // line.
            logString += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return logString;
        }
    }
}
