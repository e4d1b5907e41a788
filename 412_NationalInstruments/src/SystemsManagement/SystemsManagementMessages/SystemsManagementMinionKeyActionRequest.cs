/*
 * Defines the request to run one or more actions on Minion keys, with a list of key actions and an
 * async flag sent as JSON. Both values are reached through MessageBody, which parses BodyString on
 * first access and caches the body in _body. GetMessageBodyAsBytes serializes that cache as UTF-8.
 * ToLv and FromLv rewrite a GenericMessage's body between the default converters and the LabVIEW
 * converter, and GetBodyLogString builds a one-line summary for logging.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementMinionKeyActionRequestBody
	{
		[JsonProperty("key_actions")]
		public List<MinionKeyActionRequestData> KeyActions { get; set; }
		/// <summary>
		/// When the async field is absent from the JSON, Newtonsoft.Json leaves this at its default
		/// of false.
		/// </summary>
		[JsonProperty("async")]
		public bool Async { get; set; }
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - request to perform one or more actions on Minion keys (unique names).
	/// </summary>
	[Message(Name = "SystemsManagementMinionKeyActionRequest")]
    public class SystemsManagementMinionKeyActionRequest : RequestMessage
    {
        public const string Name = "SystemsManagementMinionKeyActionRequest";

        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// Cached body, null until MessageBody is first read; KeyActions and Async both read and
        /// write this object.
        /// </summary>
        private SystemsManagementMinionKeyActionRequestBody _body;

        public SystemsManagementMinionKeyActionRequest(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementMinionKeyActionRequest(List<MinionKeyActionRequestData> keyActions, bool async)
            : base("SystemsManagementMinionKeyActionRequest", "application/json", RoutingParam)
        {
            KeyActions = keyActions;
            // The list is assigned by reference, so later changes to the caller's list appear in
            // the JSON when the body is serialized.
            Async = async;
        }

        [JsonIgnore]
        public List<MinionKeyActionRequestData> KeyActions
        {
            get
            {
                return MessageBody.KeyActions;
            }

            set
            {
                MessageBody.KeyActions = value;
            }
        }
        [JsonIgnore]
        public bool Async
        {
            get
            {
                return MessageBody.Async;
            }

            set
            {
                MessageBody.Async = value;
            }
        }
        [JsonIgnore]
        private SystemsManagementMinionKeyActionRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // With no body string the new body has KeyActions null and Async false; with
                    // one, JSON such as {"key_actions":[],"async":true} is parsed into an empty
                    // list and true.
                    _body = string.IsNullOrEmpty(bodyString) ? new SystemsManagementMinionKeyActionRequestBody() : JsonConvert.DeserializeObject<SystemsManagementMinionKeyActionRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Converters shared by all instances, taken from DefaultConverters when the type is
        /// initialized.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementMinionKeyActionRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Re-serializes the same model with the LabVIEW converter and replaces the body bytes
            // in place.
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementMinionKeyActionRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            // Reads the LabVIEW form and writes back the default JSON form, the reverse of ToLv.
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }

        public string GetBodyLogString()
        {
            var result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "KeyActions={0} | ", KeyActions);
            // Each field is appended as Name=value followed by " | ", so Async true adds
            // "Async=True | ".
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Async={0} | ", Async);
            return result;
        }
    }
}
