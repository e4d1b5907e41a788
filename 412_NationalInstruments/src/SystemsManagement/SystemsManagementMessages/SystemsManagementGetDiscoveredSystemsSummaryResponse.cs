namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using System;
    using System.Globalization;
    using System.Text;
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using System.ComponentModel.Composition;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;


    /// <summary>
    /// Body class for the SystemsManagementGetDiscoveredSystemsSummaryResponse message
    /// </summary>
    public class SystemsManagementGetDiscoveredSystemsSummaryResponseBody
    {
        /// <summary>
        /// Count of number of discovered systems
        /// </summary>
        [JsonProperty("discovered_count")]
        public int DiscoveredCount  { get; set; }
    }

    /// <summary>
    /// Message that is used to respond to SystemsManagementGetDiscoveredSystemsSummaryRequest message
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementGetDiscoveredSystemsSummaryResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementGetDiscoveredSystemsSummaryResponse";

        /// <summary>
        /// Uses the bus default converters so discovered_count is written in the standard C# JSON
        /// form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        
        /// <summary>
        /// Null until MessageBody is first read, then it holds the discovered count.
        /// </summary>
        private SystemsManagementGetDiscoveredSystemsSummaryResponseBody _body;

        /// <summary>
        /// Create SystemsManagementGetDiscoveredSystemsSummaryResponse from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementGetDiscoveredSystemsSummaryResponse(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementGetDiscoveredSystemsSummaryResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="discoveredCount">Count of number of discovered systems</param>
        public SystemsManagementGetDiscoveredSystemsSummaryResponse(IRoutingSource routingSource, int discoveredCount) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation ID lets the requester pair this reply with its discovery
            // summary request.
            CorrelationId = routingSource.CorrelationId;
            DiscoveredCount = discoveredCount;
        }
        
        /// <summary>
        /// Create SystemsManagementGetDiscoveredSystemsSummaryResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="error">Error from the get request</param>
        public SystemsManagementGetDiscoveredSystemsSummaryResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // An error reply leaves DiscoveredCount at 0; readers must check Error to tell this
            // apart from a real 0.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Count of number of discovered systems
        /// </summary>
        [JsonIgnore]
        public int DiscoveredCount
        {
            get { return MessageBody.DiscoveredCount; }
            set { MessageBody.DiscoveredCount = value; }
        }

        /// <summary>
        /// JsonIgnore keeps the wrapper from serializing this property; only GetMessageBodyAsBytes
        /// writes the body.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementGetDiscoveredSystemsSummaryResponseBody MessageBody
        {
            get
            {
                // The body string is parsed once and cached for every later get and set.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives a discovered count of 0 instead of a parse error.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementGetDiscoveredSystemsSummaryResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementGetDiscoveredSystemsSummaryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so a value set through DiscoveredCount is what goes out.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json C# to Json LabVIEW.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place from standard JSON to the LabVIEW form.
            var obj = JsonConvert.DeserializeObject<SystemsManagementGetDiscoveredSystemsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json LabVIEW to Json C#.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place from the LabVIEW form to standard JSON.
            var obj = JsonConvert.DeserializeObject<SystemsManagementGetDiscoveredSystemsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            // Invariant culture keeps the log the same on every machine, for example
            // "DiscoveredCount=4 | ".
            var bodyString =
                String.Empty +
                string.Format(CultureInfo.InvariantCulture, "DiscoveredCount={0} | ", DiscoveredCount);
            return bodyString;
        }
    }
}
