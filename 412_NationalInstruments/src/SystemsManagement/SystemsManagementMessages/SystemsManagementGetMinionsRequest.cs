/*
 * Defines the request for one Minion by its identifier, held in a small JSON body with an id
 * field. The Id property reads and writes through MessageBody, which parses BodyString once on
 * first access and caches the result in _body. GetMessageBodyAsBytes turns that cached body back
 * into UTF-8 JSON. ToLv and FromLv rewrite a GenericMessage's body in place, converting between
 * the default converters and the LabVIEW converter.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	public class SystemsManagementGetMinionsRequestBody
	{
		[JsonProperty("id")]
		public string Id { get; set; }
	}
}
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
	/// <summary>
	/// System Management Messages - request to get a Minion via its unique identifier.
	/// </summary>
	[Message(Name = "SystemsManagementGetMinionsRequest")]
    public class SystemsManagementGetMinionsRequest : RequestMessage
    {
        public const string Name = "SystemsManagementGetMinionsRequest";

        private const string RoutingParam = "SystemsManagement";

        /// <summary>
        /// Cached body, null until MessageBody is first read; after that every Id read and write
        /// uses this one object.
        /// </summary>
        private SystemsManagementGetMinionsRequestBody _body;

        public SystemsManagementGetMinionsRequest(GenericMessage message)
            : base(message)
        {
        }

        public SystemsManagementGetMinionsRequest(string id)
            : base("SystemsManagementGetMinionsRequest", "application/json", RoutingParam)
        {
            // Setting Id goes through MessageBody, which creates the cached body on first use.
            Id = id;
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
        private SystemsManagementGetMinionsRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // A null or empty body string gives a new body with Id null; otherwise the
                    // JSON is parsed, so {"id":"m1"} gives Id "m1".
                    _body = string.IsNullOrEmpty(bodyString) ? new SystemsManagementGetMinionsRequestBody() : JsonConvert.DeserializeObject<SystemsManagementGetMinionsRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Converters shared by every instance, taken from DefaultConverters once when the type is
        /// initialized.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementGetMinionsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Writes the parsed model back with the LabVIEW converter, replacing the message's
            // body bytes; FromLv does the reverse mapping.
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            var model = JsonConvert.DeserializeObject<SystemsManagementGetMinionsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model, _converters));
        }

        public string GetBodyLogString()
        {
            var result = string.Empty;
            // For Id "m1" this produces "Id=m1 | ".
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return result;
        }
    }
}
