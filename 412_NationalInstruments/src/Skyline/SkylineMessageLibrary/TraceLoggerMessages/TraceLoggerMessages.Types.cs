/*
 * Defines the JSON messages a trace logger exchanges over the message bus: log entries and trace
 * point settings as payloads, plus the request, response, routed and broadcast messages that carry
 * them. Each message class with a payload keeps a private body object, which it builds lazily from
 * BodyString the first time one of its properties is read or written. GetMessageBodyAsBytes writes
 * that same cached body back out as UTF-8 JSON. Static ToLv and FromLv rewrite a GenericMessage's
 * BodyBytes in place, converting between the class's default converters and
 * LabviewJsonConverter.Instance. Responses take their destination and CorrelationId from the
 * IRoutingSource of the request they answer.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages
{
    /// <summary>
    /// Contains module name, tracepoint that produced this log entry, timestamp, text, and log type.
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Parameterless constructor marked for Json.NET, so deserialization creates an empty entry
        /// and then fills the properties from the JSON keys named below.
        /// </summary>
        [JsonConstructor]
        public LogEntry() { }

        /// <summary>
        /// Builds an entry at the moment of logging; point may be null.
        /// </summary>
        public LogEntry(string moduleName, TracePoint point, LogType logType, string logString)
        {
            ModuleName = moduleName;
            // A null trace point gives an empty TracePointName instead of a null reference error.
            TracePointName = point != null ? point.Name : string.Empty;
            // Stamped in UTC when the entry is constructed, not when it is sent or stored; entries
            // made by deserialization keep the timestamp from the JSON instead.
            Timestamp = DateTime.UtcNow;
            Text = logString;
            Type = logType;
        }

        /// <summary>
        /// The JsonProperty names fix the camelCase keys in the JSON, so renaming the C# property
        /// leaves the JSON unchanged, while changing these strings changes the JSON that every
        /// reader of these messages must match.
        /// </summary>
        [JsonProperty("moduleName")]
        public string ModuleName { get; set; }

        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        [JsonProperty("tracePointName")]
        public string TracePointName { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("type")]
        public LogType Type { get; set; }
    }

    /// <summary>
    /// Contains tracepoint name, whether it is enabled, a list of exceptions, and times.
    /// </summary>
    public class TracePointSetting
    {
        /// <summary>
        /// Only a parameterless constructor is offered, so instances come from Json.NET or from
        /// setting properties directly; Exceptions stays null unless it is set.
        /// </summary>
        [JsonConstructor]
        public TracePointSetting() { }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        [JsonProperty("exceptions")]
        public List<string> Exceptions { get; set; }

        /// <summary>
        /// Times is carried as a plain string; nothing here parses or checks it.
        /// </summary>
        [JsonProperty("times")]
        public string Times { get; set; }
    }

    #region TraceLoggerStoreEntriesRoutedMessage

    /// <summary>
    /// Payload of the store-entries message, serialized as {"entries":[...]}.
    /// </summary>
    public class TraceLoggerStoreEntriesRoutedMessageBody
    {
        [JsonProperty("entries")]
        public List<LogEntry> Entries { get; set; }
    }

    /// <summary>
    /// The Message attribute and the base constructor both use the Name constant, so the registered
    /// name and the sent name stay the same.
    /// </summary>
    [Message(Name = Name)]
    public class TraceLoggerStoreEntriesRoutedMessage : RoutedMessage
    {
        public const string Name = "TraceLoggerStoreEntriesRoutedMessage";
        /// <summary>
        /// Routing parameter passed to the base constructor when this class builds an outgoing
        /// message.
        /// </summary>
        private const string RoutingParam = "TraceLogger";
        /// <summary>
        /// JsonIgnore keeps this proxy out of any JSON made from the message object itself; the
        /// payload is written by GetMessageBodyAsBytes.
        /// </summary>
        [JsonIgnore]
        public List<LogEntry> Entries
        {
            // Both get and set go through MessageBody, so the first access of either one parses
            // the incoming body.
            get { return MessageBody.Entries; }
            set { MessageBody.Entries = value; }
        }

        [JsonIgnore]
        private TraceLoggerStoreEntriesRoutedMessageBody MessageBody
        {
            get
            {
                // Parsing happens once; later reads and writes share the cached _body, so edits
                // made through the properties are what GetMessageBodyAsBytes writes.
                if (_body == null)
                {
                    var bodyStr = BodyString;
                    // A null or empty BodyString gives a fresh body whose Entries is null, not an
                    // empty list. Otherwise the JSON is parsed with the class's default
                    // converters, so malformed JSON throws here on first property access rather
                    // than in the constructor.
                    _body = string.IsNullOrEmpty(bodyStr) ? new TraceLoggerStoreEntriesRoutedMessageBody() : JsonConvert.DeserializeObject<TraceLoggerStoreEntriesRoutedMessageBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Cached body; null until MessageBody is first read.
        /// </summary>
        private TraceLoggerStoreEntriesRoutedMessageBody _body;

        /// <summary>
        /// Wraps a received message; the body is not parsed until a property is used.
        /// </summary>
        public TraceLoggerStoreEntriesRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Builds an outgoing message with JSON content, routed by RoutingParam.
        /// </summary>
        public TraceLoggerStoreEntriesRoutedMessage(List<LogEntry> entries)
            : base(TraceLoggerStoreEntriesRoutedMessage.Name, "application/json", RoutingParam)
        {
            // Assigning through the property makes MessageBody create the body before the list is
            // stored. The list is kept by reference, so changes the caller makes to it later show
            // up in the payload if they happen before serialization.
            Entries = entries;
        }

        /// <summary>
        /// Serializes the cached body to UTF-8 JSON bytes, parsing BodyString first if no property
        /// has been touched yet.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts a GenericMessage's body in place: parses it with the default converters and
        /// rewrites BodyBytes with LabviewJsonConverter.Instance. The GenericMessage passed in is
        /// changed, not copied.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerStoreEntriesRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// The inverse of ToLv: reads with LabviewJsonConverter.Instance and writes with the
        /// default converters. Both directions pass through the typed body, so JSON keys the body
        /// class does not declare are dropped.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerStoreEntriesRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Static field set from DefaultConverters when the class is first used; it is shared by
        /// every instance and by the static ToLv and FromLv.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Returns "Name=value | " text for logging, with the value formatted by string
        /// interpolation of the property.
        /// </summary>
        public string GetBodyLogString()
        {
            var logString = string.Empty;
            logString += $"Entries={Entries} | ";
            return logString;
        }
    }

    #endregion

    #region TraceLoggerRegisterTracePointRoutedMessage

    /// <summary>
    /// Body that names one trace point to register, serialized as {"tracePointName":"..."}.
    /// </summary>
    public class TraceLoggerRegisterTracePointRoutedMessageBody
    {
        [JsonProperty("tracePointName")]
        public string TracePointName { get; set; }
    }

    [Message(Name = Name)]
    public class TraceLoggerRegisterTracePointRoutedMessage : RoutedMessage
    {
        public const string Name = "TraceLoggerRegisterTracePointRoutedMessage";
        private const string RoutingParam = "TraceLogger";
        [JsonIgnore]
        public string TracePointName
        {
            get { return MessageBody.TracePointName; }
            set { MessageBody.TracePointName = value; }
        }

        [JsonIgnore]
        private TraceLoggerRegisterTracePointRoutedMessageBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = BodyString;
                    // Same lazy parse as the other messages; an empty body leaves TracePointName
                    // null.
                    _body = string.IsNullOrEmpty(bodyStr) ? new TraceLoggerRegisterTracePointRoutedMessageBody() : JsonConvert.DeserializeObject<TraceLoggerRegisterTracePointRoutedMessageBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        private TraceLoggerRegisterTracePointRoutedMessageBody _body;

        public TraceLoggerRegisterTracePointRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        public TraceLoggerRegisterTracePointRoutedMessage(string tracePointName)
            : base(TraceLoggerRegisterTracePointRoutedMessage.Name, "application/json", RoutingParam)
        {
            // Stored through MessageBody, so the body object exists before the name is set.
            TracePointName = tracePointName;
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Same in-place conversion as the other ToLv methods, typed to the register body.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerRegisterTracePointRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerRegisterTracePointRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// For example, a TracePointName of "Init" yields "TracePointName=Init | ".
        /// </summary>
        public string GetBodyLogString()
        {
            var logString = string.Empty;
            logString += $"TracePointName={TracePointName} | ";
            return logString;
        }
    }

    #endregion

    #region TraceLoggerTracePointListRequest

    /// <summary>
    /// Empty body type. The matching request carries no payload, so its class has no body property,
    /// ToLv or FromLv.
    /// </summary>
    public class TraceLoggerTracePointListRequestBody
    {
    }

    /// <summary>
    /// Payload-free request for the list of trace point settings, sent with the TraceLogger routing
    /// parameter.
    /// </summary>
    [Message(Name = Name)]
    public class TraceLoggerTracePointListRequest : RequestMessage
    {
        public const string Name = "TraceLoggerTracePointListRequest";
        private const string RoutingParam = "TraceLogger";
        public TraceLoggerTracePointListRequest(GenericMessage message)
            : base(message)
        {
        }

        public TraceLoggerTracePointListRequest()
            : base(TraceLoggerTracePointListRequest.Name, "application/json", RoutingParam)
        {
        }
    }

    #endregion

    #region TraceLoggerTracePointListResponse

    /// <summary>
    /// Reply body listing trace point settings, serialized as {"settings":[...]}.
    /// </summary>
    public class TraceLoggerTracePointListResponseBody
    {
        [JsonProperty("settings")]
        public List<TracePointSetting> Settings { get; set; }
    }

    [Message(Name = Name)]
    public class TraceLoggerTracePointListResponse : ResponseMessage
    {
        public const string Name = "TraceLoggerTracePointListResponse";
        [JsonIgnore]
        public List<TracePointSetting> Settings
        {
            get { return MessageBody.Settings; }
            set { MessageBody.Settings = value; }
        }

        [JsonIgnore]
        private TraceLoggerTracePointListResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = BodyString;
                    _body = string.IsNullOrEmpty(bodyStr) ? new TraceLoggerTracePointListResponseBody() : JsonConvert.DeserializeObject<TraceLoggerTracePointListResponseBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        private TraceLoggerTracePointListResponseBody _body;

        public TraceLoggerTracePointListResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Answers a request: the reply is addressed to routingSource.ReplyTo and copies its
        /// CorrelationId so that the requester can pair it with its request.
        /// </summary>
        public TraceLoggerTracePointListResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, List<TracePointSetting> settings)
            : base(TraceLoggerTracePointListResponse.Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Settings = settings;
        }

        /// <summary>
        /// Error reply. Settings is never assigned, so serializing the body gives
        /// {"settings":null}, and the error itself is set on the inherited Error property.
        /// </summary>
        public TraceLoggerTracePointListResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(TraceLoggerTracePointListResponse.Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerTracePointListResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerTracePointListResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Settings is formatted by string interpolation of the list reference.
        /// </summary>
        public string GetBodyLogString()
        {
            var logString = string.Empty;
            logString += $"Settings={Settings} | ";
            return logString;
        }
    }

    #endregion

    #region TraceLoggerCommandRequest

    /// <summary>
    /// Command request body holding a list of argument strings, serialized as {"arguments":[...]}.
    /// </summary>
    public class TraceLoggerCommandRequestBody
    {
        [JsonProperty("arguments")]
        public List<string> Arguments { get; set; }
    }

    [Message(Name = Name)]
    public class TraceLoggerCommandRequest : RequestMessage
    {
        public const string Name = "TraceLoggerCommandRequest";
        private const string RoutingParam = "TraceLogger";
        [JsonIgnore]
        public List<string> Arguments
        {
            get { return MessageBody.Arguments; }
            set { MessageBody.Arguments = value; }
        }

        [JsonIgnore]
        private TraceLoggerCommandRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = BodyString;
                    _body = string.IsNullOrEmpty(bodyStr) ? new TraceLoggerCommandRequestBody() : JsonConvert.DeserializeObject<TraceLoggerCommandRequestBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        private TraceLoggerCommandRequestBody _body;

        public TraceLoggerCommandRequest(GenericMessage message)
            : base(message)
        {
        }

        public TraceLoggerCommandRequest(List<string> arguments)
            : base(TraceLoggerCommandRequest.Name, "application/json", RoutingParam)
        {
            // The argument list is stored by reference through the lazily created body.
            Arguments = arguments;
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters and rewrites BodyBytes with
            // LabviewJsonConverter.Instance, changing the passed message.
            var body = JsonConvert.DeserializeObject<TraceLoggerCommandRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerCommandRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        private static readonly JsonConverter[] _converters = DefaultConverters;

        public string GetBodyLogString()
        {
            var logString = string.Empty;
            logString += $"Arguments={Arguments} | ";
            return logString;
        }
    }

    #endregion

    #region TraceLoggerCommandResponse

    /// <summary>
    /// Command reply body; ResponseText is a list of strings, serialized under "responseText".
    /// </summary>
    public class TraceLoggerCommandResponseBody
    {
        [JsonProperty("responseText")]
        public List<string> ResponseText { get; set; }
    }

    [Message(Name = Name)]
    public class TraceLoggerCommandResponse : ResponseMessage
    {
        public const string Name = "TraceLoggerCommandResponse";
        [JsonIgnore]
        public List<string> ResponseText
        {
            get { return MessageBody.ResponseText; }
            set { MessageBody.ResponseText = value; }
        }

        [JsonIgnore]
        private TraceLoggerCommandResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = BodyString;
                    _body = string.IsNullOrEmpty(bodyStr) ? new TraceLoggerCommandResponseBody() : JsonConvert.DeserializeObject<TraceLoggerCommandResponseBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        private TraceLoggerCommandResponseBody _body;

        public TraceLoggerCommandResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Success reply addressed to routingSource.ReplyTo, carrying its CorrelationId and the
        /// response strings.
        /// </summary>
        public TraceLoggerCommandResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, List<string> responseText)
            : base(TraceLoggerCommandResponse.Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            ResponseText = responseText;
        }

        /// <summary>
        /// Error reply with the same addressing; ResponseText stays null in the body.
        /// </summary>
        public TraceLoggerCommandResponse(NationalInstruments.Skyline.MessageBus.Interfaces.IRoutingSource routingSource, Error error)
            : base(TraceLoggerCommandResponse.Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerCommandResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv for the command reply body.
            var body = JsonConvert.DeserializeObject<TraceLoggerCommandResponseBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        private static readonly JsonConverter[] _converters = DefaultConverters;

        public string GetBodyLogString()
        {
            var logString = string.Empty;
            logString += $"ResponseText={ResponseText} | ";
            return logString;
        }
    }

    #endregion

    #region TraceLoggerBroadcastTracePointsRoutedMessage

    /// <summary>
    /// Empty body; the broadcast-trace-points message carries no payload.
    /// </summary>
    public class TraceLoggerBroadcastTracePointsRoutedMessageBody
    {
    }

    [Message(Name = Name)]
    public class TraceLoggerBroadcastTracePointsRoutedMessage : RoutedMessage
    {
        public const string Name = "TraceLoggerBroadcastTracePointsRoutedMessage";
        private const string RoutingParam = "TraceLogger";
        /// <summary>
        /// Wraps a received message; there is no body to parse.
        /// </summary>
        public TraceLoggerBroadcastTracePointsRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Outgoing routed message with no payload, using the TraceLogger routing parameter.
        /// </summary>
        public TraceLoggerBroadcastTracePointsRoutedMessage()
            : base(TraceLoggerBroadcastTracePointsRoutedMessage.Name, "application/json", RoutingParam)
        {
        }
    }

    #endregion

    #region TraceLoggerSnapshotBroadcast

    /// <summary>
    /// Broadcast body with the current trace point settings, serialized as {"settings":[...]}.
    /// </summary>
    public class TraceLoggerSnapshotBroadcastBody
    {
        [JsonProperty("settings")]
        public List<TracePointSetting> Settings { get; set; }
    }

    [Message(Name = Name)]
    public class TraceLoggerSnapshotBroadcast : BroadcastMessage
    {
        public const string Name = "TraceLoggerSnapshotBroadcast";
        /// <summary>
        /// Passed to the base constructor in place of the TraceLogger value that the other outgoing
        /// messages use.
        /// </summary>
        private const string RoutingParam = "";
        [JsonIgnore]
        public List<TracePointSetting> Settings
        {
            get { return MessageBody.Settings; }
            set { MessageBody.Settings = value; }
        }

        [JsonIgnore]
        private TraceLoggerSnapshotBroadcastBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = BodyString;
                    // An empty body leaves Settings null; a non-empty body is parsed once with the
                    // default converters and then cached.
                    _body = string.IsNullOrEmpty(bodyStr) ? new TraceLoggerSnapshotBroadcastBody() : JsonConvert.DeserializeObject<TraceLoggerSnapshotBroadcastBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        private TraceLoggerSnapshotBroadcastBody _body;

        public TraceLoggerSnapshotBroadcast(GenericMessage message)
            : base(message)
        {
        }

        public TraceLoggerSnapshotBroadcast(List<TracePointSetting> settings)
            : base(TraceLoggerSnapshotBroadcast.Name, "application/json", RoutingParam)
        {
            // Settings is stored by reference through MessageBody.
            Settings = settings;
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<TraceLoggerSnapshotBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Reads with LabviewJsonConverter.Instance and writes with the default converters,
            // changing BodyBytes in place.
            var body = JsonConvert.DeserializeObject<TraceLoggerSnapshotBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        private static readonly JsonConverter[] _converters = DefaultConverters;

        public string GetBodyLogString()
        {
            var logString = string.Empty;
            logString += $"Settings={Settings} | ";
            return logString;
        }
    }

    #endregion

    #region TraceLoggerGetIsCeipEnabledRequest

    /// <summary>
    /// Empty body type for a request that carries no payload.
    /// </summary>
    public class TraceLoggerGetIsCeipEnabledRequestBody
    {
    }

    [Message(Name = Name)]
    public class TraceLoggerGetIsCeipEnabledRequest : RequestMessage
    {
        public const string Name = "TraceLoggerGetIsCeipEnabledRequest";
        private const string RoutingParam = "TraceLogger";
        public TraceLoggerGetIsCeipEnabledRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Outgoing payload-free request with the TraceLogger routing parameter.
        /// </summary>
        public TraceLoggerGetIsCeipEnabledRequest()
            : base(TraceLoggerGetIsCeipEnabledRequest.Name, "application/json", RoutingParam)
        {
        }
    }

    #endregion

    #region TraceLoggerGetIsCeipEnabledResponse

    /// <summary>
    /// Body with a single flag, serialized as {"enabled":true} or {"enabled":false}; a missing key
    /// leaves it false, the bool default.
    /// </summary>
    public class TraceLoggerGetIsCeipEnabledResponseBody
    {
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }
    }

    #endregion
}
