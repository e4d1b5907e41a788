/*
 * Carries an advanced steps query as a request routed with the TestMonitor parameter. The query
 * has a step filter, a filter on results, sort definitions, a field projection, a page size, a
 * continuation token and a flag for returning a count. Seven public properties forward to one body
 * object that MessageBody parses from BodyString on first use, or creates empty, and then keeps.
 * GetMessageBodyAsBytes serializes that same object, and paging uses a continuation token instead
 * of a skip count. ToLv and FromLv statically re-encode a GenericMessage's bytes between the
 * default converters and LabviewJsonConverter.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Exceptions;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// Wire shape of the query. JsonProperty fixes the camelCase names, so the C# member names can
    /// change without changing the JSON.
    /// </summary>
    public class TestMonitorQueryStepsV2RequestBody
    {
        [JsonProperty("filter")]
        public AdvancedQueryFilter Filter { get; set; }

        [JsonProperty("resultFilter")]
        public AdvancedQueryFilter ResultFilter { get; set; }

        [JsonProperty("orderBy")]
        public List<StepSortDefinition> OrderBy { get; set; }

        [JsonProperty("projection")]
        public List<StepField> Projection { get; set; }

        /// <summary>
        /// The value-type members default to 0 and false in a new body. A request built from an
        /// empty BodyString therefore carries take 0 and returnCount false until they are set.
        /// </summary>
        [JsonProperty("take")]
        public int Take { get; set; }

        /// <summary>
        /// The token is passed through exactly as given. Nothing in this class reads, checks or
        /// builds it.
        /// </summary>
        [JsonProperty("continuationToken")]
        public string ContinuationToken { get; set; }

        [JsonProperty("returnCount")]
        public bool ReturnCount { get; set; }
    }

    [MessageAttribute(Name = Name)]
    public class TestMonitorQueryStepsV2Request : RequestMessage
    {
        public const string Name = "TestMonitorQueryStepsV2Request";

        /// <summary>
        /// Routing parameter for the bus.
        /// </summary>
        private const string RoutingParam = "TestMonitor";

        /// <summary>
        /// _converters holds the defualt JsonConverters for messages.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        private TestMonitorQueryStepsV2RequestBody _body;

        public TestMonitorQueryStepsV2Request(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// All seven arguments are stored without checks. Null filters or lists, and a take of zero
        /// or a negative take, pass straight into the body.
        /// </summary>
        public TestMonitorQueryStepsV2Request(AdvancedQueryFilter filter, AdvancedQueryFilter resultFilter, List<StepSortDefinition> orderBy, List<StepField> projection, int take, string continuationToken, bool returnCount)
            : base(Name, "application/json", RoutingParam)
        {
            // Assigning Filter first makes MessageBody create the body, so the six setters that
            // follow write to the same cached object.
            Filter = filter;
            ResultFilter = resultFilter;
            OrderBy = orderBy;
            Projection = projection;
            Take = take;
            ContinuationToken = continuationToken;
            ReturnCount = returnCount;
        }

        [JsonIgnore]
        public AdvancedQueryFilter Filter
        {
            get => MessageBody.Filter;
            set => MessageBody.Filter = value;
        }

        [JsonIgnore]
        public AdvancedQueryFilter ResultFilter
        {
            get => MessageBody.ResultFilter;
            set => MessageBody.ResultFilter = value;
        }

        [JsonIgnore]
        public List<StepSortDefinition> OrderBy
        {
            get => MessageBody.OrderBy;
            set => MessageBody.OrderBy = value;
        }

        [JsonIgnore]
        public List<StepField> Projection
        {
            get => MessageBody.Projection;
            set => MessageBody.Projection = value;
        }

        [JsonIgnore]
        public int Take
        {
            get => MessageBody.Take;
            set => MessageBody.Take = value;
        }

        [JsonIgnore]
        public string ContinuationToken
        {
            get => MessageBody.ContinuationToken;
            set => MessageBody.ContinuationToken = value;
        }

        [JsonIgnore]
        public bool ReturnCount
        {
            get => MessageBody.ReturnCount;
            set => MessageBody.ReturnCount = value;
        }

        [JsonIgnore]
        private TestMonitorQueryStepsV2RequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    string jsonString = BodyString;
                    // The body is parsed with the default converters only on the first read. Later
                    // reads and GetMessageBodyAsBytes reuse this instance, so edits made through
                    // the properties are what get serialized.
                    _body = string.IsNullOrEmpty(jsonString) ? new TestMonitorQueryStepsV2RequestBody() : JsonConvert.DeserializeObject<TestMonitorQueryStepsV2RequestBody>(jsonString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes() => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));

        /// <summary>
        /// Converts the message body from our json schema to a schema LabVIEW can deserialize
        /// </summary>
        /// <param name="generic">The generic message</param>
        public static void ToLv(GenericMessage generic)
        {
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            // The body is fully parsed into the body type and rewritten with LabviewJsonConverter.
            // The bytes that replace BodyBytes are therefore the object's serialization, not the
            // incoming text.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryStepsV2RequestBody>(bodyStr, _converters);

            var json = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// Converts the mssage body from the schema LabVIEW generates to the standard message bus schema
        /// </summary>
        /// <param name="generic">The generic message</param>
        public static void FromLv(GenericMessage generic)
        {
            string bodyStr = Encoding.UTF8.GetString(generic.BodyBytes);
            // This is the reverse direction: the body is parsed with LabviewJsonConverter and
            // written with the default converters. Running ToLv and then FromLv ends with the
            // default-converter form of the body object.
            var body = JsonConvert.DeserializeObject<TestMonitorQueryStepsV2RequestBody>(bodyStr, LabviewJsonConverter.Instance);

            var json = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(json);
        }

        public string GetBodyLogString()
        {
            // Filter and ResultFilter are formatted through their ToString. For OrderBy and
            // Projection, which are Lists, ToString gives the type name, not the entries. Bool
            // formats as True or False, so Take=50 with ReturnCount=true gives "... | Take=50 |
            // ContinuationToken=... | ReturnCount=True | ".
            return string.Empty
             + string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter)
                    +         string.Format(CultureInfo.InvariantCulture, "ResultFilter={0} | ", ResultFilter)
                   +          string.Format(CultureInfo.InvariantCulture, "OrderBy={0} | ", OrderBy)
                  +           string.Format(CultureInfo.InvariantCulture, "Projection={0} | ", Projection)
                 +            string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take)
                         +    string.Format(CultureInfo.InvariantCulture, "ContinuationToken={0} | ", ContinuationToken)
                    +         string.Format(CultureInfo.InvariantCulture, "ReturnCount={0} | ", ReturnCount);
        }
    }
}
