/*
 * Wraps the broadcast for a successful registration, holding a request ID and an integer status
 * code in a JSON body. Both properties read and write a body object that is parsed lazily from the
 * base BodyString, or created new when that is null or empty, and then cached.
 * GetMessageBodyAsBytes serializes the cached object as UTF-8. ToLv and FromLv convert a
 * GenericMessage's bytes in place between the default-converter and LabviewJsonConverter forms.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Broadcasts information specific to a registration request that has succeeded
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementRegistrationSucceededBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementRegistrationSucceededBroadcast";
        private const string RoutingParam = "";
        private SystemsManagementRegistrationSucceededBroadcastBody _body;

        public SystemsManagementRegistrationSucceededBroadcast(GenericMessage message)
            : base(message) {}

        /// <summary>
        /// The status code is stored unchecked. Nothing here forces it to match the success value
        /// described on the body.
        /// </summary>
        public SystemsManagementRegistrationSucceededBroadcast(string id, int statusCode)
            : base(Name, "application/json", RoutingParam)
        {
            Id = id;
            StatusCode = statusCode;
        }

        /// <summary>
        /// On a received message, reading either property is what first parses the incoming JSON.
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
        private SystemsManagementRegistrationSucceededBroadcastBody MessageBody
        {
            get
            {
                // If the base body string holds text that is not valid JSON for this body, the
                // Json.NET exception appears on this first access.
                if (_body  == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementRegistrationSucceededBroadcastBody()
                        : Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementRegistrationSucceededBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Always serializes through MessageBody, so an instance with nothing set still writes an
        /// empty body's JSON.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Bytes are taken as UTF-8 JSON in the default-converter form and rewritten in the
            // LabviewJsonConverter form.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementRegistrationSucceededBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Expects the LabviewJsonConverter form and restores the default-converter form,
            // undoing ToLv.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementRegistrationSucceededBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// With Id "x9" and StatusCode 200 this returns "Id=x9 | StatusCode=200 | ", formatted with
        /// the invariant culture.
        /// </summary>
        public string GetBodyLogString()
        {
            string result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id={0} | ", Id);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            return result;
        }

        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;
    }
}
