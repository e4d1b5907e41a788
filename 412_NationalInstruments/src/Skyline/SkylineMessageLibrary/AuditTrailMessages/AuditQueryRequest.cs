/*
 * Requests audit entries that match a set of query parameters, with take and skip counts and a
 * flag for computing the full match count, as a request message with a JSON body. The four
 * properties all pass through to an AuditQueryRequestBody. MessageBody parses that body once from
 * BodyString, or creates it empty, and then caches it. GetMessageBodyAsBytes serializes the cached
 * body. ToLv and FromLv convert a GenericMessage's raw bytes between the default converters and
 * the LabVIEW converter. The matching reply type is AuditQueryResponse.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <summary>
    /// Message for querying Audits
    /// </summary>
    [Message(Name = AuditQueryRequest.Name)]
    public class AuditQueryRequest : RequestMessage
    {
        public const string Name = "AuditQueryRequest";
        /// <summary>
        /// Routing parameter for the base constructor, with the same value as the audit add and
        /// delete messages.
        /// </summary>
        private const string RoutingParam = "AuditTrail";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        private AuditQueryRequestBody _body;

        public AuditQueryRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Each value is stored exactly as passed; no range checks are made here, so negative or
        /// zero counts reach the body unchanged.
        /// </summary>
        public AuditQueryRequest(AuditQueryParameters parameters, int takeCount, int skipCount, bool calculateFullCount)
            : base(Name, "application/json", RoutingParam)
        {
            Parameters = parameters;
            TakeCount = takeCount;
            SkipCount = skipCount;
            CalculateFullCount = calculateFullCount;
        }

        [JsonIgnore]
        public AuditQueryParameters Parameters
        {
            get { return MessageBody.Parameters; }
            set { MessageBody.Parameters = value; }
        }

        [JsonIgnore]
        public int TakeCount
        {
            get { return MessageBody.TakeCount; }
            set { MessageBody.TakeCount = value; }
        }

        [JsonIgnore]
        public int SkipCount
        {
            get { return MessageBody.SkipCount; }
            set { MessageBody.SkipCount = value; }
        }

        [JsonIgnore]
        public bool CalculateFullCount
        {
            get { return MessageBody.CalculateFullCount; }
            set { MessageBody.CalculateFullCount = value; }
        }

        [JsonIgnore]
        private AuditQueryRequestBody MessageBody
        {
            get
            {
                // Parsed once per instance; if the body text is null or empty, the counts start at
                // 0, CalculateFullCount starts false and Parameters starts null.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new AuditQueryRequestBody()
                        : JsonConvert.DeserializeObject<AuditQueryRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes whatever the properties last set on the cached body, so a request built
        /// through the constructor sends all four values.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts bytes in place: it parses them with the default converters and writes them with
        /// LabviewJsonConverter, and FromLv does the reverse.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AuditQueryRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<AuditQueryRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// The counts and the flag format as plain values, for example "TakeCount=100 | SkipCount=0
        /// | CalculateFullCount=True | ", while Parameters appears through its own ToString.
        /// </summary>
        public string GetBodyLogString()
        {
            var log = new StringBuilder();
            log.AppendFormat(CultureInfo.InvariantCulture, "Parameters={0} | ", Parameters);
            log.AppendFormat(CultureInfo.InvariantCulture, "TakeCount={0} | ", TakeCount);
            log.AppendFormat(CultureInfo.InvariantCulture, "SkipCount={0} | ", SkipCount);
            log.AppendFormat(CultureInfo.InvariantCulture, "CalculateFullCount={0} | ", CalculateFullCount);
            return log.ToString();
        }
    }
}
