/*
 * Reply to a request for the key values of configuration sections. It returns a list of
 * per-section key values, or an Error in its place. Outgoing constructors send it to the request's
 * ReplyTo address and copy its CorrelationId. The list is kept in a typed JSON body that is parsed
 * lazily from BodyString, or created empty. It is serialized with the shared default converters
 * when the base class asks for the bytes. The static ToLv and FromLv methods rewrite a
 * GenericMessage body in place between the default JSON form and the LabVIEW converter's form, and
 * this class is one of those listed for LabVIEW conversion.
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

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages
{
    /// <summary>
    /// ConfigurationGetSectionKeyValuesResponse
    /// </summary>
    [Message(Name = Name)]
    public class ConfigurationGetSectionKeyValuesResponse : ResponseMessage
    {
        public const string Name = "ConfigurationGetSectionKeyValuesResponse";

        /// <summary>
        /// Cached typed body. It stays null until MessageBody is first read, and all access to
        /// KeyValues then uses this instance.
        /// </summary>
        ConfigurationGetSectionKeyValuesResponseBody _body;

        /// <summary>
        /// Wraps a received response. KeyValues is parsed only on first access.
        /// </summary>
        public ConfigurationGetSectionKeyValuesResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Stores the given list reference in the body, so changes to it before sending are
        /// serialized too.
        /// </summary>
        public ConfigurationGetSectionKeyValuesResponse(IRoutingSource routingSource, List<SectionKeyValues> keyValues) 
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            KeyValues = keyValues; 
        }

        /// <summary>
        /// Error reply: KeyValues is left unset in the body.
        /// </summary>
        public ConfigurationGetSectionKeyValuesResponse(IRoutingSource routingSource, Error error) 
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error; 
        }

        /// <summary>
        /// List of sections with key values for each section
        /// </summary>
        [JsonIgnore]
        public List<SectionKeyValues> KeyValues
        {
            get { return MessageBody.KeyValues; }
            set { MessageBody.KeyValues = value; }
        }

        [JsonIgnore]
        ConfigurationGetSectionKeyValuesResponseBody MessageBody
        {
            get
            {
                // The body is created only once, so later changes to BodyString are not parsed
                // again.
                if (_body == null)
                {
                    string messageBody = BodyString;
                    // An empty or null body string gives a freshly constructed body instead of a
                    // parse. Malformed JSON throws from DeserializeObject.
                    _body = string.IsNullOrEmpty(messageBody) 
                           ? new ConfigurationGetSectionKeyValuesResponseBody() 
                           : JsonConvert.DeserializeObject<ConfigurationGetSectionKeyValuesResponseBody>(messageBody, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Serializes the current cached body, creating it first if it was never read, and returns
        /// it as UTF-8 bytes for the base class.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converter array from the base class's DefaultConverters. The same array is used when
        /// reading BodyString, when serializing, and as the non-LabVIEW side of ToLv and FromLv.
        /// </summary>
        static readonly JsonConverter[] _converters = DefaultConverters;

        //============================================================================
        // Methods to support the Labview interface
        //============================================================================

        public static void ToLv(GenericMessage generic)
        {
            // Decodes the body as UTF-8, parses it with the default converters, and re-serializes
            // it with the LabVIEW converter, replacing generic.BodyBytes. Any JSON field the body
            // type does not declare is lost in the round trip.
            string jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            ConfigurationGetSectionKeyValuesResponseBody value = JsonConvert.DeserializeObject<ConfigurationGetSectionKeyValuesResponseBody>(jsonString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, JsonConverters.LabviewJsonConverter.Instance));
        }
        public static void FromLv(GenericMessage generic)
        {
            string jsonString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverse of ToLv: it parses LabVIEW-converter JSON and writes default-converter JSON
            // back into the same message.
            ConfigurationGetSectionKeyValuesResponseBody value = JsonConvert.DeserializeObject<ConfigurationGetSectionKeyValuesResponseBody>(jsonString, JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, _converters));
        }

        public string GetBodyLogString()
        {
            string s = "";
            // Formats the list itself with invariant culture, not its items. A null list is
            // formatted as an empty value.
            s += string.Format(CultureInfo.InvariantCulture, "KeyValues={0} | ", KeyValues);
            return s;
        }
    }

}
