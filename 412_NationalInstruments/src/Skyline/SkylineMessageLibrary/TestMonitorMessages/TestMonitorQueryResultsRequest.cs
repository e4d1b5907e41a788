using System;
using System.Globalization;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using System.Text;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    #region Class NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages.TestMonitorQueryResultsRequestBody
    /// <summary>
    /// Page request body: Skip and Take select a window of matches, e.g. Skip=50, Take=25 asks for
    /// matches 51 to 75.
    /// </summary>
    public class TestMonitorQueryResultsRequestBody
    {
        [JsonProperty("query")]
        public ResultQuery Query { get; set; }

        /// <summary>
        /// Defaults to 0 when absent from the JSON, meaning start at the first match.
        /// </summary>
        [JsonProperty("skip")]
        public int Skip { get; set; }

        /// <summary>
        /// Defaults to 0 when absent from the JSON; this class applies no minimum or maximum.
        /// </summary>
        [JsonProperty("take")]
        public int Take { get; set; }
    }
    #endregion

    /// <summary>
    /// This class defines a TestMonitorQueryResultsRequest Message
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorQueryResultsRequest : RequestMessage
    {
        #region Public constant, readonly and static fields
        
        /// <summary>
        /// Message type name used by the MessageAttribute and the base constructor; changing it
        /// changes the identity on the bus.
        /// </summary>
        public const string Name = "TestMonitorQueryResultsRequest";
        #endregion
        
        #region Private constant, readonly and static fields
        /// <summary>
        /// Routing parameter passed to the base constructor for requests built from field values.
        /// </summary>
        private const string RoutingParam = "TestMonitor";
        
        /// <summary>
        /// One converter set for all text-JSON reads and writes of this message.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        #endregion
        
        #region Private fields
        /// <summary>
        /// Cached body, parsed lazily by MessageBody.
        /// </summary>
        private TestMonitorQueryResultsRequestBody _body;
        #endregion
        
        #region Public constructors
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsRequest class
        /// </summary>
        public TestMonitorQueryResultsRequest(GenericMessage message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsRequest class from individual field values
        /// </summary>
        /// <param name="query">Value of Query</param>
        /// <param name="skip">Value of Skip</param>
        /// <param name="take">Value of Take</param>
        public TestMonitorQueryResultsRequest(ResultQuery query, int skip, int take) : 
                base(Name, "application/json", RoutingParam)
        {
           // Query may be null; it is stored as given and serialized as JSON null.
           Query = query;
           Skip = skip;
           // No range check is made on skip or take here.
           Take = take;
        }
        #endregion
        
        #region Public properties
        
        [JsonIgnore]
        public ResultQuery Query {
            get {
                    return MessageBody.Query;
            }
            set {
                    MessageBody.Query = value;
            }
        }
        
        [JsonIgnore]
        public int Skip {
            get {
                    return MessageBody.Skip;
            }
            set {
                    MessageBody.Skip = value;
            }
        }
        
        [JsonIgnore]
        public int Take {
            get {
                    return MessageBody.Take;
            }
            set {
                    MessageBody.Take = value;
            }
        }
        #endregion
        
        #region Private properties
        
        /// <summary>
        /// Gets the Generic Message body as a TestMonitorQueryResultsRequestBody type
        /// </summary>
        [JsonIgnore]
        private TestMonitorQueryResultsRequestBody MessageBody {
            get {
                    // Parses BodyString only on first access; later edits go to the cached object.
                    if (_body == null) {
                        var bodyString = BodyString;
                        // A null or empty body gives a default instance: Query null, Skip 0, Take
                        // 0.
                        _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorQueryResultsRequestBody() : JsonConvert.DeserializeObject<TestMonitorQueryResultsRequestBody>(bodyString, _converters);
                    }
                    
                    
                    return _body;
            }
        }
        #endregion
        
        #region Protected methods
        protected override byte[] GetMessageBodyAsBytes() {
                // Serializes the cached body, so property setters decide what is sent.
                return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        #endregion
        
        #region Public methods
        
        /// <summary>
        /// Converts this message from Text-Based to LabVIEW Binary-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void ToLv(GenericMessage generic) {
            // Text to LabVIEW JSON, rewriting BodyBytes in place; do not apply twice.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryResultsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Converts this message from LabVIEW Binary-Based JSON to Text-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void FromLv(GenericMessage generic) {
            // LabVIEW to text JSON, rewriting BodyBytes in place.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryResultsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets the string representation of the message body for logging purposes.
        /// This allows callers of this method to determine how the body string
        /// should be represented.
        /// </summary>
        /// <returns>String representation of the message body for logging purposes</returns>
        public string GetBodyLogString() {
            // Appends "Name=value | " per field; Query is logged through its ToString.
            var logString = "";
            
            // Log body contents
            logString += string.Format(CultureInfo.InvariantCulture, "Query={0} | ", Query);
            // Numbers are formatted with the invariant culture so the log reads the same under any
            // locale.
            logString += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);
            logString += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            return logString;
        }
        #endregion
    }
}
