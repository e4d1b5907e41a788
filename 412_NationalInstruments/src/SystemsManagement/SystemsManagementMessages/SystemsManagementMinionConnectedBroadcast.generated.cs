/*
 * Wraps the broadcast announcing that a minion connected, holding its system ID and organization
 * ID in a JSON body. Both properties pass through a body object that is parsed lazily from the
 * base BodyString, or created empty when that string is null or empty, and then cached.
 * GetMessageBodyAsBytes serializes the cached body as UTF-8 JSON. The static ToLv and FromLv
 * convert a GenericMessage's bytes between the default-converter and LabviewJsonConverter forms,
 * independently of any instance.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Broadcasts information about a minion that has connected with a Core Node
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementMinionConnectedBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementMinionConnectedBroadcast";
        private const string RoutingParam = "";
        private SystemsManagementMinionConnectedBroadcastBody _body;

        public SystemsManagementMinionConnectedBroadcast(GenericMessage message)
            : base(message) {}

        /// <summary>
        /// Both values reach the body through the setters, and the first assignment creates it.
        /// </summary>
        public SystemsManagementMinionConnectedBroadcast(string id, string orgId)
            : base(Name, "application/json", RoutingParam)
        {
            Id = id;
            OrgId = orgId;
        }

        /// <summary>
        /// Reading Id or OrgId on a received message is what first triggers parsing of its JSON
        /// body.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string OrgId
        {
            get { return MessageBody.OrgId; }
            set { MessageBody.OrgId = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        private SystemsManagementMinionConnectedBroadcastBody MessageBody
        {
            get
            {
                // Because parsing is deferred, wrapping an incoming GenericMessage costs nothing
                // until a property or the body bytes are first needed.
                if (_body  == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementMinionConnectedBroadcastBody()
                        : Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementMinionConnectedBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Writes the body with the same converters used to read it, so the "id" and "orgId" names
        /// from the body's JsonProperty attributes round-trip.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Converts default-form JSON to the LabviewJsonConverter form by a full decode and
            // re-encode into the same BodyBytes.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementMinionConnectedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv: reads the LabviewJsonConverter form and writes the
            // default-converter form.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementMinionConnectedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// With Id "m1" and OrgId "o1" this returns "Id=m1 | OrgId=o1 | ", and every entry keeps
        /// the trailing separator.
        /// </summary>
        public string GetBodyLogString()
        {
            string result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id={0} | ", Id);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "OrgId={0} | ", OrgId);
            return result;
        }

        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;
    }
}
