/*
 * Wraps the broadcast sent when a job finishes, carrying a system ID, a job ID and an integer
 * state as a JSON body. The accessors delegate to a body object built on first use, from the base
 * body string when it has text and new otherwise. GetMessageBodyAsBytes serializes that same
 * object as UTF-8. ToLv and FromLv act on a GenericMessage's bytes alone and convert between the
 * default-converter JSON and the LabviewJsonConverter JSON.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Broadcasts information about a job when it completes
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementJobCompletedBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementJobCompletedBroadcast";
        private const string RoutingParam = "";
        private SystemsManagementJobCompletedBroadcastBody _body;

        public SystemsManagementJobCompletedBroadcast(GenericMessage message)
            : base(message) {}

        /// <summary>
        /// The first of these assignments builds the body. State is stored as the raw integer, with
        /// no range or meaning checked here.
        /// </summary>
        public SystemsManagementJobCompletedBroadcast(string id, string jid, int state)
            : base(Name, "application/json", RoutingParam)
        {
            Id = id;
            Jid = jid;
            State = state;
        }

        /// <summary>
        /// Through the body's JsonProperty names, these three values travel as "id", "jid" and
        /// "state".
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string Jid
        {
            get { return MessageBody.Jid; }
            set { MessageBody.Jid = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public int State
        {
            get { return MessageBody.State; }
            set { MessageBody.State = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        private SystemsManagementJobCompletedBroadcastBody MessageBody
        {
            get
            {
                // After the first access the cached body is authoritative, so whatever the setters
                // store is what GetMessageBodyAsBytes writes later.
                if (_body  == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementJobCompletedBroadcastBody()
                        : Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementJobCompletedBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // The decoded body is re-encoded with LabviewJsonConverter and replaces BodyBytes in
            // place. The GenericMessage passed in is modified, and nothing is returned.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementJobCompletedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            // This is the inverse of ToLv, so its input bytes must already be in the
            // LabviewJsonConverter form.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementJobCompletedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// With Id "s1", Jid "42" and State 3 this returns "Id=s1 | Jid=42 | State=3 | ". The
        /// invariant culture keeps the integer free of locale formatting, and a null Id prints as
        /// "Id= | ".
        /// </summary>
        public string GetBodyLogString()
        {
            string result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id={0} | ", Id);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Jid={0} | ", Jid);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "State={0} | ", State);
            return result;
        }

        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;
    }
}
