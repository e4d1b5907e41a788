/*
 * Defines the version-two query-results request and its JSON payload.
 * TestMonitorQueryResultsV2RequestBody carries the wire fields, and
 * TestMonitorQueryResultsV2Request is a RequestMessage whose public properties all read and write
 * one cached body object. That body is parsed from BodyString the first time it is needed, or
 * created empty if that string is null or empty. GetMessageBodyAsBytes turns the body back into
 * UTF-8 JSON. The static ToLv and FromLv rewrite a GenericMessage's body bytes between the
 * default-converter JSON and the LabviewJsonConverter form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Skyline.MessageBus;
using Newtonsoft.Json;
using System.Text;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    
    #region Class NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages.TestMonitorQueryResultsV2RequestBody
    /// <summary>
    /// The JsonProperty strings, not the C# property names, fix the wire field names, so changing
    /// an attribute string changes the message contract.
    /// </summary>
    public class TestMonitorQueryResultsV2RequestBody
    {
        [JsonProperty("filter")]
        public AdvancedQueryFilter Filter { get; set; }

        [JsonProperty("productFilter")]
        public AdvancedQueryFilter ProductFilter { get; set; }

        [JsonProperty("orderBy")]
        public List<ResultSortDefinition> OrderBy { get; set; }

        [JsonProperty("projection")]
        public List<ResultField> Projection { get; set; }

        /// <summary>
        /// Take is an int, so a payload that omits "take" leaves it at 0.
        /// </summary>
        [JsonProperty("take")]
        public int Take { get; set; }

        /// <summary>
        /// The continuation token is an opaque string passed through as is; it stays null when
        /// absent from the JSON.
        /// </summary>
        [JsonProperty("continuationToken")]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// ReturnCount stays false when "returnCount" is missing from the incoming JSON.
        /// </summary>
        [JsonProperty("returnCount")]
        public bool ReturnCount { get; set; }
    }
    #endregion

    /// <summary>
    /// This class defines a TestMonitorQueryResultsV2Request Message
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class TestMonitorQueryResultsV2Request : RequestMessage
    {
        #region Public constant, readonly and static fields
        
        /// <summary>
        /// This constant is used both by MessageAttribute and as the name passed to the base
        /// constructor, so the two always match.
        /// </summary>
        public const string Name = "TestMonitorQueryResultsV2Request";
        #endregion
        
        #region Private constant, readonly and static fields
        /// <summary>
        /// Only the field-value constructor passes this routing value to the base class; the
        /// GenericMessage constructor does not supply it.
        /// </summary>
        private const string RoutingParam = "TestMonitor";
        
        /// <summary>
        /// This array is read once from DefaultConverters when the type is initialized and is
        /// shared by all instances. It is used both to parse and to write text JSON, so the two
        /// directions stay symmetric.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        #endregion
        
        #region Private fields
        /// <summary>
        /// Stays null until MessageBody is first read. After that every property works on this
        /// object, and BodyString is not parsed again.
        /// </summary>
        private TestMonitorQueryResultsV2RequestBody _body;
        #endregion
        
        #region Public constructors
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsV2Request class
        /// </summary>
        public TestMonitorQueryResultsV2Request(GenericMessage message) : 
                base(message)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the TestMonitorQueryResultsV2Request class from individual field values
        /// </summary>
        /// <param name="filter">Value of Filter</param>
        /// <param name="productFilter">Value of ProductFilter</param>
        /// <param name="orderBy">Value of OrderBy</param>
        /// <param name="projection">Value of Projection</param>
        /// <param name="take">Value of Take</param>
        /// <param name="continuationToken">Value of ContinuationToken</param>
        /// <param name="returnCount">Value of ReturnCount</param>
        public TestMonitorQueryResultsV2Request(AdvancedQueryFilter filter, AdvancedQueryFilter productFilter, List<ResultSortDefinition> orderBy, List<ResultField> projection, int take, string continuationToken, bool returnCount) : 
                base(Name, "application/json", RoutingParam)
        {
           // The first assignment goes through MessageBody and creates the body; the later
           // assignments reuse it. Each sets a separate field, so their order does not matter.
           Filter = filter;
           ProductFilter = productFilter;
           OrderBy = orderBy;
           Projection = projection;
           Take = take;
           ContinuationToken = continuationToken;
           ReturnCount = returnCount;
        }
        #endregion
        
        #region Public properties
        
        /// <summary>
        /// JsonIgnore keeps these forwarding properties out of any serialization of the message
        /// object; the payload is written only through the body.
        /// </summary>
        [JsonIgnore]
        public AdvancedQueryFilter Filter {
            get {
                    return MessageBody.Filter;
            }
            set {
                    MessageBody.Filter = value;
            }
        }
        
        [JsonIgnore]
        public AdvancedQueryFilter ProductFilter {
            get {
                    return MessageBody.ProductFilter;
            }
            set {
                    MessageBody.ProductFilter = value;
            }
        }
        
        [JsonIgnore]
        public List<ResultSortDefinition> OrderBy {
            get {
                    return MessageBody.OrderBy;
            }
            set {
                    MessageBody.OrderBy = value;
            }
        }
        
        [JsonIgnore]
        public List<ResultField> Projection {
            get {
                    return MessageBody.Projection;
            }
            set {
                    MessageBody.Projection = value;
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
        
        [JsonIgnore]
        public string ContinuationToken {
            get {
                    return MessageBody.ContinuationToken;
            }
            set {
                    MessageBody.ContinuationToken = value;
            }
        }
        
        [JsonIgnore]
        public bool ReturnCount {
            get {
                    return MessageBody.ReturnCount;
            }
            set {
                    MessageBody.ReturnCount = value;
            }
        }
        #endregion
        
        #region Private properties
        
        /// <summary>
        /// Gets the Generic Message body as a TestMonitorQueryResultsV2RequestBody type
        /// </summary>
        [JsonIgnore]
        private TestMonitorQueryResultsV2RequestBody MessageBody {
            get {
                    // If the body string is null or empty, the new body has null filters, lists
                    // and token, Take 0 and ReturnCount false. If the JSON is malformed,
                    // DeserializeObject throws before the assignment, so _body stays null and the
                    // next access parses again.
                    if (_body == null) {
                        var bodyString = BodyString;
                        _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorQueryResultsV2RequestBody() : JsonConvert.DeserializeObject<TestMonitorQueryResultsV2RequestBody>(bodyString, _converters);
                    }
                    
                    
                    return _body;
            }
        }
        #endregion
        
        #region Protected methods
        /// <summary>
        /// Serializes the cached body rather than returning BodyString, so edits made through the
        /// properties appear in the outgoing bytes.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes() {
                return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        #endregion
        
        #region Public methods
        
        /// <summary>
        /// Converts this message from Text-Based to LabVIEW Binary-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void ToLv(GenericMessage generic) {
            // Works only on the GenericMessage's bytes. It decodes them as UTF-8 text JSON,
            // re-encodes them with LabviewJsonConverter and overwrites BodyBytes in place, so any
            // wrapper already holding a cached body is not updated.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryResultsV2RequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }
        
        /// <summary>
        /// Converts this message from LabVIEW Binary-Based JSON to Text-Based JSON
        /// </summary>
        /// <param name="generic">Serialized Message</param>
        public static void FromLv(GenericMessage generic) {
            // Does the reverse of ToLv: it parses with LabviewJsonConverter and writes with the
            // default converters, so a round trip sends every field through both converters.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryResultsV2RequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Gets the string representation of the message body for logging purposes.
        /// This allows callers of this method to determine how the body string
        /// should be represented.
        /// </summary>
        /// <returns>String representation of the message body for logging purposes</returns>
        public string GetBodyLogString() {
            // Each value goes through "{0}": a List shows its type name rather than its items, and
            // null shows as empty. For example, Take 100, a null token and ReturnCount true end
            // with "Take=100 | ContinuationToken= | ReturnCount=True | ".
            var logString = "";
            
            // Log body contents
            logString += string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter);
            logString += string.Format(CultureInfo.InvariantCulture, "ProductFilter={0} | ", ProductFilter);
            logString += string.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy);
            logString += string.Format(CultureInfo.InvariantCulture, "Projection={0} | ", Projection);
            logString += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            logString += string.Format(CultureInfo.InvariantCulture, "ContinuationToken={0} | ", ContinuationToken);
            logString += string.Format(CultureInfo.InvariantCulture, "ReturnCount={0} | ", ReturnCount);
            return logString;
        }
        #endregion
    }
}
