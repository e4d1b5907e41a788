/*
 * Defines the broadcast sent when a Minion is updated, carrying its id, orgId and a list of update
 * strings as JSON. All three properties read and write MessageBody, which parses BodyString once
 * on first use and caches the result in _body. GetMessageBodyAsBytes turns that cache into UTF-8
 * JSON for sending. ToLv and FromLv convert a GenericMessage's body in place between the default
 * converters and the LabVIEW converter, and GetBodyLogString joins the fields for logs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementMinionUpdatedBroadcastBody
	{
		[JsonProperty("id")]
		public string Id { get; set; }
		[JsonProperty("orgId")]
		public string OrgId { get; set; }
		/// <summary>
		/// Update strings; null unless they are supplied to the constructor or present in parsed
		/// JSON.
		/// </summary>
		[JsonProperty("updates")]
		public List<string> Updates { get; set; }
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - broadcast sent when Minion receives an update from the system.
	/// </summary>
	[Message(Name = "SystemsManagementMinionUpdatedBroadcast")]
    public class SystemsManagementMinionUpdatedBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementMinionUpdatedBroadcast";

        /// <summary>
        /// Empty routing parameter, the same as the disconnect broadcast and unlike the requests.
        /// </summary>
        private const string RoutingParam = "";

        /// <summary>
        /// Cached body, null until MessageBody is first read; Id, OrgId and Updates all share it.
        /// </summary>
        private SystemsManagementMinionUpdatedBroadcastBody _body;

        public SystemsManagementMinionUpdatedBroadcast(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementMinionUpdatedBroadcast(string id, string orgId, List<string> updates)
            : base("SystemsManagementMinionUpdatedBroadcast", "application/json", RoutingParam)
        {
            Id = id;
            OrgId = orgId;
            // The three setters share one cached body, created by the first of them; the list is
            // kept by reference.
            Updates = updates;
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
        public List<string> Updates
        {
            get
            {
                return MessageBody.Updates;
            }

            set
            {
                MessageBody.Updates = value;
            }
        }
        [JsonIgnore]
        private SystemsManagementMinionUpdatedBroadcastBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives all three fields null;
                    // {"id":"m1","orgId":"o2","updates":["a"]} gives Id "m1", OrgId "o2" and a
                    // one-item list.
                    _body = string.IsNullOrEmpty(bodyString) ? new SystemsManagementMinionUpdatedBroadcastBody() : JsonConvert.DeserializeObject<SystemsManagementMinionUpdatedBroadcastBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Converters shared by all instances, read from DefaultConverters when the type is
        /// initialized.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values changed through the properties after
            // construction are the ones sent.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementMinionUpdatedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Parses with the default converters and writes the LabVIEW form back into the
            // message's body.
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementMinionUpdatedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Reads the LabVIEW form and writes the default JSON form, the reverse of ToLv.
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }

        public string GetBodyLogString()
        {
            var result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id={0} | ", Id);
            // With Id "m1" and OrgId "o2" the first two parts read "Id=m1 | OrgId=o2 | ".
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "OrgId={0} | ", OrgId);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Updates={0} | ", Updates);
            return result;
        }
    }
}
