/*
 * Wraps the broadcast for a registration request that is still in progress, carrying an ID, an
 * integer status code, a request ID and the RegisterMinionData being processed. Each property
 * delegates to a body object that is parsed once from the base BodyString, or created empty when
 * that string is null or empty. GetMessageBodyAsBytes writes that cached object as UTF-8 JSON
 * under the body's snake_case and plain property names. The static ToLv and FromLv convert a
 * GenericMessage's bytes between the default-converter form and the LabviewJsonConverter form.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Broadcasts information specific to a registration request that has reported intermediate progress indicating it is still in process
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementRegistrationProgressBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementRegistrationProgressBroadcast";
        private const string RoutingParam = "";
        private SystemsManagementRegistrationProgressBroadcastBody _body;

        public SystemsManagementRegistrationProgressBroadcast(GenericMessage message)
            : base(message) {}

        /// <summary>
        /// Id and RequestId are stored as separate fields, and neither is derived from the other.
        /// The status code is kept as passed, so the note on the body about 202 is not enforced
        /// here.
        /// </summary>
        public SystemsManagementRegistrationProgressBroadcast(string id, int statusCode, string requestId,
            RegisterMinionData request) : base(Name, "application/json", RoutingParam)
        {
            Id = id;
            StatusCode = statusCode;
            RequestId = requestId;
            Request = request;
        }

        /// <summary>
        /// All four properties are JsonIgnore, so only the body's "id", "status_code", "request_id"
        /// and "request" entries appear in the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public int StatusCode
        {
            get { return MessageBody.StatusCode; }
            set { MessageBody.StatusCode = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string RequestId
        {
            get { return MessageBody.RequestId; }
            set { MessageBody.RequestId = value; }
        }

        /// <summary>
        /// The Request setter replaces the whole nested object in the cached body.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public RegisterMinionData Request
        {
            get { return MessageBody.Request; }
            set { MessageBody.Request = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        private SystemsManagementRegistrationProgressBroadcastBody MessageBody
        {
            get
            {
                // After this check succeeds once, the instance never re-reads BodyString, so the
                // cached object and the bytes later produced from it stay in step.
                if (_body  == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementRegistrationProgressBroadcastBody()
                        : Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementRegistrationProgressBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Uses the same converters as the lazy parse, so a message read and then re-sent keeps the
        /// same JSON shape for its declared fields.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Decodes default-form JSON into the typed body, then overwrites BodyBytes with the
            // LabviewJsonConverter encoding. The GenericMessage is changed in place.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementRegistrationProgressBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Mirror of ToLv, so pairing each with its matching input form is the caller's
            // responsibility.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementRegistrationProgressBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// With Id "p1", StatusCode 200 and RequestId "r2" this begins "Id=p1 | StatusCode=200 |
        /// RequestId=r2 | " and ends with Request formatted through its own ToString.
        /// </summary>
        public string GetBodyLogString()
        {
            string result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id={0} | ", Id);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "RequestId={0} | ", RequestId);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Request={0} | ", Request);
            return result;
        }

        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;
    }
}
