/*
 * Wraps the broadcast that reports which systems were removed, changed or added, and keeps its
 * payload as a typed body object that is written to and read from UTF-8 JSON. Every public
 * property reads and writes through MessageBody. MessageBody is built on first access, parsed from
 * the base message's BodyString when that holds text, or created new when it is null or empty.
 * GetMessageBodyAsBytes serializes that same cached object, so values set through the properties
 * are the ones sent. The static ToLv and FromLv rewrite a GenericMessage's raw bytes between the
 * default converter form and the LabviewJsonConverter form, without building an instance.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.MessageObjects;

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Broadcasts information about the systems that were removed, modified, or added since the last callback
    /// </summary>
    [Message(Name = Name)]
    public class SystemsManagementDiscoveredSystemsChangedBroadcast : BroadcastMessage
    {
        public const string Name = "SystemsManagementDiscoveredSystemsChangedBroadcast";
        private const string RoutingParam = "";
        /// <summary>
        /// Cached body. Once it is set, every later read and write uses this object and BodyString
        /// is not consulted again.
        /// </summary>
        private SystemsManagementDiscoveredSystemsChangedBroadcastBody _body;

        public SystemsManagementDiscoveredSystemsChangedBroadcast(GenericMessage message)
            : base(message) {}

        /// <summary>
        /// Each assignment below goes through MessageBody, so the first one creates the body object
        /// before any list is stored in it.
        /// </summary>
        public SystemsManagementDiscoveredSystemsChangedBroadcast(List<string> removed,
            List<SystemData> changed, List<SystemData> added) : base(Name, "application/json", RoutingParam)
        {
            Removed = removed;
            Changed = changed;
            Added = added;
        }

        /// <summary>
        /// JsonIgnore keeps these pass-through properties out of any Json.NET serialization of the
        /// message object itself. The payload is written only from the body, in
        /// GetMessageBodyAsBytes.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<string> Removed
        {
            get { return MessageBody.Removed; }
            set { MessageBody.Removed = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public List<SystemData> Changed
        {
            get { return MessageBody.Changed; }
            set { MessageBody.Changed = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public List<SystemData> Added
        {
            get { return MessageBody.Added; }
            set { MessageBody.Added = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        private SystemsManagementDiscoveredSystemsChangedBroadcastBody MessageBody
        {
            get
            {
                // The JSON is parsed only once per instance. For a message wrapped from a
                // GenericMessage, malformed JSON therefore raises a Json.NET exception on the
                // first property read, not in the constructor.
                if (_body  == null)
                {
                    string bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString)
                        ? new SystemsManagementDiscoveredSystemsChangedBroadcastBody()
                        : Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementDiscoveredSystemsChangedBroadcastBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Going through MessageBody rather than _body forces the body to exist, so a message with
        /// nothing set still produces the JSON of an empty body.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
            // Decodes the UTF-8 bytes with the default converters and writes them back with
            // LabviewJsonConverter. FromLv below does the reverse, so the two must be applied to
            // bytes already in their matching input form.
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementDiscoveredSystemsChangedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = Newtonsoft.Json.JsonConvert.DeserializeObject<SystemsManagementDiscoveredSystemsChangedBroadcastBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Builds "Removed=… | Changed=… | Added=… | " with a trailing separator. Each list is
        /// handed to string.Format as one object, and reading the properties may trigger the first
        /// parse of the body.
        /// </summary>
        public string GetBodyLogString()
        {
            string result = string.Empty;
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Removed={0} | ", Removed);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Changed={0} | ", Changed);
            result += string.Format(System.Globalization.CultureInfo.InvariantCulture, "Added={0} | ", Added);
            return result;
        }

        /// <summary>
        /// The same converter set is used by the lazy parse, GetMessageBodyAsBytes and the default
        /// side of ToLv and FromLv, so all of them agree on one JSON form.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;
    }
}
