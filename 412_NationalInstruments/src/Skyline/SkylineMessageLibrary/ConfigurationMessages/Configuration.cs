/*
 * Defines the request and response messages for reading and writing configuration sections, keys
 * and values over the message bus, each pairing a message class with a plain body class whose
 * JsonProperty names fix the wire format. A message built from a GenericMessage parses its JSON
 * BodyString into the body object lazily, on first property access, and caches it; a message built
 * from parameters fills the same cached body through its property setters. GetMessageBodyAsBytes
 * serializes that cached body back to UTF-8 JSON with the class's default converters. The static
 * ToLv and FromLv methods rewrite a GenericMessage's body bytes in place between the default
 * converter set and LabviewJsonConverter. Responses address their reply with the requester's
 * ReplyTo and CorrelationId, while requests pass the fixed routing value "Configuration".
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages
{
    #region ConfigurationGetKeysResponse

    /// <summary>
    /// The attribute reuses the Name constant, so the attribute value and the name given to the
    /// base constructor cannot drift apart.
    /// </summary>
    [Message(Name = Name)]
    public class ConfigurationGetKeysResponse : ResponseMessage
    {
        public const string Name = "ConfigurationGetKeysResponse";
        
        /// <summary>
        /// Wraps a received message; nothing is parsed here, because the body is deserialized only
        /// when Keys or serialization first touches MessageBody.
        /// </summary>
        public ConfigurationGetKeysResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Builds a success reply: the base call targets routingSource.ReplyTo, so the response
        /// goes back to the sender of the request, and assigning Keys triggers the lazy body
        /// creation.
        /// </summary>
        public ConfigurationGetKeysResponse(IRoutingSource routingSource, Dictionary<string, string> keys) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
            Keys = keys;
        }

        /// <summary>
        /// Builds a failure reply carrying only Error; Keys is never assigned, so the body is
        /// serialized with whatever default its type gives Keys.
        /// </summary>
        public ConfigurationGetKeysResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #region Message Body
        /// <summary>
        /// JsonIgnore keeps this pass-through property out of any Json.NET serialization of the
        /// message object itself; the body travels only through GetMessageBodyAsBytes.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> Keys
        {
            get { return MessageBody.Keys; }
            set { MessageBody.Keys = value; }
        }

        /// <summary>
        /// Creates the body once per instance: a null or empty BodyString yields a fresh empty
        /// body, anything else is deserialized with _converters. Later reads return the cached
        /// object, so BodyString is not consulted again after the first access.
        /// </summary>
        [JsonIgnore]
        private ConfigurationGetKeysResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var body = this.BodyString;

                    // Malformed JSON makes DeserializeObject throw from whichever getter first
                    // runs, not from the constructor that received the message.
                    _body = string.IsNullOrEmpty(body) ?
                                    new ConfigurationGetKeysResponseBody() :
                                    JsonConvert.DeserializeObject<ConfigurationGetKeysResponseBody>(body, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Null means the body has not been materialized yet; only the MessageBody getter assigns
        /// it.
        /// </summary>
        private ConfigurationGetKeysResponseBody _body = null;
        #endregion 

        /// <summary>
        /// Serializes the cached body, so property changes made after construction are included; on
        /// a message whose properties were never touched, this call is what first triggers the lazy
        /// parse.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW interop

        /// <summary>
        /// Each message class holds its own static reference to the inherited DefaultConverters,
        /// used both to read and to write the standard JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Converts the body to the LabVIEW form in place: decode BodyBytes as UTF-8, deserialize
        /// with _converters, reserialize with LabviewJsonConverter.Instance and overwrite
        /// BodyBytes. The typed message is never constructed, and an empty body gets no special
        /// case as it does in MessageBody.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            ConfigurationGetKeysResponseBody paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetKeysResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Mirror of ToLv with the converter roles swapped: LabviewJsonConverter.Instance reads the
        /// incoming bytes and _converters writes the replacement.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            ConfigurationGetKeysResponseBody paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetKeysResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, _converters));
        }

        #endregion LabVIEW interop

        /// <summary>
        /// Reports only the number of keys, never their names or values; a null dictionary logs as
        /// 0, so three keys give "Keys.Count=3 | ". Reading Keys here can itself trigger the lazy
        /// parse of BodyString.
        /// </summary>
        public string GetBodyLogString()
        {
            String bodyLogString = String.Empty;
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Keys.Count={0} | ", this.Keys == null ? 0 : this.Keys.Count);
            return bodyLogString;
        }
    }
    #endregion

    #region ConfigurationSetKeysRequest

    /// <summary>
    /// Wire shape of a set-keys request; the JsonProperty strings user, section and keys are the
    /// JSON field names, so renaming the C# properties leaves the format unchanged but editing
    /// these strings does not.
    /// </summary>
    public class ConfigurationSetKeysRequestBody
    {
        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("section")]
        public string Section { get; set; }

        [JsonProperty("keys")]
        public Dictionary<string, string> Keys { get; set; }
    }

    /// <summary>
    /// Request message that writes a set of keys for one user and section.
    /// </summary>
    [Message(Name = Name)]
    public class ConfigurationSetKeysRequest : RequestMessage
    {
        public const string Name = "ConfigurationSetKeysRequest";
        
        /// <summary>
        /// Passed as the base constructor's third argument, where responses pass a ReplyTo, so
        /// every set-keys request is routed by this fixed value.
        /// </summary>
        private const string RoutingParam = "Configuration";

        /// <summary>
        /// Wraps a received request; User, Section and Keys are read from BodyString on first
        /// access.
        /// </summary>
        public ConfigurationSetKeysRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Builds an outgoing request; each assignment goes through MessageBody, so the first one
        /// triggers the lazy body creation and the rest fill the same cached object.
        /// </summary>
        public ConfigurationSetKeysRequest(
            string user, 
            string section, 
            Dictionary<string, string> keys) 
            : base(Name, "application/json", RoutingParam)
            {
            this.User = user; 
            Section = section;
            Keys = keys; 
        }

        #region Message Body
        /// <summary>
        /// Pass-through to the cached body; ignored when the message object itself is serialized.
        /// </summary>
        [JsonIgnore]
        public string User
        {
            get { return MessageBody.User; }
            set { MessageBody.User = value; }
        }
        [JsonIgnore]
        public string Section
        {
            get { return MessageBody.Section; }
            set { MessageBody.Section = value; }
        }
        [JsonIgnore]
        public Dictionary<string, string> Keys
        {
            get { return MessageBody.Keys; }
            set { MessageBody.Keys = value; }
        }

        /// <summary>
        /// Same lazy pattern as the other messages: first access either creates an empty body or
        /// deserializes BodyString with _converters, then caches it for every later read.
        /// </summary>
        [JsonIgnore]
        private ConfigurationSetKeysRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var body = this.BodyString;

                    _body = string.IsNullOrEmpty(body) ?
                                    new ConfigurationSetKeysRequestBody() :
                                    JsonConvert.DeserializeObject<ConfigurationSetKeysRequestBody>(body, _converters);
                }

                return _body;
            }
        }
        private ConfigurationSetKeysRequestBody _body = null;
        #endregion


        /// <summary>
        /// Writes the cached body as UTF-8 JSON using the user, section and keys field names.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW interop

        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Rewrites a set-keys body from the standard JSON form to the LabVIEW form in place,
        /// without constructing the message.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var paramToConvert = JsonConvert.DeserializeObject<ConfigurationSetKeysRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Reverse direction, LabVIEW form to standard form; if DeserializeObject throws on
        /// malformed input, the assignment is never reached and BodyBytes stays unchanged.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var paramToConvert = JsonConvert.DeserializeObject<ConfigurationSetKeysRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, _converters));
        }

        #endregion

        /// <summary>
        /// Logs User and Section verbatim and only the count of Keys; null strings format as empty,
        /// so user u1, section s1 and two keys log as "User=u1 | Section=s1 | Keys.Count=2 | ".
        /// </summary>
        public string GetBodyLogString()
        {
            String bodyLogString = String.Empty;
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "User={0} | ", this.User);
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Section={0} | ", this.Section);
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Keys.Count={0} | ", this.Keys == null ? 0 : this.Keys.Count);
            return bodyLogString;
        }
    }
    #endregion

    #region ConfigurationSetKeysResponse

    /// <summary>
    /// Declares no properties, so a set-keys reply has no payload fields of its own.
    /// </summary>
    public class ConfigurationSetKeysResponseBody
    { }

    /// <summary>
    /// Declares no body accessors and no GetMessageBodyAsBytes override, so it relies entirely on
    /// the base class for its body; only routing, correlation and an optional Error are set.
    /// </summary>
    [Message(Name = Name)]
    public class ConfigurationSetKeysResponse : ResponseMessage
    {
        public const string Name = "ConfigurationSetKeysResponse";
        
        public ConfigurationSetKeysResponse(GenericMessage message) : base(message) { }
        
        /// <summary>
        /// Success reply: only the reply address and correlation are taken from the request, and no
        /// payload is added.
        /// </summary>
        public ConfigurationSetKeysResponse(IRoutingSource routingSource) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Failure reply with the same addressing as the success constructor plus the Error.
        /// </summary>
        public ConfigurationSetKeysResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }

    #endregion ConfigurationSetKeysResponse

    #region ConfigurationGetValueRequest

    /// <summary>
    /// Wire shape of a get-value request: one section name and one key name, as JSON fields section
    /// and key.
    /// </summary>
    public class ConfigurationGetValueRequestBody
    {
        [JsonProperty("section")]
        public string Section { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }
    }

    [Message(Name = Name)]
    public class ConfigurationGetValueRequest : RequestMessage
    {
        public const string Name = "ConfigurationGetValueRequest";
        
        /// <summary>
        /// Each request class declares its own copy of this routing value, so changing one does not
        /// reroute the others.
        /// </summary>
        private const string RoutingParam = "Configuration";

        /// <summary>
        /// Wraps a received lookup; Section and Key are parsed from BodyString on first access.
        /// </summary>
        public ConfigurationGetValueRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Builds an outgoing lookup of a single key; both setters write into the same lazily
        /// created body.
        /// </summary>
        public ConfigurationGetValueRequest(
            string section,
            string key) : base(Name, "application/json", RoutingParam)
        {
            Section = section;
            Key = key;
        }

        #region Message Body
        [JsonIgnore]
        public string Section
        {
            get { return MessageBody.Section; }
            set { MessageBody.Section = value; }
        }
        [JsonIgnore]
        public string Key
        {
            get { return MessageBody.Key; }
            set { MessageBody.Key = value; }
        }

        /// <summary>
        /// First access parses BodyString with _converters or, if it is null or empty, starts an
        /// empty body; the result is cached for all later reads and for serialization.
        /// </summary>
        [JsonIgnore]
        private ConfigurationGetValueRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var body = this.BodyString;

                    _body = string.IsNullOrEmpty(body) ?
                                    new ConfigurationGetValueRequestBody() :
                                    JsonConvert.DeserializeObject<ConfigurationGetValueRequestBody>(body, _converters);
                }

                return _body;
            }
        }
        private ConfigurationGetValueRequestBody _body = null;
        #endregion


        /// <summary>
        /// Serializes the cached body, so values set through Section and Key are what the bytes
        /// contain.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW interop

        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Converts a get-value request body to the LabVIEW form in place, replacing BodyBytes.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetValueRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts a LabVIEW-form get-value request body back to the standard form; a parse
        /// failure leaves BodyBytes as it was.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetValueRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, _converters));
        }

        #endregion

        /// <summary>
        /// Logs both fields verbatim, so section s1 and key k1 give "Section=s1 | Key=k1 | ".
        /// </summary>
        public string GetBodyLogString()
        {
            String bodyLogString = String.Empty;
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Section={0} | ", this.Section);
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Key={0} | ", this.Key);
            return bodyLogString;
        }
    }
    #endregion

    #region ConfigurationGetValueResponse

    /// <summary>
    /// Reply payload for a get-value request: a single string under the JSON field value.
    /// </summary>
    public class ConfigurationGetValueResponseBody
    {
        [JsonProperty("value")]
        public string Value { get; set; }
    }

    [Message(Name = Name)]
    public class ConfigurationGetValueResponse : ResponseMessage
    {
        public const string Name = "ConfigurationGetValueResponse";

        /// <summary>
        /// Wraps a received reply; Value is parsed from BodyString only when first read.
        /// </summary>
        public ConfigurationGetValueResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Success reply carrying the looked-up value; the value is stored as given, with no null
        /// check.
        /// </summary>
        public ConfigurationGetValueResponse(IRoutingSource routingSource, string value) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
            Value = value;
        }

        /// <summary>
        /// Failure reply; Value is never assigned, so the body is serialized with Value still null.
        /// </summary>
        public ConfigurationGetValueResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #region Message Body
        [JsonIgnore]
        public string Value
        {
            get { return MessageBody.Value; }
            set { MessageBody.Value = value; }
        }

        /// <summary>
        /// Lazily materializes and caches the body, either empty or deserialized from BodyString
        /// with _converters.
        /// </summary>
        [JsonIgnore]
        private ConfigurationGetValueResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var body = this.BodyString;

                    _body = string.IsNullOrEmpty(body) ?
                                    new ConfigurationGetValueResponseBody() :
                                    JsonConvert.DeserializeObject<ConfigurationGetValueResponseBody>(body, _converters);
                }

                return _body;
            }
        }

        private ConfigurationGetValueResponseBody _body = null;
        #endregion

        /// <summary>
        /// For an error reply whose properties were never touched, this call is what triggers the
        /// lazy body creation before writing it.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW interop

        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Converts a get-value reply body to the LabVIEW form in place.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            ConfigurationGetValueResponseBody paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetValueResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts a LabVIEW-form get-value reply body back to the standard form; a parse failure
        /// leaves BodyBytes as it was.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            ConfigurationGetValueResponseBody paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetValueResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, _converters));
        }

        #endregion LabVIEW interop

        /// <summary>
        /// Logs the full value verbatim, so a value of 42 gives "Value=42 | ".
        /// </summary>
        public string GetBodyLogString()
        {
            String bodyLogString = String.Empty;
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Value={0} | ", this.Value);
            return bodyLogString;
        }
    }
    #endregion

    #region ConfigurationSetValueRequest

    /// <summary>
    /// Wire shape of a set-value request: user, section, key and value, each a JSON string field.
    /// </summary>
    public class ConfigurationSetValueRequestBody
    {
        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("section")]
        public string Section { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    [Message(Name = Name)]
    public class ConfigurationSetValueRequest : RequestMessage
    {
        public const string Name = "ConfigurationSetValueRequest";
        
        private const string RoutingParam = "Configuration";

        /// <summary>
        /// Wraps a received write request; all four fields come from BodyString on first access.
        /// </summary>
        public ConfigurationSetValueRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Builds an outgoing write of a single key; assignment order does not matter, because each
        /// setter writes one field of the same cached body.
        /// </summary>
        public ConfigurationSetValueRequest(
            string user,
            string section,
            string key,
            string value)
            : base(Name, "application/json", RoutingParam)
        {
            this.User = user;
            Section = section;
            Key = key;
            Value = value;
        }

        #region Message Body
        [JsonIgnore]
        public string User
        {
            get { return MessageBody.User; }
            set { MessageBody.User = value; }
        }
        [JsonIgnore]
        public string Section
        {
            get { return MessageBody.Section; }
            set { MessageBody.Section = value; }
        }
        [JsonIgnore]
        public string Key
        {
            get { return MessageBody.Key; }
            set { MessageBody.Key = value; }
        }
        [JsonIgnore]
        public string Value
        {
            get { return MessageBody.Value; }
            set { MessageBody.Value = value; }
        }

        /// <summary>
        /// Creates or parses the body on first access and caches it; afterwards BodyString is no
        /// longer read.
        /// </summary>
        [JsonIgnore]
        private ConfigurationSetValueRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var body = this.BodyString;

                    _body = string.IsNullOrEmpty(body) ?
                                    new ConfigurationSetValueRequestBody() :
                                    JsonConvert.DeserializeObject<ConfigurationSetValueRequestBody>(body, _converters);
                }

                return _body;
            }
        }
        private ConfigurationSetValueRequestBody _body = null;
        #endregion


        /// <summary>
        /// Serializes the four fields of the cached body as UTF-8 JSON.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW interop

        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Converts a set-value request body to the LabVIEW form in place.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var paramToConvert = JsonConvert.DeserializeObject<ConfigurationSetValueRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts a LabVIEW-form set-value request body back to the standard form; a parse
        /// failure leaves BodyBytes as it was.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var paramToConvert = JsonConvert.DeserializeObject<ConfigurationSetValueRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, _converters));
        }

        #endregion

        /// <summary>
        /// Logs all four fields verbatim in a fixed order, User, Section, Key, Value, each followed
        /// by " | ".
        /// </summary>
        public string GetBodyLogString()
        {
            String bodyLogString = String.Empty;
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "User={0} | ", this.User);
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Section={0} | ", this.Section);
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Key={0} | ", this.Key);
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Value={0} | ", this.Value);
            return bodyLogString;
        }
    }
    #endregion

    #region ConfigurationSetValueResponse

    /// <summary>
    /// Declares no properties, so a set-value reply has no payload fields of its own.
    /// </summary>
    public class ConfigurationSetValueResponseBody
    { }

    /// <summary>
    /// Like ConfigurationSetKeysResponse, it declares no body accessors and leaves body handling to
    /// the base class.
    /// </summary>
    [Message(Name = Name)]
    public class ConfigurationSetValueResponse : ResponseMessage
    {
        public const string Name = "ConfigurationSetValueResponse";
        
        public ConfigurationSetValueResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Success reply addressed to the requester's ReplyTo, with no payload.
        /// </summary>
        public ConfigurationSetValueResponse(IRoutingSource routingSource) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
        }

        /// <summary>
        /// Failure reply addressed like the success reply, carrying only the Error.
        /// </summary>
        public ConfigurationSetValueResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }
    }
    #endregion ConfigurationSetValueResponse

    #region ConfigurationGetSectionsRequest

    /// <summary>
    /// Declares no properties; the sections request takes no parameters.
    /// </summary>
    public class ConfigurationGetSectionsRequestBody
    { }

    /// <summary>
    /// Request for the list of section names; it declares no body members, LabVIEW conversion or
    /// log string, so only the name and routing value are supplied.
    /// </summary>
    [Message(Name = Name)]
    public class ConfigurationGetSectionsRequest : RequestMessage
    {
        public const string Name = "ConfigurationGetSectionsRequest";
        
        private const string RoutingParam = "Configuration";

        public ConfigurationGetSectionsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Builds the parameterless outgoing request routed by RoutingParam.
        /// </summary>
        public ConfigurationGetSectionsRequest()
            : base(Name, "application/json", RoutingParam)
        {

        }
    }
    #endregion

    #region ConfigurationGetSectionsResponse

    /// <summary>
    /// Reply payload: the section names under the JSON field sections.
    /// </summary>
    public class ConfigurationGetSectionsResponseBody
    {
        [JsonProperty("sections")]
        public List<string> Sections { get; set; }
    }

    [Message(Name = Name)]
    public class ConfigurationGetSectionsResponse : ResponseMessage
    {
        public const string Name = "ConfigurationGetSectionsResponse";

        /// <summary>
        /// Wraps a received reply; Sections is parsed from BodyString on first read.
        /// </summary>
        public ConfigurationGetSectionsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Success reply carrying the section list, assigned through the lazily created body.
        /// </summary>
        public ConfigurationGetSectionsResponse(IRoutingSource routingSource, List<string> sections) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
            Sections = sections;
        }

        /// <summary>
        /// Failure reply; Sections is never assigned, so it is serialized as null.
        /// </summary>
        public ConfigurationGetSectionsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Inherited CorrelationId will be used for this message
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #region Message Body
        [JsonIgnore]
        public List<string> Sections
        {
            get { return MessageBody.Sections; }
            set { MessageBody.Sections = value; }
        }

        /// <summary>
        /// Lazily materializes and caches the body, either empty or deserialized from BodyString
        /// with _converters.
        /// </summary>
        [JsonIgnore]
        private ConfigurationGetSectionsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var body = this.BodyString;

                    _body = string.IsNullOrEmpty(body) ?
                                    new ConfigurationGetSectionsResponseBody() :
                                    JsonConvert.DeserializeObject<ConfigurationGetSectionsResponseBody>(body, _converters);
                }

                return _body;
            }
        }

        private ConfigurationGetSectionsResponseBody _body = null;
        #endregion


        /// <summary>
        /// Serializes the cached body, triggering the lazy creation if nothing has touched it yet.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW interop

        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Converts a sections reply body to the LabVIEW form in place.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            ConfigurationGetSectionsResponseBody paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetSectionsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts a LabVIEW-form sections reply body back to the standard form; a parse failure
        /// leaves BodyBytes as it was.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            ConfigurationGetSectionsResponseBody paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetSectionsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, _converters));
        }

        #endregion LabVIEW interop

        public string GetBodyLogString()
        {
            String bodyLogString = String.Empty;
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Sections={0} | ", this.Sections);
            return bodyLogString;
        }
    }
    #endregion

    #region ConfigurationGetSectionKeyValuesRequest

    /// <summary>
    /// Request payload: the sections whose key/value pairs are wanted, under the JSON field
    /// sections.
    /// </summary>
    public class ConfigurationGetSectionKeyValuesRequestBody
    {
        [JsonProperty("sections")]
        public List<string> Sections { get; set; }
    }

    [Message(Name = Name)]
    public class ConfigurationGetSectionKeyValuesRequest : RequestMessage
    {
        public const string Name = "ConfigurationGetSectionKeyValuesRequest";
        
        private const string RoutingParam = "Configuration";

        /// <summary>
        /// Wraps a received request; the section list is parsed from BodyString on first access.
        /// </summary>
        public ConfigurationGetSectionKeyValuesRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Builds an outgoing request for the given sections; the list is assigned into the lazily
        /// created body.
        /// </summary>
        public ConfigurationGetSectionKeyValuesRequest(
            List<string> sections)
            : base(Name, "application/json", RoutingParam)
        {
            Sections = sections;
        }

        #region Message Body
        [JsonIgnore]
        public List<string> Sections
        {
            get { return MessageBody.Sections; }
            set { MessageBody.Sections = value; }
        }
        /// <summary>
        /// Same lazy, cached body as the other messages: empty when BodyString is null or empty,
        /// otherwise deserialized with _converters.
        /// </summary>
        [JsonIgnore]
        private ConfigurationGetSectionKeyValuesRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var body = this.BodyString;

                    _body = string.IsNullOrEmpty(body) ?
                                    new ConfigurationGetSectionKeyValuesRequestBody() :
                                    JsonConvert.DeserializeObject<ConfigurationGetSectionKeyValuesRequestBody>(body, _converters);
                }

                return _body;
            }
        }
        private ConfigurationGetSectionKeyValuesRequestBody _body = null;
        #endregion


        /// <summary>
        /// Serializes the cached body, so the section list set at construction or later is what
        /// gets sent.
        /// </summary>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW interop

        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Converts a section key/values request body to the LabVIEW form in place.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            var paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetSectionKeyValuesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts a LabVIEW-form section key/values request body back to the standard form; a
        /// parse failure leaves BodyBytes as it was.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            var paramToConvert = JsonConvert.DeserializeObject<ConfigurationGetSectionKeyValuesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(paramToConvert, _converters));
        }

        #endregion

        public string GetBodyLogString()
        {
            String bodyLogString = String.Empty;
            bodyLogString += String.Format(CultureInfo.InvariantCulture, "Sections={0} | ", this.Sections);
            return bodyLogString;
        }
    }
    #endregion

    #region ConfigurationGetSectionKeyValuesResponse

    /// <summary>
    /// Reply payload for a section key/values request: a list of SectionKeyValues under the JSON
    /// field keyValues.
    /// </summary>
    public class ConfigurationGetSectionKeyValuesResponseBody
    {
        [JsonProperty("keyValues")]
        public List<SectionKeyValues> KeyValues {get; set;}
    }
    #endregion
}
