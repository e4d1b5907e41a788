/*
 * Defines the broadcast announcing that a Minion has disconnected, carrying its id and orgId in a
 * JSON body. Id and OrgId read and write through MessageBody, which parses BodyString once and
 * caches the result. GetMessageBodyAsBytes serializes that cached body as UTF-8 JSON. ToLv and
 * FromLv convert a GenericMessage's body in place between the default converters and the LabVIEW
 * converter.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - broadcast to indicate that a minion has disconnected from System Management.
	/// </summary>
	[Message(Name = "SystemsManagementMinionDisconnectedBroadcast")]
    public class SystemsManagementMinionDisconnectedBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementMinionDisconnectedBroadcast";

        /// <summary>
        /// The routing parameter is empty here, while the request classes pass "SystemsManagement".
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Cached body, null until MessageBody is first read; Id and OrgId then share this one
        /// object.
        /// </summary>
        private SystemsManagementMinionDisconnectedBroadcastBody _body;

        public SystemsManagementMinionDisconnectedBroadcast(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementMinionDisconnectedBroadcast(string id, string orgId)
            : base("SystemsManagementMinionDisconnectedBroadcast", "application/json", RoutingParam)
        {
            Id = id;
            // Both setters go through MessageBody, so the first one creates the cached body and
            // the second one reuses it.
            OrgId = orgId;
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
        public string OrgId
        {
            get
            {
                return MessageBody.OrgId;
            }

            set
            {
                MessageBody.OrgId = value;
            }
        }
        [JsonIgnore]
        private SystemsManagementMinionDisconnectedBroadcastBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a new default body; otherwise the JSON is
                    // parsed once and kept for later reads.
                    _body = string.IsNullOrEmpty(bodyString) ? new SystemsManagementMinionDisconnectedBroadcastBody() : JsonConvert.DeserializeObject<SystemsManagementMinionDisconnectedBroadcastBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        private static readonly JsonConverter[] _converters = DefaultConverters;

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so any values set through Id and OrgId after
            // construction are what is sent.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementMinionDisconnectedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            // Parses with the LabVIEW converter and writes back with the default converters, the
            // inverse of ToLv.
            var model = JsonConvert.DeserializeObject<SystemsManagementMinionDisconnectedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }

        public string GetBodyLogString()
        {
            var result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id={0} | ", Id);
            // For Id "m1" and OrgId "o2" the result is "Id=m1 | OrgId=o2 | ".
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "OrgId={0} | ", OrgId);
            return result;
        }
    }
}
