/*
 * Defines request and response messages for job and version operations sent over the Skyline
 * message bus, each a typed wrapper over a raw message body. Two body styles appear. JSON messages
 * keep a body object that is parsed lazily from BodyString, changed through typed properties, and
 * written back to UTF-8 JSON with the shared default converters. Byte messages pass an opaque byte
 * array straight through BodyBytes and, in responses, keep the status code as a message property.
 * Static ToLv and FromLv re-encode a GenericMessage's JSON body between the default converter
 * format and the LabviewJsonConverter format.
 */
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Newtonsoft.Json;
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.JsonConverters;
    using NationalInstruments.SystemsManagement.MessageObjects;
    using Interfaces = NationalInstruments.Skyline.MessageBus.Interfaces;

    /// <summary>
    /// Reply to a version query, carrying a status code and a version string in a JSON body that is
    /// parsed on demand and cached in _body.
    /// </summary>
    [Message(Name = SystemsManagementGetVersionResponse.Name)]
    public class SystemsManagementGetVersionResponse : ResponseMessage
    {
        /// <summary>
        /// One constant feeds both the Message attribute and the base constructor, so the name
        /// registered for lookup and the name on outgoing messages cannot drift apart.
        /// </summary>
        public const string Name = "SystemsManagementGetVersionResponse";
        /// <summary>
        /// The same converter set serves the lazy parse, GetMessageBodyAsBytes and the
        /// default-format side of ToLv and FromLv, so bytes written by this class parse back the
        /// same way.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// Stays null until MessageBody is first read, then holds the one body object that every
        /// property reads and writes.
        /// </summary>
        private SystemsManagementGetVersionResponseBody _body;

        /// <summary>
        /// Wraps a received message without parsing it; the JSON body is only deserialized when a
        /// body property is first read.
        /// </summary>
        public SystemsManagementGetVersionResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Addresses the reply to the requester's ReplyTo and copies its CorrelationId so the
        /// requester can pair the reply with its request; a null routingSource throws in the base
        /// call before any body work.
        /// </summary>
        public SystemsManagementGetVersionResponse(Interfaces.IRoutingSource routingSource, 
            Int32 statusCode,
            String version)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            // This assignment is the first touch of MessageBody, so for a new message with an
            // empty BodyString it creates the blank body object that Version then fills.
            StatusCode = statusCode;
            Version = version;
        }

        /// <summary>
        /// Error replies set only Error and never touch the body, so StatusCode and Version read
        /// from a freshly created body give 0 and null unless BodyString already holds JSON.
        /// </summary>
        public SystemsManagementGetVersionResponse(Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// JsonIgnore keeps this wrapper out of any serialization of the message object itself; the
        /// value travels only inside the body object under "status_code" or whatever name the body
        /// class maps.
        /// </summary>
        [JsonIgnore]
        public Int32 StatusCode
        {
            get
            {
                return MessageBody.StatusCode;
            }
            set
            {
                MessageBody.StatusCode = value;
            }
        }

        [JsonIgnore]
        public String Version
        {
            get
            {
                return MessageBody.Version;
            }
            set
            {
                MessageBody.Version = value;
            }
        }

        /// <summary>
        /// Parses the body at most once; later reads return the cached object and never re-read
        /// BodyString, so edits made through the properties survive until GetMessageBodyAsBytes
        /// writes them out.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementGetVersionResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or null BodyString yields a blank body, for example StatusCode 0
                    // and Version null; any other text must be valid JSON for the body type or the
                    // Newtonsoft deserializer throws here, on first property access.
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementGetVersionResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementGetVersionResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Serializes the current cached body object, including property edits, with the default
        /// converters and encodes it as UTF-8, so the bytes match what MessageBody can parse back.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            var retArray = Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(
                    MessageBody,
                    _converters));

            return retArray;
        }

        /// <summary>
        /// Rewrites the message body in place from the default JSON form to the form written by
        /// LabviewJsonConverter.Instance, round-tripping through the typed body class so only its
        /// mapped fields carry over.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Encoding.UTF8.GetString throws on a null BodyBytes, so the message must already
            // carry a body before conversion.
            var bodyJson = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementGetVersionResponseBody>(
                bodyJson,
                _converters);

            var bodyJsonLv = JsonConvert.SerializeObject(
                body,
                LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyJsonLv);
        }
        
        /// <summary>
        /// Inverse of ToLv: reads the body with LabviewJsonConverter.Instance and writes it back
        /// with the default converters, replacing BodyBytes in place.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var bodyJson = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementGetVersionResponseBody>(
                bodyJson,
                LabviewJsonConverter.Instance);

            var convertedBody = JsonConvert.SerializeObject(
                body,
                _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(convertedBody);
        }
        
        /// <summary>
        /// Builds one "Name=value | " segment per field in a fixed order, each formatted with the
        /// invariant culture; for example StatusCode 200 and Version null give "StatusCode=200 |
        /// Version= | ", a null formatting as empty text with the trailing separator kept.
        /// </summary>
        public string GetBodyLogString()
        {
            var log = string.Empty +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "StatusCode={0} | ",
                            StatusCode) +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Version={0} | ",
                            Version);
            return log;
        }
    }

    /// <summary>
    /// JSON shape of a job query, mapping each property to a short lowercase key such as "jid" or
    /// "fun"; properties left null are still written by default Newtonsoft settings unless the
    /// shared converters change that.
    /// </summary>
    public class SystemsManagementGetJobsRequestBody
    {
        [JsonProperty("jid")]
        public String Jid { get; set; }
        [JsonProperty("state")]
        public String State { get; set; }
        [JsonProperty("fun")]
        public String Fun { get; set; }
        [JsonProperty("id")]
        public String Id { get; set; }
    }

    /// <summary>
    /// Job query request with a JSON body of four string filters, built and parsed the same lazy
    /// way as the version response.
    /// </summary>
    [Message(Name = SystemsManagementGetJobsRequest.Name)]
    public class SystemsManagementGetJobsRequest : RequestMessage
    {
        public const string Name = "SystemsManagementGetJobsRequest";
        /// <summary>
        /// Requests go to this fixed routing value, while responses are addressed to the ReplyTo of
        /// the request they answer.
        /// </summary>
        private const string RoutingParam = "SystemsManagement";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        private SystemsManagementGetJobsRequestBody _body;

        public SystemsManagementGetJobsRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Each assignment goes through MessageBody, so the first one creates the body object and
        /// the later ones fill it; passing null leaves that field null.
        /// </summary>
        public SystemsManagementGetJobsRequest(
            String jid,
            String state,
            String fun,
            String id)
            : base(Name, "application/json", RoutingParam)
        {
            Jid = jid;
            State = state;
            Fun = fun;
            Id = id;
        }

        [JsonIgnore]
        public String Jid
        {
            get
            {
                return MessageBody.Jid;
            }
            set
            {
                MessageBody.Jid = value;
            }
        }

        [JsonIgnore]
        public String State
        {
            get
            {
                return MessageBody.State;
            }
            set
            {
                MessageBody.State = value;
            }
        }

        [JsonIgnore]
        public String Fun
        {
            get
            {
                return MessageBody.Fun;
            }
            set
            {
                MessageBody.Fun = value;
            }
        }

        [JsonIgnore]
        public String Id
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

        /// <summary>
        /// Same lazy parse-once pattern as the version response: a blank body for empty BodyString,
        /// otherwise a deserialized one, cached for all later reads.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementGetJobsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementGetJobsRequestBody()
                        : JsonConvert.DeserializeObject<SystemsManagementGetJobsRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Writes the cached body, including values set after construction, as UTF-8 JSON using the
        /// shared converters.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            var retArray = Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(
                    MessageBody,
                    _converters));

            return retArray;
        }

        /// <summary>
        /// Same in-place re-encoding to the LabviewJsonConverter form as the version response,
        /// using this request's body class.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyJson = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementGetJobsRequestBody>(
                bodyJson,
                _converters);

            var bodyJsonLv = JsonConvert.SerializeObject(
                body,
                LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyJsonLv);
        }
        
        public static void FromLv(GenericMessage generic)
        {
            var bodyJson = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementGetJobsRequestBody>(
                bodyJson,
                LabviewJsonConverter.Instance);

            var convertedBody = JsonConvert.SerializeObject(
                body,
                _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(convertedBody);
        }
        
        /// <summary>
        /// Segments follow the order Jid, State, Fun, Id; for example Jid "42" with the rest null
        /// gives "Jid=42 | State= | Fun= | Id= | ".
        /// </summary>
        public string GetBodyLogString()
        {
            var log = string.Empty +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Jid={0} | ",
                            Jid) +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "State={0} | ",
                            State) +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Fun={0} | ",
                            Fun) +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Id={0} | ",
                            Id);
            return log;
        }
    }

    /// <summary>
    /// JSON shape with a single "status_code" entry.
    /// </summary>
    public class SystemsManagementGetJobsResponseBody
    {
        [JsonProperty("status_code")]
        public Int32 StatusCode { get; set; }
    }

    /// <summary>
    /// Job query reply whose payload is an opaque byte array; the status code goes into a message
    /// property instead of a JSON body.
    /// </summary>
    [Message(Name = SystemsManagementGetJobsResponse.Name)]
    public class SystemsManagementGetJobsResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementGetJobsResponse";

        public SystemsManagementGetJobsResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The content type is application/octet-stream because the payload is passed through as
        /// raw bytes.
        /// </summary>
        public SystemsManagementGetJobsResponse(Interfaces.IRoutingSource routingSource, 
            Int32 statusCode,
            Byte[] body)
            : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            // A null payload is replaced by an empty array, so a message built here never starts
            // with null BodyBytes.
            Body = body ?? new Byte[] { };
        }

        /// <summary>
        /// Error replies switch the content type to application/json and set only Error, leaving
        /// the payload and the status property unset.
        /// </summary>
        public SystemsManagementGetJobsResponse(Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Direct view of BodyBytes with no copy or parse; unlike the constructor, the setter does
        /// not replace null with an empty array.
        /// </summary>
        [JsonIgnore]
        public Byte[] Body
        {
            get
            {
                return BodyBytes;
            }
            set
            {
                BodyBytes = value;
            }
        }
            
        /// <summary>
        /// Stored as a named message property because the body is raw bytes and has no field to
        /// hold it.
        /// </summary>
        [JsonIgnore]
        public Int32 StatusCode
        {
            get
            {
                return GetIntProperty("StatusCode");
            }
            set
            {
                // The value is written as invariant-culture text, so 404 becomes "404" and -1
                // becomes "-1" regardless of the machine culture, and GetIntProperty reads it back
                // by the same name.
                SetProperty(
                    "StatusCode",
                    Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Returns an empty array; this type's payload lives in BodyBytes, assigned through Body,
        /// rather than being produced from a typed body object.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return new Byte[] { };
        }
    }

    /// <summary>
    /// Declares no members; the request it pairs with carries its payload as raw bytes.
    /// </summary>
    public class SystemsManagementCreateJobRequestBody
    {
    }

    /// <summary>
    /// Job creation request carrying an opaque byte payload to the fixed routing value with content
    /// type application/octet-stream.
    /// </summary>
    [Message(Name = SystemsManagementCreateJobRequest.Name)]
    public class SystemsManagementCreateJobRequest : RequestMessage
    {
        public const string Name = "SystemsManagementCreateJobRequest";
        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementCreateJobRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// A null payload becomes an empty array, so BodyBytes starts non-null.
        /// </summary>
        public SystemsManagementCreateJobRequest(Byte[] body)
            : base(Name, "application/octet-stream", RoutingParam)
        {
            Body = body ?? new Byte[] { };
        }

        [JsonIgnore]
        public Byte[] Body
        {
            get
            {
                return BodyBytes;
            }
            set
            {
                BodyBytes = value;
            }
        }

        /// <summary>
        /// Returns an empty array; the payload is the BodyBytes set through Body.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return new Byte[] { };
        }
    }

    /// <summary>
    /// JSON shape with a single "status_code" entry.
    /// </summary>
    public class SystemsManagementCreateJobResponseBody
    {
        [JsonProperty("status_code")]
        public Int32 StatusCode { get; set; }
    }

    /// <summary>
    /// Job creation reply built the same way as the job query reply: raw byte payload, status code
    /// as an invariant-culture message property, and a JSON-typed error form.
    /// </summary>
    [Message(Name = SystemsManagementCreateJobResponse.Name)]
    public class SystemsManagementCreateJobResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementCreateJobResponse";

        public SystemsManagementCreateJobResponse(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementCreateJobResponse(Interfaces.IRoutingSource routingSource, 
            Int32 statusCode,
            Byte[] body)
            : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // CorrelationId is copied from the request so the caller can match this reply,
            // whichever constructor builds it.
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Body = body ?? new Byte[] { };
        }

        public SystemsManagementCreateJobResponse(Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Pass-through to BodyBytes; a null assigned here is stored as is.
        /// </summary>
        [JsonIgnore]
        public Byte[] Body
        {
            get
            {
                return BodyBytes;
            }
            set
            {
                BodyBytes = value;
            }
        }
            
        [JsonIgnore]
        public Int32 StatusCode
        {
            get
            {
                return GetIntProperty("StatusCode");
            }
            set
            {
                // For example 201 is stored as the text "201" under "StatusCode".
                SetProperty(
                    "StatusCode",
                    Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return new Byte[] { };
        }
    }

    /// <summary>
    /// Declares no members; the matching request carries raw bytes.
    /// </summary>
    public class SystemsManagementCallRunnerRequestBody
    {
    }

    /// <summary>
    /// Runner call request: an opaque byte payload sent with content type application/octet-stream
    /// to the fixed routing value.
    /// </summary>
    [Message(Name = SystemsManagementCallRunnerRequest.Name)]
    public class SystemsManagementCallRunnerRequest : RequestMessage
    {
        public const string Name = "SystemsManagementCallRunnerRequest";
        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementCallRunnerRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// A null payload becomes an empty array.
        /// </summary>
        public SystemsManagementCallRunnerRequest(Byte[] body)
            : base(Name, "application/octet-stream", RoutingParam)
        {
            Body = body ?? new Byte[] { };
        }

        [JsonIgnore]
        public Byte[] Body
        {
            get
            {
                return BodyBytes;
            }
            set
            {
                BodyBytes = value;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return new Byte[] { };
        }
    }

    /// <summary>
    /// JSON shape with a single "status_code" entry.
    /// </summary>
    public class SystemsManagementCallRunnerResponseBody
    {
        [JsonProperty("status_code")]
        public Int32 StatusCode { get; set; }
    }

    /// <summary>
    /// Runner call reply with a raw byte payload; the status code is kept as the "StatusCode"
    /// message property, not in the bytes.
    /// </summary>
    [Message(Name = SystemsManagementCallRunnerResponse.Name)]
    public class SystemsManagementCallRunnerResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementCallRunnerResponse";

        public SystemsManagementCallRunnerResponse(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementCallRunnerResponse(Interfaces.IRoutingSource routingSource, 
            Int32 statusCode,
            Byte[] body)
            : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            // Status is set before the payload, but the two are stored apart, so the order does
            // not affect either value.
            Body = body ?? new Byte[] { };
        }

        /// <summary>
        /// Error form: content type application/json, Error set, no payload or status property
        /// written.
        /// </summary>
        public SystemsManagementCallRunnerResponse(Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public Byte[] Body
        {
            get
            {
                return BodyBytes;
            }
            set
            {
                BodyBytes = value;
            }
        }
            
        [JsonIgnore]
        public Int32 StatusCode
        {
            get
            {
                return GetIntProperty("StatusCode");
            }
            set
            {
                // The invariant culture keeps the stored text free of culture-specific formatting,
                // so GetIntProperty can read it back on any machine.
                SetProperty(
                    "StatusCode",
                    Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return new Byte[] { };
        }
    }

    /// <summary>
    /// Declares no members; the query request below sends its payload as raw bytes.
    /// </summary>
    public class SystemsManagementGetJobsByQueryRequestBody
    {
    }

    /// <summary>
    /// Job query request whose query is an opaque byte payload instead of the four typed string
    /// filters of the request built with Jid, State, Fun and Id.
    /// </summary>
    [Message(Name = SystemsManagementGetJobsByQueryRequest.Name)]
    public class SystemsManagementGetJobsByQueryRequest : RequestMessage
    {
        public const string Name = "SystemsManagementGetJobsByQueryRequest";
        private const string RoutingParam = "SystemsManagement";

        public SystemsManagementGetJobsByQueryRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// A null payload becomes an empty array.
        /// </summary>
        public SystemsManagementGetJobsByQueryRequest(Byte[] body)
            : base(Name, "application/octet-stream", RoutingParam)
        {
            Body = body ?? new Byte[] { };
        }

        [JsonIgnore]
        public Byte[] Body
        {
            get
            {
                return BodyBytes;
            }
            set
            {
                BodyBytes = value;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return new Byte[] { };
        }
    }

    /// <summary>
    /// JSON shape with a single "status_code" entry.
    /// </summary>
    public class SystemsManagementGetJobsByQueryResponseBody
    {
        [JsonProperty("status_code")]
        public Int32 StatusCode { get; set; }
    }

    /// <summary>
    /// Reply to a byte-payload job query: raw bytes in BodyBytes, status as the "StatusCode"
    /// message property, and an application/json error form.
    /// </summary>
    [Message(Name = SystemsManagementGetJobsByQueryResponse.Name)]
    public class SystemsManagementGetJobsByQueryResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementGetJobsByQueryResponse";

        public SystemsManagementGetJobsByQueryResponse(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetJobsByQueryResponse(Interfaces.IRoutingSource routingSource, 
            Int32 statusCode,
            Byte[] body)
            : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            Body = body ?? new Byte[] { };
        }

        public SystemsManagementGetJobsByQueryResponse(Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// Direct view of BodyBytes; no copy is made, so changes to the returned array change the
        /// message body.
        /// </summary>
        [JsonIgnore]
        public Byte[] Body
        {
            get
            {
                return BodyBytes;
            }
            set
            {
                BodyBytes = value;
            }
        }
            
        [JsonIgnore]
        public Int32 StatusCode
        {
            get
            {
                return GetIntProperty("StatusCode");
            }
            set
            {
                SetProperty(
                    "StatusCode",
                    Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return new Byte[] { };
        }
    }

    /// <summary>
    /// JSON shape of a cancel request: a flag under "cancel_in_progress" and a list of job entries
    /// under "jobs".
    /// </summary>
    public class SystemsManagementCancelJobRequestBody
    {
        [JsonProperty("cancel_in_progress")]
        public Boolean CancelInProgress { get; set; }
        [JsonProperty("jobs")]
        public List<CancelJobRequestData> Jobs { get; set; }
    }

    /// <summary>
    /// Job cancel request with a lazily parsed JSON body holding the flag and the job list.
    /// </summary>
    [Message(Name = SystemsManagementCancelJobRequest.Name)]
    public class SystemsManagementCancelJobRequest : RequestMessage
    {
        public const string Name = "SystemsManagementCancelJobRequest";
        private const string RoutingParam = "SystemsManagement";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        private SystemsManagementCancelJobRequestBody _body;

        public SystemsManagementCancelJobRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// The list reference is stored in the body as given, so a null list stays null and is
        /// written as JSON null by default Newtonsoft settings.
        /// </summary>
        public SystemsManagementCancelJobRequest(
            Boolean cancelInProgress,
            List<CancelJobRequestData> jobs)
            : base(Name, "application/json", RoutingParam)
        {
            CancelInProgress = cancelInProgress;
            Jobs = jobs;
        }

        [JsonIgnore]
        public Boolean CancelInProgress
        {
            get
            {
                return MessageBody.CancelInProgress;
            }
            set
            {
                MessageBody.CancelInProgress = value;
            }
        }

        [JsonIgnore]
        public List<CancelJobRequestData> Jobs
        {
            get
            {
                return MessageBody.Jobs;
            }
            set
            {
                MessageBody.Jobs = value;
            }
        }

        /// <summary>
        /// Same parse-once cache as the other JSON messages; the Jobs list returned from here is
        /// the cached instance, so adding to it changes what GetMessageBodyAsBytes writes.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementCancelJobRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementCancelJobRequestBody()
                        : JsonConvert.DeserializeObject<SystemsManagementCancelJobRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Writes the cached body, including the current contents of the job list, as UTF-8 JSON
        /// with the shared converters.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            var retArray = Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(
                    MessageBody,
                    _converters));

            return retArray;
        }

        /// <summary>
        /// Re-encodes the cancel body in place into the LabviewJsonConverter form through
        /// SystemsManagementCancelJobRequestBody, so only "cancel_in_progress" and "jobs" carry
        /// over.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var bodyJson = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementCancelJobRequestBody>(
                bodyJson,
                _converters);

            var bodyJsonLv = JsonConvert.SerializeObject(
                body,
                LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyJsonLv);
        }
        
        /// <summary>
        /// Reverse direction of ToLv: reads the LabviewJsonConverter form and rewrites BodyBytes in
        /// the default converter form.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var bodyJson = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementCancelJobRequestBody>(
                bodyJson,
                LabviewJsonConverter.Instance);

            var convertedBody = JsonConvert.SerializeObject(
                body,
                _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(convertedBody);
        }
        
        /// <summary>
        /// Boolean is formatted with the invariant culture, so true prints as "True", for example
        /// "CancelInProgress=True | Jobs=... | ", with the list written by its own string
        /// formatting.
        /// </summary>
        public string GetBodyLogString()
        {
            var log = string.Empty +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "CancelInProgress={0} | ",
                            CancelInProgress) +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Jobs={0} | ",
                            Jobs);
            return log;
        }
    }

    /// <summary>
    /// JSON shape of a cancel reply: "status_code" plus a "result" list with one entry type per
    /// cancelled job.
    /// </summary>
    public class SystemsManagementCancelJobResponseBody
    {
        [JsonProperty("status_code")]
        public Int32 StatusCode { get; set; }
        [JsonProperty("result")]
        public List<CancelJobResponseData> Result { get; set; }
    }

    /// <summary>
    /// Cancel reply with a lazily parsed JSON body; unlike the byte-payload replies, the status
    /// code lives inside the body, not in a message property.
    /// </summary>
    [Message(Name = SystemsManagementCancelJobResponse.Name)]
    public class SystemsManagementCancelJobResponse : ResponseMessage
    {
        public const string Name = "SystemsManagementCancelJobResponse";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        private SystemsManagementCancelJobResponseBody _body;

        public SystemsManagementCancelJobResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Both the success and the error forms use application/json, since the success body is
        /// itself JSON.
        /// </summary>
        public SystemsManagementCancelJobResponse(Interfaces.IRoutingSource routingSource, 
            Int32 statusCode,
            List<CancelJobResponseData> result)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            StatusCode = statusCode;
            // The result list reference is kept in the body as given, so later edits to that list
            // appear in the serialized bytes.
            Result = result;
        }

        public SystemsManagementCancelJobResponse(Interfaces.IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public Int32 StatusCode
        {
            get
            {
                return MessageBody.StatusCode;
            }
            set
            {
                MessageBody.StatusCode = value;
            }
        }

        [JsonIgnore]
        public List<CancelJobResponseData> Result
        {
            get
            {
                return MessageBody.Result;
            }
            set
            {
                MessageBody.Result = value;
            }
        }

        /// <summary>
        /// Parses BodyString once into the cancel reply body and caches it; an empty BodyString
        /// gives StatusCode 0 and a null Result.
        /// </summary>
        [JsonIgnore]
        private SystemsManagementCancelJobResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementCancelJobResponseBody()
                        : JsonConvert.DeserializeObject<SystemsManagementCancelJobResponseBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body with the shared converters, so a status or result changed
        /// after construction is what goes out.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            var retArray = Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(
                    MessageBody,
                    _converters));

            return retArray;
        }

        public static void ToLv(GenericMessage generic)
        {
            var bodyJson = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementCancelJobResponseBody>(
                bodyJson,
                _converters);

            var bodyJsonLv = JsonConvert.SerializeObject(
                body,
                LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyJsonLv);
        }
        
        /// <summary>
        /// Reads the LabviewJsonConverter form and rewrites BodyBytes in the default converter
        /// form; a null BodyBytes throws in Encoding.UTF8.GetString.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var bodyJson = Encoding.UTF8.GetString(generic.BodyBytes);
            var body = JsonConvert.DeserializeObject<SystemsManagementCancelJobResponseBody>(
                bodyJson,
                LabviewJsonConverter.Instance);

            var convertedBody = JsonConvert.SerializeObject(
                body,
                _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(convertedBody);
        }
        
        /// <summary>
        /// Order is StatusCode then Result, each as an invariant-culture "Name=value | " segment,
        /// for example "StatusCode=0 | Result= | " when Result is null.
        /// </summary>
        public string GetBodyLogString()
        {
            var log = string.Empty +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "StatusCode={0} | ",
                            StatusCode) +
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "Result={0} | ",
                            Result);
            return log;
        }
    }

    /// <summary>
    /// JSON shape of a package request: a flag under "return_duplicates" and a list of
    /// configuration entries under "system_configurations".
    /// </summary>
    public class SystemsManagementMinionPackageRequestBody
    {
        [JsonProperty("return_duplicates")]
        public Boolean ReturnDuplicates { get; set; }
        [JsonProperty("system_configurations")]
        public List<MinionPackageRequestData> SystemConfigurations { get; set; }
    }
}
