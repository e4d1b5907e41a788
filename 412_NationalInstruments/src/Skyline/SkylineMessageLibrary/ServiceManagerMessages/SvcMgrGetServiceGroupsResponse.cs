using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    /// <summary>
    /// Response message containing the list of groups the specified service belongs to.
    /// </summary>
    [Message(Name = Name)]
    public class SvcMgrGetServiceGroupsResponse : ResponseMessage
    {
        /// <summary>
        /// Message name. Used to register this message with the system.
        /// </summary>
        public const string Name = "SvcMgrGetServiceGroupsResponse";
        /// <summary>
        /// This is the same converter set the other messages use, so the response body matches what
        /// requesters parse.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Filled lazily by MessageBody. It is null until the first property access.
        /// </summary>
        private SvcMgrGetServiceGroupsResponseBody _body = null;

        /// <summary>
        /// Creates an instance of the class from a <see cref="GenericMessage"/>
        /// </summary>
        /// <param name="message">GenericMessage containing the message content</param>
        public SvcMgrGetServiceGroupsResponse(GenericMessage message) : base(message)
        {

        }

        /// <summary>
        /// Constructs a new instance of the message to send.
        /// </summary>
        /// <param name="routingSource">Request message that initiated the conversation and contains other routing information.</param>
        /// <param name="groups">Groups the service belongs to.</param>
        public SvcMgrGetServiceGroupsResponse(IRoutingSource routingSource, List<ServiceGroup> groups) : 
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id is what lets the requester match this reply to its
            // request; ReplyTo already picked the destination in the base call.
            CorrelationId = routingSource.CorrelationId;
            // The list reference is stored as is, so changes the caller makes before sending
            // appear in the body.
            Groups = groups;
        }

        /// <summary>
        /// Constructs a new instance of the message to send.
        /// </summary>
        /// <param name="routingSource">Request message that initiated the conversation and contains other routing information.</param>
        /// <param name="error">Error containing information about the condition that cause the request to fail.</param>
        public SvcMgrGetServiceGroupsResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error replies carry the same correlation id so the requester still matches them.
            // Groups stays unset and serializes as null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #region Read/write message body properties
        /// <summary>
        /// Groups the service belonds to
        /// </summary>
        [JsonIgnore]
        public List<ServiceGroup> Groups
        {
            // On a received message, the first read parses the body; an empty body gives a null
            // list, not an empty one.
            get { return MessageBody.Groups; }
            set { MessageBody.Groups = value; }
        }

        /// <summary>
        /// Container that will be serialized to JSON and written to the message body.
        /// </summary>
        [JsonIgnore]
        private SvcMgrGetServiceGroupsResponseBody MessageBody
        {
            get
            {
                // This parses at most once per instance; afterwards all reads and writes go
                // through the cached object.
                if (_body == null)
                {
                    string content = BodyString;
                    // An empty body becomes a default object whose Groups is null, so callers must
                    // allow for null.
                    _body = (string.IsNullOrEmpty(content) ? new SvcMgrGetServiceGroupsResponseBody() : JsonConvert.DeserializeObject<SvcMgrGetServiceGroupsResponseBody>(content, _converters));
                }
                return _body;
            }
        }

        #endregion

        #region Conversion methods
        /// <summary>
        /// Override for the method to create the body content of the message.
        /// </summary>
        /// <returns>The message body as a byte array.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes out whatever the cached object currently holds, including a null groups list.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Creates the binary data for a generic message based on LV JSON format
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void ToLv(GenericMessage generic)
        {
            // Standard JSON to LabVIEW JSON. BodyBytes is overwritten, so this must run only once
            // per message.
            SvcMgrGetServiceGroupsResponseBody body = JsonConvert.DeserializeObject<SvcMgrGetServiceGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// Creates the binary data for a generic message based on LV JSON format
        /// </summary>
        /// <param name="generic">Generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW JSON back to standard JSON, overwriting BodyBytes.
            SvcMgrGetServiceGroupsResponseBody body = JsonConvert.DeserializeObject<SvcMgrGetServiceGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        #endregion

        /// <summary>
        /// Logging string
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            string loggingString = string.Empty;
            // A List formats as its type name, not its items, so this line does not show
            // individual groups.
            loggingString += string.Format(CultureInfo.InvariantCulture, "Groups={0} | ", Groups);
            return loggingString;
        }
    }

    #region Message body
    /// <summary>
    /// Definition of the response message body.
    /// </summary>
    public class SvcMgrGetServiceGroupsResponseBody
    {
        /// <summary>
        /// Groups the service belongs to.
        /// </summary>
        [JsonProperty("groups")]
        public List<ServiceGroup> Groups { get; set; }
    }
    #endregion
}
