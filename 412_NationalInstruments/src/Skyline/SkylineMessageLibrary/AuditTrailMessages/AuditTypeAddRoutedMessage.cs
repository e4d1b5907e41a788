/*
 * Routed message that asks for a new audit type entry to be added, sent under the "AuditTrail"
 * routing parameter. Its JSON body is held as a typed body object. That object is built lazily on
 * first access: it is parsed from the base class's BodyString, or created empty when there is
 * none. It is serialized again when the base class asks for the body bytes. The static ToLv and
 * FromLv methods rewrite a GenericMessage body in place, switching between the default JSON
 * converters and the LabVIEW converter. GetBodyLogString gives a one-line summary for logging.
 */
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
#pragma warning disable 1591
#pragma warning disable 1570
#pragma warning disable 1584
#pragma warning disable 1587

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages
{
    /// <exclude/>
    public class AuditTypeAddRoutedMessageBody
    {
        [JsonProperty("entry")]
        public AuditTypeEntry Entry { get; set; }

        public AuditTypeAddRoutedMessageBody() { }
    }

    /// <summary>
    /// AuditTypeAddRoutedMessage
    /// </summary>
    [Message(Name = Name)]
    public class AuditTypeAddRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The same constant names the message in the Message attribute and in the outgoing
        /// constructor, so they cannot drift apart.
        /// </summary>
        public const string Name = "AuditTypeAddRoutedMessage";

        const string RoutingParam = "AuditTrail";

        /// <summary>
        /// Cached typed body. It stays null until MessageBody is first read, and after that every
        /// read and write of Entry goes through this one instance.
        /// </summary>
        AuditTypeAddRoutedMessageBody _body;

        /// <summary>
        /// Wraps a received message. Its body is not parsed here but on the first access to Entry.
        /// </summary>
        public AuditTypeAddRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Builds an outgoing message with a JSON content type. Setting Entry here goes through
        /// MessageBody, which creates an empty body first.
        /// </summary>
        public AuditTypeAddRoutedMessage(AuditTypeEntry entry) : base(Name, "application/json", RoutingParam)
        {
            Entry = entry;
        }

        /// <summary>
        /// Audit type entry. The shortName must be unique.
        /// </summary>
        [JsonIgnore]
        public AuditTypeEntry Entry
        {
            get { return MessageBody.Entry; }
            set { MessageBody.Entry = value; }
        }

        [JsonIgnore]
        AuditTypeAddRoutedMessageBody MessageBody
        {
            get
            {
                // The first read decides the body once. Later changes to BodyString are not parsed
                // again, because _body is no longer null.
                if (_body == null)
                {
                    string messageBody = BodyString;
                    // Both an empty and a null body string lead to a fresh body with Entry set to
                    // null, not to a parse error. A malformed string makes DeserializeObject
                    // throw.
                    _body = string.IsNullOrEmpty(messageBody)
                           ? new AuditTypeAddRoutedMessageBody()
                           : JsonConvert.DeserializeObject<AuditTypeAddRoutedMessageBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body, or creates it first if it is not there yet, so changes made
        /// through Entry are what the base class gets as bytes.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Set from the base class's DefaultConverters when the type is first initialized. The same
        /// array is shared by parsing, serializing and the LabVIEW conversion methods.
        /// </summary>
        static readonly JsonConverter[] _converters = DefaultConverters;

        //============================================================================
        // Methods to support the Labview interface
        //============================================================================

        public static void ToLv(GenericMessage generic)
        {
            // Converts the body in place from default-converter JSON to LabVIEW-converter JSON by
            // parsing it into the typed body and serializing it again. Fields not in the body type
            // are dropped.
            string jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            AuditTypeAddRoutedMessageBody value = JsonConvert.DeserializeObject<AuditTypeAddRoutedMessageBody>(jsonString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            string jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Does the reverse of ToLv: it parses with the LabVIEW converter and writes back with
            // the default converters, replacing generic.BodyBytes.
            AuditTypeAddRoutedMessageBody value = JsonConvert.DeserializeObject<AuditTypeAddRoutedMessageBody>(jsonString, JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, _converters));
        }

        public string GetBodyLogString()
        {
            string s = "";
            // Uses invariant culture and a trailing " | " separator. A null Entry is formatted as
            // an empty value.
            s += string.Format(CultureInfo.InvariantCulture, "Entry={0} | ", Entry);
            return s;
        }
    }
}
