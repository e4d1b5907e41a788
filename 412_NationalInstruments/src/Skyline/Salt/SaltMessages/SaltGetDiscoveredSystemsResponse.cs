using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// A response to SaltGetDiscoveredSystemsRequest. The body is held as a lazily built
    /// SaltGetDiscoveredSystemsResponseBody, and ResponseData and Status only read or write that
    /// object, never the raw body string.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetDiscoveredSystemsResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the GetDiscoveredSystemsResponseData
        /// </summary>
        public const string Name = "SaltGetDiscoveredSystemsResponse";

        /// <summary>
        /// Every JSON read and write of the body in this class goes through these converters,
        /// except the LabVIEW path in ToLv and FromLv.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Stays null until MessageBody is first read, so a message built from a GenericMessage is
        /// not parsed unless its body is used.
        /// </summary>
        private SaltGetDiscoveredSystemsResponseBody _body;
        /// <summary>
        /// Wraps a received message. The body is parsed on first access of ResponseData or Status,
        /// not here, so malformed JSON surfaces later as an exception from those properties.
        /// </summary>
        public SaltGetDiscoveredSystemsResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("This message is sent as a reply to SaltGetDiscoveredSystemsRequest. This message is sent by Salt service in response to the SaltGetDiscoveredSystemsRequest.")]
        /// </summary>
        public SaltGetDiscoveredSystemsResponse(IRoutingSource routingSource, GetDiscoveredSystemsResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the request's CorrelationId and replying to its ReplyTo lets the requester
            // match this response to the request it sent.
            CorrelationId = routingSource.CorrelationId;
            // These setters write into MessageBody, which is created empty here because a newly
            // built message has no body string yet.
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// [Description("This message is sent as a reply to SaltGetDiscoveredSystemsRequest. This message is sent by Salt service in response to the SaltGetDiscoveredSystemsRequest.")]
        /// </summary>
        public SaltGetDiscoveredSystemsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // This overload sets only Error. ResponseData and Status stay null in the body, so the
            // serialized body holds nulls for them.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contain the discovered systems details")].
        /// </summary>
        [JsonIgnore]
        public GetDiscoveredSystemsResponseData ResponseData
        {
            // Reading this can trigger deserialization of the whole body on first use.
            get { return this.MessageBody.ResponseData; }
            set { this.MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contains error (code and message) in case of any error occurs during service operation")].
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            // Shares the same cached body object as ResponseData, so both are parsed together
            // once.
            get { return this.MessageBody.Status; }
            set { this.MessageBody.Status = value; }
        }

        /// <summary>
        /// Gets the message body, deserializing if deserialization has not been previously performed.
        /// </summary>
        [JsonIgnore]
        private SaltGetDiscoveredSystemsResponseBody MessageBody
        {
            get
            {
                // Parsing happens only once. Later changes to BodyString are not picked up after
                // _body is set.
                if (_body == null)
                {
                    // An empty or null body string yields a new empty body instead of a
                    // deserialization call, so a message with no payload still exposes null
                    // ResponseData and Status instead of failing.
                    string bodyString = BodyString;
                    _body = String.IsNullOrEmpty(bodyString) ?
                        new SaltGetDiscoveredSystemsResponseBody() :
                        JsonConvert.DeserializeObject<SaltGetDiscoveredSystemsResponseBody>(bodyString, _converters);
                }
                // No locking is done, so two threads hitting this first at the same time may each
                // parse and one result wins.
                return _body;
            }
        }

        /// <summary>
        /// Serializes from the cached body object, so values set through ResponseData and Status
        /// are what get sent, not the original body string.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Converts the bodybytes from to LabVIEW compatible
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Expects BodyBytes to be UTF-8 JSON in the default form. Null BodyBytes throws, and
            // an empty array deserializes to null, which then serializes as the JSON literal null.
            SaltGetDiscoveredSystemsResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetDiscoveredSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Replaces BodyBytes in place, so calling ToLv twice re-reads LabVIEW-form JSON with
            // the default converters.
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the bodybytes from LabVIEW compatible to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // The inverse of ToLv. It reads with the LabVIEW converter and writes with the default
            // ones, so a ToLv then FromLv round trip should give back the default form.
            SaltGetDiscoveredSystemsResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetDiscoveredSystemsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, _converters));
        }

        /// <summary>
        /// The values are formatted with ToString, so the log shows type names unless ResponseData
        /// and ErrorEntry override it. Null values print as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            string logString = string.Empty +
                  string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData) +
                  string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return logString;
        }
    }

    
    /// <summary>
    /// This is an empty body. The request carries no parameters.
    /// </summary>
    public class SaltGetSystemsSummaryRequestBody
    {
    }

    
    /// <summary>
    /// The message that is used to send a request to Salt for getting all the Systems summary.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetSystemsSummaryRequest : RequestMessage
    {
        /// <summary>
        /// The name of the GetSystemsSummaryResponseData
        /// </summary>
        public const string Name = "SaltGetSystemsSummaryRequest";
        // SendTo is Routing-Param
        // API path is /messages/{sendTo}/{routing-Param} [new] -> /messages/Salt-Engine-1/Salt  
        // Message Bus path is /message/{ROUTING_key} -> for eg /messages/Salt
        private const string RoutingParam = "Salt";

        /// <summary>
        /// This is used to deserialize the message in the C# receiver.
        /// </summary>
        /// <param name="message">The JSON representation of the message.</param>
        public SaltGetSystemsSummaryRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("Send this message to Salt to retrieve the list of all the systems, and also to get the summary of the systems(name, id, health, etc.,).")]
        /// </summary>
        public SaltGetSystemsSummaryRequest()
            : base(Name, "application/json", RoutingParam)
        {
            
        }
    }

    
    /// <summary>
    /// The JSON shape is {"responseData": ..., "status": ...}. The property names are fixed by
    /// JsonProperty, so renaming the C# properties does not change the wire format.
    /// </summary>
    public class SaltGetSystemsSummaryResponseBody
    {
        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("responseData")]
        public GetSystemsSummaryResponseData ResponseData { get; set; }

        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    
    /// <summary>
    /// The message that is sent as a response to the SaltGetSystemsSummaryRequest.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetSystemsSummaryResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the GetSystemsSummaryResponseData
        /// </summary>
        public const string Name = "SaltGetSystemsSummaryResponse";

        /// <summary>
        /// This class follows the same lazy body pattern as SaltGetDiscoveredSystemsResponse, and
        /// the same rules apply.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private SaltGetSystemsSummaryResponseBody _body;
        /// <summary>
        /// The body is parsed lazily on first access to ResponseData or Status.
        /// </summary>
        public SaltGetSystemsSummaryResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("This message is sent as a response for the SaltGetSystemsSummaryRequest. Salt sends the response message to the Web application.")]
        /// </summary>
        public SaltGetSystemsSummaryResponse(IRoutingSource routingSource, GetSystemsSummaryResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply is routed to routingSource.ReplyTo and correlated by its CorrelationId.
            CorrelationId = routingSource.CorrelationId;
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// [Description("This message is sent as a response for the SaltGetSystemsSummaryRequest. Salt sends the response message to the Web application.")]
        /// </summary>
        public SaltGetSystemsSummaryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only Error is set, and the body fields remain null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contain the list of systems details (systemId, systemName, currentHealth, etc.,) with their status.")].
        /// </summary>
        [JsonIgnore]
        public GetSystemsSummaryResponseData ResponseData
        {
            get { return this.MessageBody.ResponseData; }
            set { this.MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contains error (code and message) in case of any error occurs during service operation")].
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get { return this.MessageBody.Status; }
            set { this.MessageBody.Status = value; }
        }

        /// <summary>
        /// Gets the message body, deserializing if deserialization has not been previously performed.
        /// </summary>
        [JsonIgnore]
        private SaltGetSystemsSummaryResponseBody MessageBody
        {
            get
            {
                // The body is parsed at most once per instance, and an empty body string gives an
                // empty body object.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = String.IsNullOrEmpty(bodyString) ?
                        new SaltGetSystemsSummaryResponseBody() :
                        JsonConvert.DeserializeObject<SaltGetSystemsSummaryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Reflects the current property values, not the received bytes.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Converts the bodybytes from to LabVIEW compatible
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Default-form JSON is converted to LabVIEW form in place. Null BodyBytes throws.
            SaltGetSystemsSummaryResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetSystemsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the bodybytes from LabVIEW compatible to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW-form JSON is converted back to default form in place.
            SaltGetSystemsSummaryResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetSystemsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, _converters));
        }

        /// <summary>
        /// Null members print as empty between the separators.
        /// </summary>
        public string GetBodyLogString()
        {
            string logString = string.Empty +
                  string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData) +
                  string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return logString;
        }
    }

    
    /// <summary>
    /// Empty body. The request carries no parameters.
    /// </summary>
    public class SaltGetJobsSummaryRequestBody
    {
    }

    
    /// <summary>
    /// The message that is used to send a request to Salt for getting the SaltGetJobsSummaryResponseData.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetJobsSummaryRequest : RequestMessage
    {
        /// <summary>
        /// The name of the SaltGetJobsSummaryResponse
        /// </summary>
        public const string Name = "SaltGetJobsSummaryRequest";
        // SendTo is Routing-Param
        // API path is /messages/{sendTo}/{routing-Param} [new] -> /messages/Salt-Engine-1/Salt  
        // Message Bus path is /message/{ROUTING_key} -> for eg /messages/Salt
        private const string RoutingParam = "Salt";

        /// <summary>
        /// This is used to deserialize the message in the C# receiver.
        /// </summary>
        /// <param name="message">The JSON representation of the message.</param>
        public SaltGetJobsSummaryRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("Send this message to get the Jobs summary.")]
        /// </summary>
        public SaltGetJobsSummaryRequest()
            : base(Name, "application/json", RoutingParam)
        {

        }
    }

    
    /// <summary>
    /// Serializes as {"responseData": ..., "status": ...}.
    /// </summary>
    public class SaltGetJobsSummaryResponseBody
    {
        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("responseData")]
        public GetJobsSummaryResponseData ResponseData { get; set; }

        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    
    /// <summary>
    /// The message that is sent as a response to the SaltGetJobsSummaryRequest.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetJobsSummaryResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the SaltGetJobsSummaryResponse
        /// </summary>
        public const string Name = "SaltGetJobsSummaryResponse";

        /// <summary>
        /// This class uses the same lazy parse and cache pattern as the other responses in this
        /// file.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private SaltGetJobsSummaryResponseBody _body;
        public SaltGetJobsSummaryResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("This message is sent as a response for the SaltGetJobsSummaryRequest. Salt sends the response message to the Web application.")]
        /// </summary>
        public SaltGetJobsSummaryResponse(IRoutingSource routingSource, GetJobsSummaryResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The CorrelationId taken from the request links this reply to it.
            CorrelationId = routingSource.CorrelationId;
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// [Description("This message is sent as a response for the SaltGetJobsSummaryRequest. Salt sends the response message to the Web application.")]
        /// </summary>
        public SaltGetJobsSummaryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The error-only reply leaves ResponseData and Status null.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contain the list of systems details (systemId, systemName, currentHealth, etc.,) with their status.")].
        /// </summary>
        [JsonIgnore]
        public GetJobsSummaryResponseData ResponseData
        {
            get { return this.MessageBody.ResponseData; }
            set { this.MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contains error (code and message) in case of any error occurs during service operation")].
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get { return this.MessageBody.Status; }
            set { this.MessageBody.Status = value; }
        }

        /// <summary>
        /// Gets the message body, deserializing if deserialization has not been previously performed.
        /// </summary>
        [JsonIgnore]
        private SaltGetJobsSummaryResponseBody MessageBody
        {
            get
            {
                // A single parse is cached for the lifetime of the instance.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = String.IsNullOrEmpty(bodyString) ?
                        new SaltGetJobsSummaryResponseBody() :
                        JsonConvert.DeserializeObject<SaltGetJobsSummaryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, including any values set after construction.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Converts the bodybytes from to LabVIEW compatible
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts BodyBytes to LabVIEW form in place.
            SaltGetJobsSummaryResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetJobsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the bodybytes from LabVIEW compatible to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts BodyBytes from LabVIEW form back to the default form in place.
            SaltGetJobsSummaryResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetJobsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, _converters));
        }

        public string GetBodyLogString()
        {
            string logString = string.Empty +
                  string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData) +
                  string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return logString;
        }
    }


    /// <summary>
    /// Empty body. The request carries no parameters.
    /// </summary>
    public class SaltGetDiscoveredSystemsSummaryRequestBody
    {
    }

    
    /// <summary>
    /// The message that is used to send a request to Salt for getting the SaltGetDiscoveredSystemsSummaryResponseData.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetDiscoveredSystemsSummaryRequest : RequestMessage
    {
        /// <summary>
        /// The name of the SaltGetDiscoveredSystemsSummaryResponseData
        /// </summary>
        public const string Name = "SaltGetDiscoveredSystemsSummaryRequest";
        // SendTo is Routing-Param
        // API path is /messages/{sendTo}/{routing-Param} [new] -> /messages/Salt-Engine-1/Salt  
        // Message Bus path is /message/{ROUTING_key} -> for eg /messages/Salt
        private const string RoutingParam = "Salt";

        /// <summary>
        /// This is used to deserialize the message in the C# receiver.
        /// </summary>
        /// <param name="message">The JSON representation of the message.</param>
        public SaltGetDiscoveredSystemsSummaryRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("Send this message to get the discovered Systems summary.")]
        /// </summary>
        public SaltGetDiscoveredSystemsSummaryRequest()
            : base(Name, "application/json", RoutingParam)
        {

        }
    }

    
    /// <summary>
    /// Serializes as {"responseData": ..., "status": ...}.
    /// </summary>
    public class SaltGetDiscoveredSystemsSummaryResponseBody
    {
        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("responseData")]
        public GetDiscoveredSystemsSummaryResponseData ResponseData { get; set; }

        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    
    /// <summary>
    /// The message that is sent as a response to the SaltGetDiscoveredSystemsSummaryRequest.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetDiscoveredSystemsSummaryResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the SaltGetDiscoveredSystemsSummaryResponsee
        /// </summary>
        public const string Name = "SaltGetDiscoveredSystemsSummaryResponse";

        /// <summary>
        /// This class follows the same lazy body pattern as the other responses here.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private SaltGetDiscoveredSystemsSummaryResponseBody _body;
        public SaltGetDiscoveredSystemsSummaryResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("This message is sent as a response for the SaltGetDiscoveredSystemsSummaryRequest. Salt sends the response message to the Web application.")]
        /// </summary>
        public SaltGetDiscoveredSystemsSummaryResponse(IRoutingSource routingSource, GetDiscoveredSystemsSummaryResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The requester pairs the reply with its request through the CorrelationId.
            CorrelationId = routingSource.CorrelationId;
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// [Description("This message is sent as a response for the SaltGetDiscoveredSystemsSummaryRequest. Salt sends the response message to the Web application.")]
        /// </summary>
        public SaltGetDiscoveredSystemsSummaryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contain the list of discovered systems summary.")].
        /// </summary>
        [JsonIgnore]
        public GetDiscoveredSystemsSummaryResponseData ResponseData
        {
            get { return this.MessageBody.ResponseData; }
            set { this.MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contains error (code and message) in case of any error occurs during service operation")].
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get { return this.MessageBody.Status; }
            set { this.MessageBody.Status = value; }
        }

        /// <summary>
        /// Gets the message body, deserializing if deserialization has not been previously performed.
        /// </summary>
        [JsonIgnore]
        private SaltGetDiscoveredSystemsSummaryResponseBody MessageBody
        {
            get
            {
                // An empty body string gives a fresh body with null fields.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = String.IsNullOrEmpty(bodyString) ?
                        new SaltGetDiscoveredSystemsSummaryResponseBody() :
                        JsonConvert.DeserializeObject<SaltGetDiscoveredSystemsSummaryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Converts the bodybytes from to LabVIEW compatible
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts BodyBytes to LabVIEW form in place.
            SaltGetDiscoveredSystemsSummaryResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetDiscoveredSystemsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the bodybytes from LabVIEW compatible to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts BodyBytes from LabVIEW form back to the default form in place.
            SaltGetDiscoveredSystemsSummaryResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetDiscoveredSystemsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, _converters));
        }

        public string GetBodyLogString()
        {
            string logString = string.Empty +
                  string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData) +
                  string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return logString;
        }
    }


    /// <summary>
    /// Empty body. The request carries no parameters.
    /// </summary>
    public class SaltGetPendingSystemsSummaryRequestBody
    {
    }

    /// <summary>
    /// The message that is used to send a request to Salt for getting the SaltGetPendingSystemsSummaryResponseData.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetPendingSystemsSummaryRequest : RequestMessage
    {
        /// <summary>
        /// The name of the SaltGetPendingSystemsSummaryResponse
        /// </summary>
        public const string Name = "SaltGetPendingSystemsSummaryRequest";
        // SendTo is Routing-Param
        // API path is /messages/{sendTo}/{routing-Param} [new] -> /messages/Salt-Engine-1/Salt  
        // Message Bus path is /message/{ROUTING_key} -> for eg /messages/Salt
        private const string RoutingParam = "Salt";

        /// <summary>
        /// This is used to deserialize the message in the C# receiver.
        /// </summary>
        /// <param name="message">The JSON representation of the message.</param>
        public SaltGetPendingSystemsSummaryRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("Send this message to Detect all the SystemLinks that are perceived to be unregistered or unregistered.")]
        /// </summary>
        public SaltGetPendingSystemsSummaryRequest()
            : base(Name, "application/json", RoutingParam)
        {
        }
    }
    
    /// <summary>
    /// Serializes as {"responseData": ..., "status": ...}.
    /// </summary>
    public class SaltGetPendingSystemsSummaryResponseBody
    {
        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("responseData")]
        public GetPendingSystemsSummaryResponseData ResponseData { get; set; }

        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    
    /// <summary>
    /// The message that is sent as a response to the SaltGetPendingSystemsSummaryRequest.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetPendingSystemsSummaryResponse : ResponseMessage
    {
        /// <summary>
        /// The name of the SaltGetPendingSystemsSummaryResponse
        /// </summary>
        public const string Name = "SaltGetPendingSystemsSummaryResponse";

        /// <summary>
        /// This class follows the same lazy body pattern as the other responses here.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private SaltGetPendingSystemsSummaryResponseBody _body;
        public SaltGetPendingSystemsSummaryResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// [Description("This message is sent as a response for the SaltGetPendingSystemsSummaryRequest. Salt sends the response message to the Web application.")]
        /// </summary>
        public SaltGetPendingSystemsSummaryResponse(IRoutingSource routingSource, GetPendingSystemsSummaryResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply carries the request's CorrelationId.
            CorrelationId = routingSource.CorrelationId;
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// [Description("This message is sent as a response for the SaltGetPendingSystemsSummaryRequest. Salt sends the response message to the Web application.")]
        /// </summary>
        public SaltGetPendingSystemsSummaryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contain the list of pending systems summary.")].
        /// </summary>
        [JsonIgnore]
        public GetPendingSystemsSummaryResponseData ResponseData
        {
            get { return this.MessageBody.ResponseData; }
            set { this.MessageBody.ResponseData = value; }
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contains error (code and message) in case of any error occurs during service operation")].
        /// </summary>
        [JsonIgnore]
        public ErrorEntry Status
        {
            get { return this.MessageBody.Status; }
            set { this.MessageBody.Status = value; }
        }

        /// <summary>
        /// Gets the message body, deserializing if deserialization has not been previously performed.
        /// </summary>
        [JsonIgnore]
        private SaltGetPendingSystemsSummaryResponseBody MessageBody
        {
            get
            {
                // An empty body string gives a fresh body with null fields, parsed once.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = String.IsNullOrEmpty(bodyString) ?
                        new SaltGetPendingSystemsSummaryResponseBody() :
                        JsonConvert.DeserializeObject<SaltGetPendingSystemsSummaryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Converts the bodybytes from to LabVIEW compatible
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts BodyBytes to LabVIEW form in place.
            SaltGetPendingSystemsSummaryResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetPendingSystemsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the bodybytes from LabVIEW compatible to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Converts BodyBytes from LabVIEW form back to the default form in place.
            SaltGetPendingSystemsSummaryResponseBody payloadMessage =
                JsonConvert.DeserializeObject<SaltGetPendingSystemsSummaryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, _converters));
        }

        public string GetBodyLogString()
        {
            string logString = string.Empty +
                  string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData) +
                  string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);
            return logString;
        }
    }
}
