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
    /// Body class for the SystemsManagementGetJobsSummaryResponse message
    /// </summary>
    public class SystemsManagementGetJobsSummaryResponseBody
    {
        /// <summary>
        /// Count of number of active jobs
        /// </summary>
        [JsonProperty("active_count")]
        public int ActiveCount  { get; set; }
        /// <summary>
        /// Count of number successful jobs
        /// </summary>
        [JsonProperty("succeeded_count")]
        public int SucceededCount  { get; set; }
        /// <summary>
        /// Count of number failed jobs
        /// </summary>
        [JsonProperty("failed_count")]
        public int FailedCount  { get; set; }
    }

    /// <summary>
    /// Message that is used to respond to SystemsManagementGetJobsSummaryRequest message
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementGetJobsSummaryResponse : ResponseMessage
    {
        /// <summary>
        /// Name of the message
        /// </summary>
        public const string Name = "SystemsManagementGetJobsSummaryResponse";

        /// <summary>
        /// Uses the bus default converters so the three job counts are written in the standard C#
        /// JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        
        /// <summary>
        /// Null until MessageBody is first read; after that it holds all three counts.
        /// </summary>
        private SystemsManagementGetJobsSummaryResponseBody _body;

        /// <summary>
        /// Create SystemsManagementGetJobsSummaryResponse from a generic message
        /// </summary>
        /// <param name="message">The message to convert</param>
        public SystemsManagementGetJobsSummaryResponse(GenericMessage message) :
            base(message)
        {
        }

        /// <summary>
        /// Create SystemsManagementGetJobsSummaryResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="activeCount">Count of number of active jobs</param>
        /// <param name="succeededCount">Count of number of succeeded jobs</param>
        /// <param name="failedCount">Count of number of failed jobs</param>
        public SystemsManagementGetJobsSummaryResponse(IRoutingSource routingSource, int activeCount, int succeededCount, int failedCount) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation ID lets the requester pair this reply with its jobs summary
            // request.
            CorrelationId = routingSource.CorrelationId;
            ActiveCount = activeCount;
            SucceededCount = succeededCount;
            FailedCount = failedCount;
        }
        
        /// <summary>
        /// Create SystemsManagementGetJobsSummaryResponse message
        /// </summary>
        /// <param name="routingSource">Routing source of current message</param>
        /// <param name="error">Error from the get request</param>
        public SystemsManagementGetJobsSummaryResponse(IRoutingSource routingSource, Error error) :
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // An error reply leaves all three counts at 0, so 0 alone does not mean there are no
            // jobs.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Count of number of active jobs
        /// </summary>
        [JsonIgnore]
        public int ActiveCount
        {
            get { return MessageBody.ActiveCount; }
            set { MessageBody.ActiveCount = value; }
        }

        /// <summary>
        /// Count of number successful jobs
        /// </summary>
        [JsonIgnore]
        public int SucceededCount
        {
            get { return MessageBody.SucceededCount; }
            set { MessageBody.SucceededCount = value; }
        }

        /// <summary>
        /// Count of number failed jobs
        /// </summary>
        [JsonIgnore]
        public int FailedCount
        {
            get { return MessageBody.FailedCount; }
            set { MessageBody.FailedCount = value; }
        }

        /// <summary>
        /// JsonIgnore keeps the wrapper from serializing this property; GetMessageBodyAsBytes
        /// writes the body.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementGetJobsSummaryResponseBody MessageBody
        {
            get
            {
                // The body string is parsed once and cached; later changes to BodyString are not
                // picked up.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body gives active, succeeded and failed counts of 0.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementGetJobsSummaryResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementGetJobsSummaryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <inheritdoc/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes active_count, succeeded_count and failed_count from the cached body.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json C# to Json LabVIEW.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place from standard JSON to the LabVIEW form.
            var obj = JsonConvert.DeserializeObject<SystemsManagementGetJobsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Allows a message instance to be transfered from Json LabVIEW to Json C#.
        /// </summary>
        /// <param name="generic">Target message.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Rewrites the message bytes in place from the LabVIEW form to standard JSON.
            var obj = JsonConvert.DeserializeObject<SystemsManagementGetJobsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
        }

        /// <inheritdoc/>
        public string GetBodyLogString()
        {
            // Invariant culture keeps the output the same on every machine, for example
            // "ActiveCount=2 | SucceededCount=5 | FailedCount=1 | ".
            var bodyString =
                String.Empty +
                string.Format(CultureInfo.InvariantCulture, "ActiveCount={0} | ", ActiveCount) +
                string.Format(CultureInfo.InvariantCulture, "SucceededCount={0} | ", SucceededCount) +
                string.Format(CultureInfo.InvariantCulture, "FailedCount={0} | ", FailedCount);
            return bodyString;
        }
    }
}
