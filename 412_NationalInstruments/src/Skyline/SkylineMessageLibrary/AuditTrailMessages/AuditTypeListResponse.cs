/*
 * Reply that returns the list of audit type entries, or an Error in its place. Outgoing
 * constructors send it to the request's ReplyTo address and copy its CorrelationId. The list is
 * held in a typed JSON body that is built lazily from BodyString on first access, or created empty
 * when the string is empty. The body is serialized with the shared default converters when the
 * base class asks for its bytes. ToLv and FromLv convert a GenericMessage body in place between
 * the default and LabVIEW JSON forms. GetBodyLogString formats a log line.
 */
using System.Collections.Generic;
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
    public class AuditTypeListResponseBody
    {
        /// <summary>
        /// Null when "entries" is absent from the JSON, so readers should not assume an empty list.
        /// </summary>
        [JsonProperty("entries")]
        public List<AuditTypeEntry> Entries { get; set; }

        public AuditTypeListResponseBody() { }
    }

    /// <summary>
    /// AuditTypeListResponse
    /// </summary>
    [Message(Name = Name)]
    public class AuditTypeListResponse : ResponseMessage
    {
        public const string Name = "AuditTypeListResponse";

        /// <summary>
        /// Cached typed body. It is filled on the first access to MessageBody and shared by every
        /// later read and write of Entries.
        /// </summary>
        AuditTypeListResponseBody _body;

        /// <summary>
        /// Wraps a received response. The entries are parsed only when Entries is first read.
        /// </summary>
        public AuditTypeListResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Stores the given list reference as the body's Entries, so later changes to that list
        /// show up when the body is serialized.
        /// </summary>
        public AuditTypeListResponse(IRoutingSource routingSource, List<AuditTypeEntry> entries)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Entries = entries;
        }

        /// <summary>
        /// Error reply: Entries is never set, so the body serializes with no entries list.
        /// </summary>
        public AuditTypeListResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        /// <summary>
        /// List containing all Audit type entries
        /// </summary>
        [JsonIgnore]
        public List<AuditTypeEntry> Entries
        {
            get { return MessageBody.Entries; }
            set { MessageBody.Entries = value; }
        }

        [JsonIgnore]
        AuditTypeListResponseBody MessageBody
        {
            get
            {
                // The body is created or parsed only once. Changes to BodyString after this point
                // are not seen.
                if (_body == null)
                {
                    string messageBody = BodyString;
                    // An empty or null body string gives a body whose Entries is null. Malformed
                    // JSON makes DeserializeObject throw.
                    _body = string.IsNullOrEmpty(messageBody)
                           ? new AuditTypeListResponseBody()
                           : JsonConvert.DeserializeObject<AuditTypeListResponseBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body, creating it if needed, so the bytes reflect the current
        /// Entries.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converter set from the base class's DefaultConverters, shared by parsing, serializing
        /// and the LabVIEW conversions.
        /// </summary>
        static readonly JsonConverter[] _converters = DefaultConverters;

        //============================================================================
        // Methods to support the Labview interface
        //============================================================================

        public static void ToLv(GenericMessage generic)
        {
            // Round-trips the body through the typed body object, changing its JSON from the
            // default converters to the LabVIEW converter and replacing generic.BodyBytes.
            string jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            AuditTypeListResponseBody value = JsonConvert.DeserializeObject<AuditTypeListResponseBody>(jsonString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            string jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverse of ToLv: it parses with the LabVIEW converter and re-serializes with the
            // default converters.
            AuditTypeListResponseBody value = JsonConvert.DeserializeObject<AuditTypeListResponseBody>(jsonString, JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, _converters));
        }

        public string GetBodyLogString()
        {
            string s = "";
            // Formats the list itself with invariant culture, not its individual entries. A null
            // list is formatted as an empty value.
            s += string.Format(CultureInfo.InvariantCulture, "Entries={0} | ", Entries);
            return s;
        }
    }
}
