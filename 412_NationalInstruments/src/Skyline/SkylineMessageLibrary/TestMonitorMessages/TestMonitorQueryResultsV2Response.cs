namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using NationalInstruments.Skyline.MessageBus;
    using Newtonsoft.Json;
    using System.Text;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;

    #region Class NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages.TestMonitorQueryResultsV2ResponseBody
    /// <summary>
    /// V2 reply body: one page of results, a token for the next page, and an optional total.
    /// </summary>
    public class TestMonitorQueryResultsV2ResponseBody
    {
        [JsonProperty("results")]
        public List<ResultResponse> Results { get; set; }

        /// <summary>
        /// Passed back in the next V2 request to fetch the following page.
        /// </summary>
        [JsonProperty("continuationToken")]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// long rather than the V1 int; defaults to 0 when the key is absent.
        /// </summary>
        [JsonProperty("totalCount")]
        public long TotalCount { get; set; }
    }
    #endregion

    /// <summary>
    /// This class defines a TestMonitorQueryResultsV2Response Message
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorQueryResultsV2Response : ResponseMessage
    {
        #region Public constant, readonly and static fields

        /// <summary>
        /// Message type name used by the MessageAttribute and the base constructor; renaming it
        /// changes the identity on the bus.
        /// </summary>
        public const string Name = "TestMonitorQueryResultsV2Response";
        #endregion

        #region Private constant, readonly and static fields

        /// <summary>
        /// One converter set for all text-JSON reads and writes.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        #endregion

        #region Private fields
        /// <summary>
        /// Cached body; null until MessageBody is first read.
        /// </summary>
        private TestMonitorQueryResultsV2ResponseBody _body;
        #endregion

        #region Public constructors

        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsV2Response class
        /// </summary>
        public TestMonitorQueryResultsV2Response(GenericMessage message) : 
                base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsV2Response class from individual field values
        /// </summary>
        /// <param name="routingSource">Message header the current response should be built on</param>
        /// <param name="results">Value of Results</param>
        /// <param name="continuationToken">Value of ContinuationToken</param>
        /// <param name="totalCount">Value of TotalCount</param>
        public TestMonitorQueryResultsV2Response(IRoutingSource routingSource, List<ResultResponse> results, string continuationToken, long totalCount) : 
                base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the CorrelationId matches this reply to its request; the reply goes to
            // routingSource.ReplyTo.
            CorrelationId = routingSource.CorrelationId;
            Results = results;
            ContinuationToken = continuationToken;
            // Stored as given, with no check against Results.Count.
            TotalCount = totalCount;
        }
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsV2Response class from Error contents
        /// </summary>
        /// <param name="routingSource"> Message Header the current response should be built on </param>
        /// <param name="error"> Error entries populate the Error field of the message </param>
        public TestMonitorQueryResultsV2Response(IRoutingSource routingSource, Error error) : 
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error reply: only the base-class Error is set and the body is left untouched.
            CorrelationId = routingSource.CorrelationId;
            // Results, ContinuationToken and TotalCount stay null, null and 0 if read afterwards.
            Error = error;
        }
        #endregion

        #region Public properties

        [JsonIgnore]
        public List<ResultResponse> Results
        {
            get { return MessageBody.Results; }
            set { MessageBody.Results = value; }
        }

        [JsonIgnore]
        public string ContinuationToken
        {
            get { return MessageBody.ContinuationToken; }
            set { MessageBody.ContinuationToken = value; }
        }

        [JsonIgnore]
        public long TotalCount
        {
            get { return MessageBody.TotalCount; }
            set { MessageBody.TotalCount = value; }
        }
        #endregion

        #region Private properties
        /// <summary>
        /// Gets the Generic Message body as a TestMonitorQueryResultsV2ResponseBody type
        /// </summary>
        [JsonIgnore]
        private TestMonitorQueryResultsV2ResponseBody MessageBody {
            get {
                    // Parsed once and cached; BodyString is ignored afterwards.
                    if (_body == null) {
                        var bodyString = BodyString;
                        // An empty body yields Results null, ContinuationToken null and TotalCount
                        // 0.
                        _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorQueryResultsV2ResponseBody() : JsonConvert.DeserializeObject<TestMonitorQueryResultsV2ResponseBody>(bodyString, _converters);
                    }
                    
                    return _body;
            }
        }
        #endregion

        #region Protected methods

        protected override byte[] GetMessageBodyAsBytes() {
            // Serializes the cached body, including values set through the properties.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Converts this message from Text-Based to LabVIEW Binary-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void ToLv(GenericMessage generic) {
            // Text to LabVIEW JSON in place; the input must be text JSON.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryResultsV2ResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Converts this message from LabVIEW Binary-Based JSON to Text-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void FromLv(GenericMessage generic) {
            // LabVIEW to text JSON in place; the input must be LabVIEW JSON.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryResultsV2ResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }
        
        /// <summary>
        /// Gets the string representation of the message body for logging purposes.
        /// This allows callers of this method to determine how the body string
        /// should be represented.
        /// </summary>
        /// <returns>String representation of the message body for logging purposes</returns>
        public string GetBodyLogString() {
            // Fields are appended as "Name=value | " with a trailing separator.
            var logString = "";
            
            // Log body contents
            logString += string.Format(CultureInfo.InvariantCulture, "Results={0} | ", Results);
            logString += string.Format(CultureInfo.InvariantCulture, "ContinuationToken={0} | ", ContinuationToken);
            // long formatted with the invariant culture.
            logString += string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
            return logString;
        }
        #endregion
    }
}
