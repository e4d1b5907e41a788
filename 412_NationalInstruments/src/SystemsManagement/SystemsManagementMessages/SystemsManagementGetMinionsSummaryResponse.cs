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
    /// Body class for the SystemsManagementGetMinionsSummaryResponse message
    /// </summary>
    public class SystemsManagementGetMinionsSummaryResponseBody
    {
        /// <summary>
        /// Count of number connected minions
        /// </summary>
        [JsonProperty("connected_count")]
        public int ConnectedCount  { get; set; }
        /// <summary>
        /// Count of number disconnected minions
        /// </summary>
        [JsonProperty("disconnected_count")]
        public int DisconnectedCount  { get; set; }
    }

    /// <summary>
    /// Message that is used to respond to SystemsManagementGetMinionsSummaryRequest message
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementGetMinionsSummaryResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementGetMinionsSummaryResponse";

        /// <summary>
        /// Uses the bus default converters so both counts are written in the standard C# JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        
        /// <summary>
        /// Null until MessageBody is first read, then it holds both counts.
        /// </summary>
        private SystemsManagementGetMinionsSummaryResponseBody _body;

        /// <summary>
        /// Create SystemsManagementGetMinionsSummaryResponse from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementGetMinionsSummaryResponse(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementGetMinionsSummaryResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="connectedCount">Count of number of Minions connected</param>
        /// <param name="disconnectedCount">Count of number of Minions disconnected</param>
        public SystemsManagementGetMinionsSummaryResponse(IRoutingSource routingSource, int connectedCount, int disconnectedCount) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation ID lets the requester pair this reply with its summary
            // request.
            CorrelationId = routingSource.CorrelationId;
            ConnectedCount = connectedCount;
            DisconnectedCount = disconnectedCount;
        }
        
        /// <summary>
        /// Create SystemsManagementGetMinionsSummaryResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="error">Error from the get request</param>
        public SystemsManagementGetMinionsSummaryResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // An error reply leaves both counts at 0; readers must check Error before trusting a
            // count of 0.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Count of number connected minions
        /// </summary>
        [JsonIgnore]
        public int ConnectedCount
        {
            get { return MessageBody.ConnectedCount; }
            set { MessageBody.ConnectedCount = value; }
        }

        /// <summary>
        /// Count of number disconnected minions
        /// </summary>
        [JsonIgnore]
        public int DisconnectedCount
        {
            get { return MessageBody.DisconnectedCount; }
            set { MessageBody.DisconnectedCount = value; }
        }

        /// <summary>
        /// JsonIgnore keeps the wrapper from serializing this property; only GetMessageBodyAsBytes
        /// writes the body.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementGetMinionsSummaryResponseBody MessageBody
        {
            get
            {
                // The body string is parsed only once, then cached for every later get and set.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives both counts as 0 instead of a parse error.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementGetMinionsSummaryResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementGetMinionsSummaryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes connected_count and disconnected_count from the cached body.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json C# to Json LabVIEW.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place from standard JSON to the LabVIEW form.
            var obj = JsonConvert.DeserializeObject<SystemsManagementGetMinionsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json LabVIEW to Json C#.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place from the LabVIEW form to standard JSON.
            var obj = JsonConvert.DeserializeObject<SystemsManagementGetMinionsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            // Invariant culture keeps the number format the same on every machine, for example
            // "ConnectedCount=3 | DisconnectedCount=1 | ".
            var bodyString =
                String.Empty +
                string.Format(CultureInfo.InvariantCulture, "ConnectedCount={0} | ", ConnectedCount) +
                string.Format(CultureInfo.InvariantCulture, "DisconnectedCount={0} | ", DisconnectedCount);
            return bodyString;
        }
    }
}
