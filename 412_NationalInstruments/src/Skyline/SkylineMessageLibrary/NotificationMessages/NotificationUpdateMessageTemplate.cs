/*
 * Carries the update-message-template exchange: a request with a template id, an Updates value, a
 * display name and two string dictionaries, and a response with the resulting template. Every
 * public property forwards to a body object that is parsed from BodyString on first use and then
 * cached. GetMessageBodyAsBytes serializes that cached body with the default converters, so
 * constructor arguments and later setter calls both end up in the sent JSON. ToLv and FromLv
 * translate raw body bytes between the default and LabVIEW JSON forms. The response repeats the
 * reply pattern of the other template messages: copy the CorrelationId, send to ReplyTo, carry a
 * template or an Error.
 */
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    /// <summary>
    /// Request body with five JSON keys: "id", "updates", "displayName", "properties" and "fields";
    /// the request class exposes each through a forwarding property of the same name.
    /// </summary>
    public class NotificationUpdateMessageTemplateRequestBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("updates")]
        public Updates Updates { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// String-to-string map sent under "properties"; it is held by reference, not copied.
        /// </summary>
        [JsonProperty("properties")]
        public Dictionary<string, string> Properties { get; set; }

        [JsonProperty("fields")]
        public Dictionary<string, string> Fields { get; set; }
    }

    [Message(Name = NotificationUpdateMessageTemplateRequest.Name)]
    public class NotificationUpdateMessageTemplateRequest : RequestMessage
    {
        public const string Name = "NotificationUpdateMessageTemplateRequest";
        /// <summary>
        /// Routing value for every request created through the five-argument constructor.
        /// </summary>
        private const string RoutingParam = "Notification";
        /// <summary>
        /// Default converter set, read once per type and used for every non-LabVIEW parse and
        /// serialize below.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Cached body; null until the first forwarding property or serialize call builds it.
        /// </summary>
        private NotificationUpdateMessageTemplateRequestBody _body;

        public NotificationUpdateMessageTemplateRequest(GenericMessage message)
            : base(message) { }

        /// <summary>
        /// Each argument is stored through its forwarding property; the first assignment, Id,
        /// triggers the body's creation, and both dictionaries are stored as the caller's own
        /// instances.
        /// </summary>
        public NotificationUpdateMessageTemplateRequest(string id,
                                                        Updates updates,
                                                        string displayName,
                                                        Dictionary<string, string> properties,
                                                        Dictionary<string, string> fields)
            : base(Name, "application/json", RoutingParam) 
        {
            Id = id;
            Updates = updates;
            DisplayName = displayName;
            Properties = properties;
            Fields = fields;
        }

        /// <summary>
        /// Each of these five accessors reads or writes the cached body, so whichever one runs
        /// first on a received message triggers the parse.
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            get => MessageBody.Id;
            set => MessageBody.Id = value;
        }
        [JsonIgnore]
        public Updates Updates
        {
            get => MessageBody.Updates;
            set => MessageBody.Updates = value;
        }
        [JsonIgnore]
        public string DisplayName
        {
            get => MessageBody.DisplayName;
            set => MessageBody.DisplayName = value;
        }
        [JsonIgnore]
        public Dictionary<string, string> Properties
        {
            get => MessageBody.Properties;
            set => MessageBody.Properties = value;
        }
        [JsonIgnore]
        public Dictionary<string, string> Fields
        {
            get => MessageBody.Fields;
            set => MessageBody.Fields = value;
        }

        [JsonIgnore]
        private NotificationUpdateMessageTemplateRequestBody MessageBody
        {
            get
            {
                // Parses BodyString only while _body is null; later changes to BodyString are not
                // reflected once the cache exists.
                if (_body == null)
                {
                    string body = BodyString;
                    // A null or empty body gives an object with all five members null, so the
                    // dictionaries must be null-checked before use, as GetBodyLogString does.
                    _body = string.IsNullOrEmpty(body) ? 
                        new NotificationUpdateMessageTemplateRequestBody() : 
                        JsonConvert.DeserializeObject<NotificationUpdateMessageTemplateRequestBody>(body, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Sends the cached body, so a setter call made after construction, such as
            // DisplayName, changes the outgoing JSON.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Rewrites BodyBytes for the LabVIEW side: parse with the default converters, reserialize
        /// with the LabVIEW converter.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            NotificationUpdateMessageTemplateRequestBody body = 
                                JsonConvert.DeserializeObject<NotificationUpdateMessageTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Reverse direction: parse with the LabVIEW converter, reserialize with the default
        /// converters into BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            NotificationUpdateMessageTemplateRequestBody body =
                                JsonConvert.DeserializeObject<NotificationUpdateMessageTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string of all of the properties on the body object
        /// </summary>
        /// <returns>A string of all of the properties on the body object</returns>
        public string GetBodyLogString()
        {
            // Builds one "Name=value | " segment per body member, all formatted with the invariant
            // culture.
            string retVal = string.Empty;
            retVal += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            retVal += string.Format(CultureInfo.InvariantCulture, "Updates={0} | ", Updates);
            retVal += string.Format(CultureInfo.InvariantCulture, "DisplayName={0} | ", DisplayName);
            // Dictionaries are logged only by size, and a null one counts as 0; with 3 entries in
            // Properties and Fields null, the two segments read "Properties.Count=3 |
            // Fields.Count=0 | ".
            retVal += string.Format(CultureInfo.InvariantCulture, "Properties.Count={0} | ", Properties?.Count ?? 0);
            retVal += string.Format(CultureInfo.InvariantCulture, "Fields.Count={0} | ", Fields?.Count ?? 0);

            return retVal;
        }
    }

    public class NotificationUpdateMessageTemplateResponseBody
    {
        /// <summary>
        /// Updated template returned under the JSON key "messageTemplate".
        /// </summary>
        [JsonProperty("messageTemplate")]
        public MessageTemplate MessageTemplate { get; set; }
    }

    [Message(Name = NotificationUpdateMessageTemplateResponse.Name)]
    public class NotificationUpdateMessageTemplateResponse : ResponseMessage
    {
        public const string Name = "NotificationUpdateMessageTemplateResponse";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private NotificationUpdateMessageTemplateResponseBody _body;

        public NotificationUpdateMessageTemplateResponse(GenericMessage message)
            : base(message) { }

        /// <summary>
        /// Success reply: it pairs with the request through the copied CorrelationId and goes to
        /// the request's ReplyTo.
        /// </summary>
        public NotificationUpdateMessageTemplateResponse(IRoutingSource routingSource, MessageTemplate messageTemplate)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            MessageTemplate = messageTemplate;
        }

        /// <summary>
        /// Error reply: it sets the base Error only; the body is left unbuilt, so MessageTemplate
        /// reads as null unless BodyString says otherwise.
        /// </summary>
        public NotificationUpdateMessageTemplateResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public MessageTemplate MessageTemplate
        {
            get => MessageBody.MessageTemplate;
            set => MessageBody.MessageTemplate = value;
        }

        [JsonIgnore]
        private NotificationUpdateMessageTemplateResponseBody MessageBody
        {
            get
            {
                // Same parse-once cache as the request; an empty body yields a response body whose
                // MessageTemplate is null.
                if (_body == null)
                {
                    string body = BodyString;
                    _body = string.IsNullOrEmpty(body) ? 
                        new NotificationUpdateMessageTemplateResponseBody() : 
                        JsonConvert.DeserializeObject<NotificationUpdateMessageTemplateResponseBody>(body, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the response body bytes to LabVIEW form in place; FromLv reverses the
        /// conversion.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            NotificationUpdateMessageTemplateResponseBody body =
                                JsonConvert.DeserializeObject<NotificationUpdateMessageTemplateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            NotificationUpdateMessageTemplateResponseBody body =
                                JsonConvert.DeserializeObject<NotificationUpdateMessageTemplateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string of all of the properties on the body object
        /// </summary>
        /// <returns>A string of all of the properties on the body object</returns>
        public string GetBodyLogString()
        {
            string retVal = string.Empty;
            // A null template formats as "MessageTemplate= | "; otherwise the template's ToString
            // text appears.
            retVal += string.Format(CultureInfo.InvariantCulture, "MessageTemplate={0} | ", MessageTemplate);

            return retVal;
        }
    }
}
