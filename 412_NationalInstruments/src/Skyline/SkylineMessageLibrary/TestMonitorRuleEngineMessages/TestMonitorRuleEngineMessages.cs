/*
 * Defines the JSON bus messages for a rule engine: a toggle-rules response, plus request/response
 * pairs for getting one rule, querying rules by filter with skip and take, and deleting rules by
 * id. Each message class other than the delete response keeps a plain body object that is created
 * or parsed from BodyString on first access. Its public properties all read and write through that
 * cached body, and GetMessageBodyAsBytes turns it back into UTF-8 JSON. Requests are routed by a
 * fixed routing parameter. Responses go to the request's ReplyTo and copy its CorrelationId.
 * Static ToLv and FromLv re-encode a GenericMessage body in place between the default converters
 * and the LabVIEW converter.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorRuleEngineMessages
{
    #region TestMonitorRuleEngineToggleRulesResponse
    /// <summary>
    /// The attribute registers the type under the same Name constant that the constructors pass to
    /// the base class, so the two names always match.
    /// </summary>
    [Message(Name = TestMonitorRuleEngineToggleRulesResponse.Name)]
    public class TestMonitorRuleEngineToggleRulesResponse : ResponseMessage
    {
        public const string Name = "TestMonitorRuleEngineToggleRulesResponse";
        /// <summary>
        /// Captured once per class when the type initialises, and reused for body parsing, body
        /// serialization and both directions of the LabVIEW conversion.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Cache for the parsed body; it stays null until MessageBody is first read, and after that
        /// later changes to BodyString are not re-read.
        /// </summary>
        private TestMonitorRuleEngineToggleRulesResponseBody _body;
        /// <summary>
        /// Wraps a received message; nothing is parsed here, because the body is only deserialized
        /// when a property first reads MessageBody.
        /// </summary>
        public TestMonitorRuleEngineToggleRulesResponse(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Builds a success reply: the base gets ReplyTo as the destination, and the CorrelationId
        /// copy lets the requester match this reply to its request.
        /// </summary>
        public TestMonitorRuleEngineToggleRulesResponse(IRoutingSource routingSource, List<string> toggled, List<string> notFound) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Toggled and NotFound are assigned through MessageBody, so the body object is created
            // or parsed from BodyString at this point.
            CorrelationId = routingSource.CorrelationId;
            Toggled = toggled;
            NotFound = notFound;
        }
        /// <summary>
        /// Error reply: only the base Error is set, and MessageBody is not touched here, so Toggled
        /// and NotFound stay whatever MessageBody later yields.
        /// </summary>
        public TestMonitorRuleEngineToggleRulesResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        /// <summary>
        /// JsonIgnore keeps this wrapper property out of any Json.NET serialization of the message
        /// object, because the body is serialized separately in GetMessageBodyAsBytes.
        /// </summary>
        [JsonIgnore]
        public List<string> Toggled
        {
            get
            {
                return MessageBody.Toggled;
            }
            set
            {
                MessageBody.Toggled = value;
            }
        }
        [JsonIgnore]
        public List<string> NotFound
        {
            get
            {
                return MessageBody.NotFound;
            }
            set
            {
                MessageBody.NotFound = value;
            }
        }
        
        [JsonIgnore]
        private TestMonitorRuleEngineToggleRulesResponseBody MessageBody
        {
            get
            {
                // Parsing happens at most once per instance; an empty or null BodyString gives a
                // fresh body with default fields instead of a parse attempt.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorRuleEngineToggleRulesResponseBody() : JsonConvert.DeserializeObject<TestMonitorRuleEngineToggleRulesResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        /// <summary>
        /// Called by the base class to get the wire payload; it serializes the cached body, so
        /// values set through the properties are included even if BodyString was never updated.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Re-encodes the raw body in place: parse with the default converters, then write with the
        /// LabVIEW converter; the message's Name and routing are left untouched.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineToggleRulesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        /// <summary>
        /// Inverse of ToLv: parse with the LabVIEW converter and write back with the default
        /// converters, again replacing BodyBytes in place.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineToggleRulesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }
        /// <summary>
        /// Builds "Name=value | " pairs with each value formatted by its ToString under the
        /// invariant culture; a null value formats as an empty string, so a missing body field
        /// still gives "NotFound= | ".
        /// </summary>
        public string GetBodyLogString()
        {
            var logText = string.Empty;
            logText += string.Format(CultureInfo.InvariantCulture, "Toggled={0} | ", Toggled);
            logText += string.Format(CultureInfo.InvariantCulture, "NotFound={0} | ", NotFound);
            return logText;
        }
    }
    #endregion
    #region TestMonitorRuleEngineGetRuleRequest
    /// <summary>
    /// Body model for the get-rule request; the single field appears on the wire as "id".
    /// </summary>
    public class TestMonitorRuleEngineGetRuleRequestBody
    {
        #region properties
        [JsonProperty("id")]
        public string Id { get; set; }
        #endregion
    }
    /// <summary>
    /// Request messages are built without an IRoutingSource: the fixed RoutingParam, not a reply
    /// address, is handed to the base constructor.
    /// </summary>
    [Message(Name = TestMonitorRuleEngineGetRuleRequest.Name)]
    public class TestMonitorRuleEngineGetRuleRequest : RequestMessage
    {
        public const string Name = "TestMonitorRuleEngineGetRuleRequest";
        /// <summary>
        /// Routing parameter shared by all three request types here, so they are all addressed the
        /// same way.
        /// </summary>
        private const string RoutingParam = "TestMonitorRuleEngine";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private TestMonitorRuleEngineGetRuleRequestBody _body;
        public TestMonitorRuleEngineGetRuleRequest(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Setting Id goes through MessageBody, so the body is created or parsed before the value
        /// is stored in it.
        /// </summary>
        public TestMonitorRuleEngineGetRuleRequest(string id) : base(Name, "application/json", RoutingParam)
        {
            Id = id;
        }
        [JsonIgnore]
        public string Id
        {
            get
            {
                return MessageBody.Id;
            }
            set
            {
                MessageBody.Id = value;
            }
        }
        [JsonIgnore]
        private TestMonitorRuleEngineGetRuleRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorRuleEngineGetRuleRequestBody() : JsonConvert.DeserializeObject<TestMonitorRuleEngineGetRuleRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// Same in-place re-encoding as the other ToLv methods, typed to the get-rule request body.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineGetRuleRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineGetRuleRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }
        /// <summary>
        /// Gives "Id=&lt;value&gt; | ", for example "Id=abc | " when Id is "abc".
        /// </summary>
        public string GetBodyLogString()
        {
            var logText = string.Empty;
            logText += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return logText;
        }
    }
    #endregion
    #region TestMonitorRuleEngineGetRuleResponse
    /// <summary>
    /// Body model for the get-rule response, holding one Rule under the JSON name "rule".
    /// </summary>
    public class TestMonitorRuleEngineGetRuleResponseBody
    {
        #region properties
        [JsonProperty("rule")]
        public Rule Rule { get; set; }
        #endregion
    }
    [Message(Name = TestMonitorRuleEngineGetRuleResponse.Name)]
    public class TestMonitorRuleEngineGetRuleResponse : ResponseMessage
    {
        public const string Name = "TestMonitorRuleEngineGetRuleResponse";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private TestMonitorRuleEngineGetRuleResponseBody _body;
        public TestMonitorRuleEngineGetRuleResponse(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Success reply carrying one rule; addressing and correlation come from the routing
        /// source.
        /// </summary>
        public TestMonitorRuleEngineGetRuleResponse(IRoutingSource routingSource, Rule rule) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Rule = rule;
        }
        /// <summary>
        /// Failure reply; Rule is never set by this constructor.
        /// </summary>
        public TestMonitorRuleEngineGetRuleResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        [JsonIgnore]
        public Rule Rule
        {
            get
            {
                return MessageBody.Rule;
            }
            set
            {
                MessageBody.Rule = value;
            }
        }
        [JsonIgnore]
        private TestMonitorRuleEngineGetRuleResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorRuleEngineGetRuleResponseBody() : JsonConvert.DeserializeObject<TestMonitorRuleEngineGetRuleResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineGetRuleResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineGetRuleResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }
        public string GetBodyLogString()
        {
            var logText = string.Empty;
            // Rule is formatted through its own ToString, so what the log shows depends on the
            // Rule type.
            logText += string.Format(CultureInfo.InvariantCulture, "Rule={0} | ", Rule);
            return logText;
        }
    }
    #endregion
    #region TestMonitorRuleEngineQueryRulesRequest
    /// <summary>
    /// Paging query body: Filter selects rules, and Skip and Take bound the page that is returned.
    /// </summary>
    public class TestMonitorRuleEngineQueryRulesRequestBody
    {
        #region properties
        [JsonProperty("filter")]
        public FilterDefinition Filter { get; set; }
        /// <summary>
        /// Being int, Skip defaults to 0 when the JSON has no "skip" or the body is empty.
        /// </summary>
        [JsonProperty("skip")]
        public int Skip { get; set; }
        /// <summary>
        /// Take also defaults to 0 when absent; for example, an empty BodyString yields Skip=0 and
        /// Take=0.
        /// </summary>
        [JsonProperty("take")]
        public int Take { get; set; }
        #endregion
    }
    [Message(Name = TestMonitorRuleEngineQueryRulesRequest.Name)]
    public class TestMonitorRuleEngineQueryRulesRequest : RequestMessage
    {
        public const string Name = "TestMonitorRuleEngineQueryRulesRequest";
        private const string RoutingParam = "TestMonitorRuleEngine";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private TestMonitorRuleEngineQueryRulesRequestBody _body;
        public TestMonitorRuleEngineQueryRulesRequest(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Assigns all three paging fields through MessageBody; for example (filter, 20, 10) stores
        /// skip 20 and take 10 in the body that GetMessageBodyAsBytes later serializes.
        /// </summary>
        public TestMonitorRuleEngineQueryRulesRequest(FilterDefinition filter, int skip, int take) : base(Name, "application/json", RoutingParam)
        {
            Filter = filter;
            Skip = skip;
            Take = take;
        }
        [JsonIgnore]
        public FilterDefinition Filter
        {
            get
            {
                return MessageBody.Filter;
            }
            set
            {
                MessageBody.Filter = value;
            }
        }
        [JsonIgnore]
        public int Skip
        {
            get
            {
                return MessageBody.Skip;
            }
            set
            {
                MessageBody.Skip = value;
            }
        }
        [JsonIgnore]
        public int Take
        {
            get
            {
                return MessageBody.Take;
            }
            set
            {
                MessageBody.Take = value;
            }
        }
        /// <summary>
        /// Same lazy, cached parse as the other messages; only the first read touches BodyString.
        /// </summary>
        [JsonIgnore]
        private TestMonitorRuleEngineQueryRulesRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorRuleEngineQueryRulesRequestBody() : JsonConvert.DeserializeObject<TestMonitorRuleEngineQueryRulesRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineQueryRulesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineQueryRulesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }
        public string GetBodyLogString()
        {
            var logText = string.Empty;
            // Filter is formatted through its ToString, and a null filter formats as an empty
            // string.
            logText += string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter);
            logText += string.Format(CultureInfo.InvariantCulture, "Skip={0} | ", Skip);
            logText += string.Format(CultureInfo.InvariantCulture, "Take={0} | ", Take);
            return logText;
        }
    }
    #endregion
    #region TestMonitorRuleEngineQueryRulesResponse
    /// <summary>
    /// Query result body: TotalCount and the Rules list are separate fields, so TotalCount is
    /// carried as its own number rather than taken from the list.
    /// </summary>
    public class TestMonitorRuleEngineQueryRulesResponseBody
    {
        #region properties
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
        [JsonProperty("rules")]
        public List<Rule> Rules { get; set; }
        #endregion
    }
    [Message(Name = TestMonitorRuleEngineQueryRulesResponse.Name)]
    public class TestMonitorRuleEngineQueryRulesResponse : ResponseMessage
    {
        public const string Name = "TestMonitorRuleEngineQueryRulesResponse";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private TestMonitorRuleEngineQueryRulesResponseBody _body;
        public TestMonitorRuleEngineQueryRulesResponse(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Success reply for a query; totalCount and rules are stored as given, without any check
        /// between them.
        /// </summary>
        public TestMonitorRuleEngineQueryRulesResponse(IRoutingSource routingSource, int totalCount, List<Rule> rules) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            TotalCount = totalCount;
            Rules = rules;
        }
        /// <summary>
        /// Failure reply; TotalCount stays at its default unless a body parsed from BodyString
        /// supplies one.
        /// </summary>
        public TestMonitorRuleEngineQueryRulesResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
        [JsonIgnore]
        public int TotalCount
        {
            get
            {
                return MessageBody.TotalCount;
            }
            set
            {
                MessageBody.TotalCount = value;
            }
        }
        [JsonIgnore]
        public List<Rule> Rules
        {
            get
            {
                return MessageBody.Rules;
            }
            set
            {
                MessageBody.Rules = value;
            }
        }
        [JsonIgnore]
        private TestMonitorRuleEngineQueryRulesResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorRuleEngineQueryRulesResponseBody() : JsonConvert.DeserializeObject<TestMonitorRuleEngineQueryRulesResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineQueryRulesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineQueryRulesResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }
        public string GetBodyLogString()
        {
            var logText = string.Empty;
            // TotalCount is an int, so an empty or missing body logs "TotalCount=0 | ".
            logText += string.Format(CultureInfo.InvariantCulture, "TotalCount={0} | ", TotalCount);
            logText += string.Format(CultureInfo.InvariantCulture, "Rules={0} | ", Rules);
            return logText;
        }
    }
    #endregion
    #region TestMonitorRuleEngineDeleteRulesRequest
    /// <summary>
    /// Delete request body: the rule ids are sent as "ids" and the DeletionOption as
    /// "deletionOption".
    /// </summary>
    public class TestMonitorRuleEngineDeleteRulesRequestBody
    {
        #region properties
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
        /// <summary>
        /// DeletionOption is written and read by the default converters, and ToLv/FromLv switch it
        /// to and from the LabVIEW converter.
        /// </summary>
        [JsonProperty("deletionOption")]
        public DeletionOption DeletionOption { get; set; }
        #endregion
    }
    [Message(Name = TestMonitorRuleEngineDeleteRulesRequest.Name)]
    public class TestMonitorRuleEngineDeleteRulesRequest : RequestMessage
    {
        public const string Name = "TestMonitorRuleEngineDeleteRulesRequest";
        private const string RoutingParam = "TestMonitorRuleEngine";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private TestMonitorRuleEngineDeleteRulesRequestBody _body;
        public TestMonitorRuleEngineDeleteRulesRequest(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Stores the id list reference and the option in the body; the list is not copied, so
        /// later changes to the caller's list before serialization show up in the payload.
        /// </summary>
        public TestMonitorRuleEngineDeleteRulesRequest(List<string> ids, DeletionOption deletionOption) : base(Name, "application/json", RoutingParam)
        {
            Ids = ids;
            DeletionOption = deletionOption;
        }
        [JsonIgnore]
        public List<string> Ids
        {
            get
            {
                return MessageBody.Ids;
            }
            set
            {
                MessageBody.Ids = value;
            }
        }
        [JsonIgnore]
        public DeletionOption DeletionOption
        {
            get
            {
                return MessageBody.DeletionOption;
            }
            set
            {
                MessageBody.DeletionOption = value;
            }
        }
        [JsonIgnore]
        private TestMonitorRuleEngineDeleteRulesRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty body leaves Ids null and DeletionOption at its type default,
                    // because the fresh body object sets neither field.
                    _body = string.IsNullOrEmpty(bodyString) ? new TestMonitorRuleEngineDeleteRulesRequestBody() : JsonConvert.DeserializeObject<TestMonitorRuleEngineDeleteRulesRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
        /// <summary>
        /// In-place conversion to the LabVIEW format, typed to the delete request body.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineDeleteRulesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<TestMonitorRuleEngineDeleteRulesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }
        public string GetBodyLogString()
        {
            var logText = string.Empty;
            // Ids is formatted through the list's own ToString under the invariant culture.
            logText += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            logText += string.Format(CultureInfo.InvariantCulture, "DeletionOption={0} | ", DeletionOption);
            return logText;
        }
    }
    #endregion
    #region TestMonitorRuleEngineDeleteRulesResponse
    /// <summary>
    /// Empty body model for the delete response; no members of this message class use it.
    /// </summary>
    public class TestMonitorRuleEngineDeleteRulesResponseBody
    {
    }
    /// <summary>
    /// This response has no body fields of its own and does not override GetMessageBodyAsBytes, so
    /// it carries only routing, correlation and an optional Error.
    /// </summary>
    [Message(Name = TestMonitorRuleEngineDeleteRulesResponse.Name)]
    public class TestMonitorRuleEngineDeleteRulesResponse : ResponseMessage
    {
        public const string Name = "TestMonitorRuleEngineDeleteRulesResponse";
        public TestMonitorRuleEngineDeleteRulesResponse(GenericMessage message) : base(message)
        {
        }
        /// <summary>
        /// Success reply: nothing is set beyond the ReplyTo destination and the copied
        /// CorrelationId.
        /// </summary>
        public TestMonitorRuleEngineDeleteRulesResponse(IRoutingSource routingSource) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
        }
        /// <summary>
        /// Failure reply; the Error set here is the only data the message adds.
        /// </summary>
        public TestMonitorRuleEngineDeleteRulesResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }
    #endregion
}
