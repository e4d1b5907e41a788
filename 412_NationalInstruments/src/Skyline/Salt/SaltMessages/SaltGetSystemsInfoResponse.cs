using System;
using System.Collections.Generic;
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
    public class SaltGetSystemsInfoResponseBody
    {
        /// <summary>
        /// responseData 
        /// </summary>
        [JsonProperty("responseData")]
        public List<GetInfoResponseData> ResponseData
        {
            get; 
            set;
        }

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
    /// Response Message to get properties about systems
    /// </summary>
    [Message(Name = SaltGetSystemsInfoResponse.Name)]
    public class SaltGetSystemsInfoResponse : ResponseMessage
    {
        /// <summary>
        /// Message name
        /// </summary>
        public const string Name = "SaltGetSystemsInfoResponse";

        /// <summary>
        /// Body object to serialize / deserialize
        /// </summary>
        private SaltGetSystemsInfoResponseBody _body = null;

        /// <summary>
        /// Deserializing constructor. Initializes the message object from a generic message.
        /// </summary>
        /// <param name="message">The generic message</param>
        public SaltGetSystemsInfoResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Non-deserializing constructor. Creates a response message based on a routingsource
        /// For example, new SaltGetSystemsInfoResponse(someGenericOrRequestMessage, status).Send(bus);
        /// </summary>
        /// <param name="responseData">responseData </param>
        /// <param name="status">status </param>
        public SaltGetSystemsInfoResponse(IRoutingSource routingSource, List<GetInfoResponseData> responseData, ErrorEntry status) : base(
            Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // The list is stored as given, not copied, so later changes to it by the caller also
            // change what is serialized.
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Non-deserializing error-constructor. Creates a response message with an error based on a routing source
        /// For example, new SaltGetSystemsInfoResponse(someGenericOrRequestMessage, status).Send(bus);
        /// </summary>
        /// <param name="error">Error</param>
        public SaltGetSystemsInfoResponse(IRoutingSource routingSource, Error error) : base(
            Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // The error form sets neither ResponseData nor Status, so both read as null unless a
            // received body supplies them.
            Error = error;
        }

        //Public properties:
        /// <summary>
        /// responseData 
        /// </summary>
        [JsonIgnore]
        public List<GetInfoResponseData> ResponseData
        {
            get
            {
                // On a received message this parses the body once; an empty body gives a null list
                // rather than an empty one, so callers must check for null.
                return MessageBody.ResponseData;
            }
            set
            {
                MessageBody.ResponseData = value;
            }
        }

        /// <summary>
        /// status 
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get
            {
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
        private SaltGetSystemsInfoResponseBody MessageBody
        {
            get
            {
                // Get object lazily:
                if (_body == null)
                {
                    string str = BodyString;
                    // An empty or null body becomes a new body with both fields null; other text
                    // must parse as this body type or the property access throws.
                    _body = string.IsNullOrEmpty(str) ? new SaltGetSystemsInfoResponseBody() : JsonConvert.DeserializeObject<SaltGetSystemsInfoResponseBody>(str, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so list and Status changes made after construction are
            // included in the sent bytes.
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
            var body = JsonConvert.DeserializeObject<SaltGetSystemsInfoResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes),_converters);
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
            var body = JsonConvert.DeserializeObject<SaltGetSystemsInfoResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Parses message body content for logging
        /// </summary>
        /// <returns>Body string</returns>
        public string GetBodyLogString()
        {
            string logString = "";
            // A List's ToString prints its type name, not its items, so this line shows no
            // entries; a null list gives an empty value.
            logString += string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData);
            logString += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return logString;
        }
    }
}
