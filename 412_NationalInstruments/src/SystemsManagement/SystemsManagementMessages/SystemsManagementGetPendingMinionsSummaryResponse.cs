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
    /// Body class for the SystemsManagementGetPendingMinionsSummaryResponse message
    /// </summary>
    public class SystemsManagementGetPendingMinionsSummaryResponseBody
    {
        /// <summary>
        /// Count of number of pending Minions
        /// </summary>
        [JsonProperty("pending_count")]
        public int PendingCount  { get; set; }
    }

    /// <summary>
    /// Message that is used to respond to SystemsManagementGetPendingMinionsSummaryRequest message
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementGetPendingMinionsSummaryResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementGetPendingMinionsSummaryResponse";

        /// <summary>
        /// Uses the bus default converters so pending_count is written in the standard C# JSON
        /// form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        
        /// <summary>
        /// Null until MessageBody is first read, then it holds the pending count.
        /// </summary>
        private SystemsManagementGetPendingMinionsSummaryResponseBody _body;

        /// <summary>
        /// Create SystemsManagementGetPendingMinionsSummaryResponse from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementGetPendingMinionsSummaryResponse(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementGetPendingMinionsSummaryResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="pendingCount">Count of number of pending Minions</param>
        public SystemsManagementGetPendingMinionsSummaryResponse(IRoutingSource routingSource, int pendingCount) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation ID lets the requester pair this reply with its pending
            // summary request.
            CorrelationId = routingSource.CorrelationId;
            PendingCount = pendingCount;
        }
        
        /// <summary>
        /// Create SystemsManagementGetPendingMinionsSummaryResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="error">Error from the get request</param>
        public SystemsManagementGetPendingMinionsSummaryResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // An error reply leaves PendingCount at 0; readers must check Error before treating it
            // as no pending minions.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Count of number of pending Minions
        /// </summary>
        [JsonIgnore]
        public int PendingCount
        {
            get { return MessageBody.PendingCount; }
            set { MessageBody.PendingCount = value; }
        }

        /// <summary>
        /// JsonIgnore keeps the wrapper from serializing this property; GetMessageBodyAsBytes
        /// writes the body.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementGetPendingMinionsSummaryResponseBody MessageBody
        {
            get
            {
                // The body string is parsed once and cached; later edits go to the cached object
                // only.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives a pending count of 0 instead of a parse error.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementGetPendingMinionsSummaryResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementGetPendingMinionsSummaryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so a value set through PendingCount is what goes out.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json C# to Json LabVIEW.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place from standard JSON to the LabVIEW form.
            var obj = JsonConvert.DeserializeObject<SystemsManagementGetPendingMinionsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json LabVIEW to Json C#.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place from the LabVIEW form to standard JSON.
            var obj = JsonConvert.DeserializeObject<SystemsManagementGetPendingMinionsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            // Invariant culture keeps the log the same on every machine, for example
            // "PendingCount=7 | ".
            var bodyString =
                String.Empty +
                string.Format(CultureInfo.InvariantCulture, "PendingCount={0} | ", PendingCount);
            return bodyString;
        }
    }
}
