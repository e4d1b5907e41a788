/*
 * Wraps the broadcast confirming that a set of systems finished unregistering, carrying their IDs
 * and an integer status code as a JSON body. The properties delegate to a body object built on
 * first access, parsed from the base BodyString when it has text and new otherwise, and then
 * cached. GetMessageBodyAsBytes writes that cached object as UTF-8 JSON. The static ToLv and
 * FromLv convert a GenericMessage's bytes between the default-converter and LabviewJsonConverter
 * forms without an instance.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Broadcasts confirmation that a set of Skyline Agents have been successfully terminated
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementUnregistrationCompletedBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementUnregistrationCompletedBroadcast";
        private const string RoutingParam = "";
        private SystemsManagementUnregistrationCompletedBroadcastBody _body;

        public SystemsManagementUnregistrationCompletedBroadcast(GenericMessage message)
            : base(message) {}

        /// <summary>
        /// The body's Ids is a plain auto-property, so the caller's list object itself is stored.
        /// Items the caller adds to it before serialization appear in the sent JSON.
        /// </summary>
        public SystemsManagementUnregistrationCompletedBroadcast(List<string> ids, int statusCode)
            : base(Name, "application/json", RoutingParam)
        {
            Ids = ids;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Returns the body's list object directly, so edits made through the getter change the
        /// body in place.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public int StatusCode
        {
            get { return MessageBody.StatusCode; }
            set { MessageBody.StatusCode = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        private SystemsManagementUnregistrationCompletedBroadcastBody MessageBody
        {
            get
            {
                // Parsing happens once. An empty or null body string yields a body whose Ids is
                // null until it is set.
                if (_body  == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementUnregistrationCompletedBroadcastBody()
                        : Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementUnregistrationCompletedBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body with the shared converters, so the list goes out under "ids"
        /// next to "status_code".
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Decode with the default converters, then re-encode with LabviewJsonConverter,
            // replacing BodyBytes on the passed message.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementUnregistrationCompletedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // Reverse conversion. Input must already be in the LabviewJsonConverter form.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementUnregistrationCompletedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// With StatusCode 200 this ends "StatusCode=200 | ". Ids is passed to string.Format as one
        /// object, not expanded item by item.
        /// </summary>
        public string GetBodyLogString()
        {
            string result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "StatusCode={0} | ", StatusCode);
            return result;
        }

        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;
    }
}
