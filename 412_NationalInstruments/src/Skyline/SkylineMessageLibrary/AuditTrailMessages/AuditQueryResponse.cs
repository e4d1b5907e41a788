/*
 * Answers an audit query with the matching entries and a full count, or with an error, as a
 * response message with a JSON body. The entries and full count pass through to a cached body
 * object, which MessageBody parses once from BodyString or creates empty. GetMessageBodyAsBytes
 * serializes that object. ToLv and FromLv convert raw bytes between the default converters and the
 * LabVIEW converter, in the same pattern as the matching request.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <summary>
    /// Message body for AuditQueryResponse
    /// </summary>
    public class AuditQueryResponseBody
    {
        [JsonProperty("entries")]
        public List<AuditEntry> Entries { get; set; }

        [JsonProperty("fullCount")]
        public int FullCount { get; set; }
    }

    /// <summary>
    /// Message response from an AuditQueryRequest
    /// </summary>
    [Message(Name = AuditQueryResponse.Name)]
    public class AuditQueryResponse : ResponseMessage
    {
        public const string Name = "AuditQueryResponse";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AuditQueryResponseBody _body;

        public AuditQueryResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Sends the reply to the source's ReplyTo address and copies its CorrelationId, so the
        /// requester can pair this response with its AuditQueryRequest.
        /// </summary>
        public AuditQueryResponse(IRoutingSource routingSource, List<AuditEntry> entries, int fullCount)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Entries = entries;
            FullCount = fullCount;
        }

        /// <summary>
        /// Error reply that sets only Error; the body is left alone, so if BodyString is empty the
        /// serialized body has null entries and a fullCount of 0.
        /// </summary>
        public AuditQueryResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public List<AuditEntry> Entries
        {
            get { return MessageBody.Entries; }
            set { MessageBody.Entries = value; }
        }

        [JsonIgnore]
        public int FullCount
        {
            get { return MessageBody.FullCount; }
            set { MessageBody.FullCount = value; }
        }

        [JsonIgnore]
        private AuditQueryResponseBody MessageBody
        {
            get
            {
                // Built on first use and reused afterwards; empty body text gives null Entries and
                // FullCount 0.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new AuditQueryResponseBody()
                        : JsonConvert.DeserializeObject<AuditQueryResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body even for error replies, because the properties are never
        /// skipped here.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Rewrites the raw bytes: it parses them with the default converters and serializes them
        /// with LabviewJsonConverter, while FromLv reverses the pair.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AuditQueryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AuditQueryResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Entries prints as the list type's name through List.ToString, for example
        /// "Entries=System.Collections.Generic.List`1[...] | FullCount=42 | ".
        /// </summary>
        public string GetBodyLogString()
        {
            var log = new StringBuilder();
            log.AppendFormat(CultureInfo.InvariantCulture, "Entries={0} | ", Entries);
            log.AppendFormat(CultureInfo.InvariantCulture, "FullCount={0} | ", FullCount);
            return log.ToString();
        }
    }
}
