using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using System.Text;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    
    #region Class NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages.TestMonitorQueryResultsResponseBody
    /// <summary>
    /// Page reply body: Results holds one page and TotalCount counts all matches, e.g. 25 results
    /// with TotalCount 340.
    /// </summary>
    public class TestMonitorQueryResultsResponseBody
    {
        /// <summary>
        /// Null when the body was empty or lacked this key.
        /// </summary>
        [JsonProperty("results")]
        public List<ResultResponse> Results { get; set; }

        /// <summary>
        /// int here, while the V2 reply uses long for the same key.
        /// </summary>
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }
    #endregion

    /// <summary>
    /// This class defines a TestMonitorQueryResultsResponse Message
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorQueryResultsResponse : ResponseMessage
    {
        #region Public constant, readonly and static fields
        
        /// <summary>
        /// Message type name used by the MessageAttribute and the base constructor; renaming it
        /// changes the identity on the bus.
        /// </summary>
        public const string Name = "TestMonitorQueryResultsResponse";
        #endregion
        
        #region Private constant, readonly and static fields
        
        /// <summary>
        /// Shared converters for MessageBody, serialization and both LabVIEW conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        #endregion
        
        #region Private fields
        /// <summary>
        /// Cached parsed body; null until first access.
        /// </summary>
        private TestMonitorQueryResultsResponseBody _body;
        #endregion
        
        #region Public constructors
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsResponse class
        /// </summary>
        public TestMonitorQueryResultsResponse(GenericMessage message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsResponse class from individual field values
        /// </summary>
        /// <param name="routingSource">Message header the current response should be built on</param>
        /// <param name="results">Value of Results</param>
        /// <param name="totalCount">Value of TotalCount</param>
        public TestMonitorQueryResultsResponse(IRoutingSource routingSource, List<ResultResponse> results, int totalCount) : 
                base(Name, "application/json", routingSource.ReplyTo)
        {
           // Copying the CorrelationId ties this reply to its request; the destination is
           // routingSource.ReplyTo.
           CorrelationId = routingSource.CorrelationId;
           Results = results;
           // Stored as given; no check that it is at least Results.Count.
           TotalCount = totalCount;
        }
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsResponse class from Error contents
        /// </summary>
        /// <param name="routingSource"> Message Header the current response should be built on </param>
        /// <param name="error"> Error entries populate the Error field of the message </param>
        public TestMonitorQueryResultsResponse(IRoutingSource routingSource, Error error) : 
            base(Name, "application/json", routingSource.ReplyTo)
        {
            // Error reply: the body is left unset and only the base-class Error is filled.
            CorrelationId = routingSource.CorrelationId;
            // Results and TotalCount stay at their defaults, null and 0, if read later.
            Error = error;
        }
        #endregion
        
        #region Public properties
        
        [JsonIgnore]
        public List<ResultResponse> Results {
            get {
                    return MessageBody.Results;
            }
            set {
                    MessageBody.Results = value;
            }
        }
        
        [JsonIgnore]
        public int TotalCount {
            get {
                    return MessageBody.TotalCount;
            }
            set {
                    MessageBody.TotalCount = value;
            }
        }
        #endregion
        
        #region Private properties
        
        /// <summary>
        /// Gets the Generic Message body as a TestMonitorQueryResultsResponseBody type
        /// </summary>
        [JsonIgnore]
        private TestMonitorQueryResultsResponseBody MessageBody {
            get {
                    // Parses BodyString once and caches the result.
                    if (_body == null) {
                        var bodyString = BodyString;
                        // An empty body yields Results null and TotalCount 0.
                        _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorQueryResultsResponseBody() : JsonConvert.DeserializeObject<TestMonitorQueryResultsResponseBody>(bodyString, _converters);
                    }
                    
                    return _body;
            }
        }
        #endregion
        
        #region Protected methods
        protected override byte[] GetMessageBodyAsBytes() {
                // Serializes the cached body including any values set after construction.
                return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        #endregion
        
        #region Public methods
        
        /// <summary>
        /// Converts this message from Text-Based to LabVIEW Binary-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void ToLv(GenericMessage generic) {
            // Converts text JSON to LabVIEW form in place; the input must be text JSON.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryResultsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Converts this message from LabVIEW Binary-Based JSON to Text-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void FromLv(GenericMessage generic) {
            // Converts LabVIEW JSON to text JSON in place; the input must be LabVIEW JSON.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryResultsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
            // The invariant culture keeps the count's format independent of the machine locale.
            logString += string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
            return logString;
        }
        #endregion
    }
}
