/*
 * Request to delete an audit type entry by its identifier, routed under "AuditTrail". The message
 * keeps a typed JSON body that holds only the id. The body is parsed lazily on first access from
 * the base class's BodyString, or created empty when that string is empty. It is serialized with
 * the shared default converters when the base class asks for the body bytes. The static ToLv and
 * FromLv methods convert a GenericMessage body in place between the default JSON form and the
 * LabVIEW converter's form. GetBodyLogString gives a log line with the id.
 */
using System;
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
    public class AuditTypeDeleteRequestBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        public AuditTypeDeleteRequestBody() { }
    }

    /// <summary>
    /// AuditTypeDeleteRequest
    /// </summary>
    [Message(Name = Name)]
    public class AuditTypeDeleteRequest : RequestMessage
    {
        public const string Name = "AuditTypeDeleteRequest";

        const string RoutingParam = "AuditTrail";

        /// <summary>
        /// Cached typed body. It is created on the first read of MessageBody, and from then on Id
        /// reads and writes this instance.
        /// </summary>
        AuditTypeDeleteRequestBody _body;

        /// <summary>
        /// Wraps a received request. The id is parsed only on the first read of Id.
        /// </summary>
        public AuditTypeDeleteRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Builds an outgoing request. The id is stored as given, including null, and is not
        /// checked.
        /// </summary>
        public AuditTypeDeleteRequest(string id) : base(Name, "application/json", RoutingParam)
        {
            Id = id;
        }

        /// <summary>
        /// id - Object identifier of the Audit type entry.
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        [JsonIgnore]
        AuditTypeDeleteRequestBody MessageBody
        {
            get
            {
                // The body is decided once. After this point, changing BodyString does not change
                // what Id returns.
                if (_body == null)
                {
                    string messageBody = BodyString;
                    // An empty or null body string gives a body with a null Id. A malformed JSON
                    // string throws from DeserializeObject.
                    _body = string.IsNullOrEmpty(messageBody)
                           ? new AuditTypeDeleteRequestBody()
                           : JsonConvert.DeserializeObject<AuditTypeDeleteRequestBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Serializes the cached body, creating it first if needed, so the bytes reflect the
        /// current Id.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Shared converter set, taken from the base class's DefaultConverters, used for both
        /// parsing and serializing the body.
        /// </summary>
        static readonly JsonConverter[] _converters = DefaultConverters;

        //============================================================================
        // Methods to support the Labview interface
        //============================================================================

        public static void ToLv(GenericMessage generic)
        {
            // Rewrites generic.BodyBytes in place from default-converter JSON to LabVIEW-converter
            // JSON by round-tripping through the typed body.
            string jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            AuditTypeDeleteRequestBody value = JsonConvert.DeserializeObject<AuditTypeDeleteRequestBody>(jsonString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            string jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverse of ToLv: it parses with the LabVIEW converter and re-serializes with the
            // default converters.
            AuditTypeDeleteRequestBody value = JsonConvert.DeserializeObject<AuditTypeDeleteRequestBody>(jsonString, JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, _converters));
        }

        public string GetBodyLogString()
        {
            string s = "";
            // Invariant culture, with a trailing " | " separator. A null Id is formatted as an
            // empty value.
            s += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return s;
        }
    }
}
