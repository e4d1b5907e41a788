using System.Globalization;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// No JsonProperty names here, so the JSON keys are the property names "ReportType" and
    /// "Filter", unlike the camelCase keys of the other bodies.
    /// </summary>
    public class SaltPutSystemsReportRequestBody
    {
        /// <summary>
        /// Format of the report to create; data structure ReportType
        /// </summary>
        public ReportType ReportType { get; set; }
        /// <summary>
        /// Filter for the systems to be reported
        /// </summary>
        public string Filter { get; set; }
    }

    /// <summary>
    /// Request routed by RoutingParam to the service asking for a systems report of the given type
    /// and filter.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltPutSystemsReportRequest : RequestMessage
    {
        /// <summary>
        /// Shared by body serialization and both LabVIEW conversions, so ReportType is written the
        /// same way in each.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltPutSystemsReportRequest";
        // The routing param for this message to be routed to the Salt service.
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Used to cache the deserialized message contents.
        /// </summary>
        private SaltPutSystemsReportRequestBody _body;

        /// <summary>
        /// Initializes an instance of a SaltPutSystemsReportRequest message from a generic message.
        /// </summary>
        /// <param name="message">The generic message to initialize the instance from.</param>
        public SaltPutSystemsReportRequest(GenericMessage message) : base(message)
        { }

        /// <summary>
        /// Constructs a request message.
        /// </summary>
        /// <param name="reportType"> Format of the report to create; data structure ReportType</param>
        /// <param name="filter"> Filter for the systems to be reported</param>
        public SaltPutSystemsReportRequest(ReportType reportType, string filter)
            : base(Name, "application/json", RoutingParam)
        {
            ReportType = reportType;
            // Both setters write into one cached body created on first access; nothing is parsed
            // from BodyString.
            Filter = filter;
        }

        /// <summary>
        /// Format of the report to create; data structure ReportType
        /// </summary>
        [JsonIgnore]
        public ReportType ReportType
        {
            get { return MessageBody.ReportType; }
            set { MessageBody.ReportType = value; }
        }
        /// <summary>
        /// Filter for the systems to be reported
        /// </summary>
        [JsonIgnore]
        public string Filter
        {
            get { return MessageBody.Filter; }
            set { MessageBody.Filter = value; }
        }

        /// <summary>
        /// Gets the body of the message as a class instance.
        /// </summary>
        [JsonIgnore]
        private SaltPutSystemsReportRequestBody MessageBody
        {
            get
            {
                // Parsed once and cached; later raw-body changes are not reflected.
                if (_body == null)
                {
                    var json = BodyString;
                    // Empty or null body gives a body with ReportType at its default value and
                    // Filter null.
                    _body = string.IsNullOrEmpty(json) ? new SaltPutSystemsReportRequestBody() : 
                        JsonConvert.DeserializeObject<SaltPutSystemsReportRequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so what the setters stored is what gets sent.
            string serializedValue = JsonConvert.SerializeObject(MessageBody, _converters);
            return System.Text.Encoding.UTF8.GetBytes(serializedValue);
        }

        /// <summary>
        /// Converts the raw body in place from bus JSON to LabVIEW JSON; the cache is untouched.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltPutSystemsReportRequestBody body = JsonConvert.DeserializeObject<SaltPutSystemsReportRequestBody>(str, _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(body, 
                LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv, turning LabVIEW JSON back into bus JSON.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltPutSystemsReportRequestBody body = JsonConvert.DeserializeObject<SaltPutSystemsReportRequestBody>(
                str, 
                LabviewJsonConverter.Instance);
            generic.BodyBytes = 
                System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, 
                _converters));
        }

        /// <summary>
        /// Each field ends with " | "; a null Filter prints as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            var bodyMembers = string.Empty;
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "ReportType={0} | ", ReportType);
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "Filter={0} | ", Filter);
            return bodyMembers;
        }
    }
}
