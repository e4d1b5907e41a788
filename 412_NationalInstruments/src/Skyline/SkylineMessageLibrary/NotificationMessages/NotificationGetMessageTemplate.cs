/*
 * Carries the get-message-template exchange as a typed request, holding one id, and a typed
 * response, holding one template. Both classes parse their body lazily from BodyString into a
 * cached object on the first property access. Setters change that cached object, and
 * GetMessageBodyAsBytes serializes it with the default converters. The static ToLv and FromLv
 * pairs convert a raw GenericMessage body between the default JSON form and the LabVIEW form,
 * overwriting BodyBytes. Responses copy the request's CorrelationId and reply to its ReplyTo,
 * carrying either a template or an Error.
 */
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    /// <summary>
    /// Request body: the single template id to look up, sent under the JSON key "id".
    /// </summary>
    public class NotificationGetMessageTemplateRequestBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    [Message(Name = NotificationGetMessageTemplateRequest.Name)]
    public class NotificationGetMessageTemplateRequest : RequestMessage
    {
        public const string Name = "NotificationGetMessageTemplateRequest";
        /// <summary>
        /// Routing value handed to the base constructor for every request built from an id.
        /// </summary>
        private const string RoutingParam = "Notification";
        /// <summary>
        /// Shared by MessageBody, GetMessageBodyAsBytes and the non-LabVIEW side of ToLv and
        /// FromLv, so all of them read and write the same JSON shape.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Stays null until the first property access; after that it is the single object that Id
        /// reads from and writes to.
        /// </summary>
        private NotificationGetMessageTemplateRequestBody _body;

        public NotificationGetMessageTemplateRequest(GenericMessage message)
            : base(message) { }

        /// <summary>
        /// Setting Id here runs the MessageBody getter, which builds the body before the id is
        /// stored.
        /// </summary>
        public NotificationGetMessageTemplateRequest(string id)
            : base(Name, "application/json", RoutingParam) 
        {
            Id = id;
        }

        [JsonIgnore]
        public string Id
        {
            get => MessageBody.Id;
            set => MessageBody.Id = value;
        }

        [JsonIgnore]
        private NotificationGetMessageTemplateRequestBody MessageBody
        {
            get
            {
                // Deserializes only on the first access; a body that fails to parse throws here,
                // on the first read or write of Id, not at construction.
                if (_body == null)
                {
                    string body = BodyString;
                    // An empty or null BodyString gives a new body whose Id is null instead of a
                    // parse attempt.
                    _body = string.IsNullOrEmpty(body) ? 
                        new NotificationGetMessageTemplateRequestBody() : 
                        JsonConvert.DeserializeObject<NotificationGetMessageTemplateRequestBody>(body, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Because the cached body is serialized, an Id changed after construction is what goes
            // out.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the stored bytes in place: default-converter JSON in, LabVIEW-converter JSON
        /// out.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            NotificationGetMessageTemplateRequestBody body = 
                                JsonConvert.DeserializeObject<NotificationGetMessageTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Reverse of ToLv: LabVIEW-converter JSON in, default-converter JSON out, replacing
        /// BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            NotificationGetMessageTemplateRequestBody body =
                                JsonConvert.DeserializeObject<NotificationGetMessageTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string of all of the properties on the body object
        /// </summary>
        /// <returns>A string of all of the properties on the body object</returns>
        public string GetBodyLogString()
        {
            string retVal = string.Empty;
            // For Id "abc" this yields "Id=abc | "; a null Id yields "Id= | ".
            retVal += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);

            return retVal;
        }
    }

    /// <summary>
    /// Response body: the found template under the JSON key "messageTemplate".
    /// </summary>
    public class NotificationGetMessageTemplateResponseBody
    {
        [JsonProperty("messageTemplate")]
        public MessageTemplate MessageTemplate { get; set; }
    }

    [Message(Name = NotificationGetMessageTemplateResponse.Name)]
    public class NotificationGetMessageTemplateResponse : ResponseMessage
    {
        public const string Name = "NotificationGetMessageTemplateResponse";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private NotificationGetMessageTemplateResponseBody _body;

        public NotificationGetMessageTemplateResponse(GenericMessage message)
            : base(message) { }

        /// <summary>
        /// Success reply routed back to the caller's ReplyTo, with the caller's CorrelationId
        /// copied so the reply pairs with its request.
        /// </summary>
        public NotificationGetMessageTemplateResponse(IRoutingSource routingSource, MessageTemplate messageTemplate)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            MessageTemplate = messageTemplate;
        }

        /// <summary>
        /// Error reply: it sets Error and never touches the body, so _body stays null and
        /// MessageTemplate reads as null or as whatever BodyString parses to.
        /// </summary>
        public NotificationGetMessageTemplateResponse(IRoutingSource routingSource, Error error)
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
        private NotificationGetMessageTemplateResponseBody MessageBody
        {
            get
            {
                // Same lazy parse-once pattern as the request; BodyString is consulted only while
                // _body is null.
                if (_body == null)
                {
                    string body = BodyString;
                    _body = string.IsNullOrEmpty(body) ? 
                        new NotificationGetMessageTemplateResponseBody() : 
                        JsonConvert.DeserializeObject<NotificationGetMessageTemplateResponseBody>(body, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes whatever template the cached body holds; for an error reply with no body
            // this builds and emits an empty body object.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// In-place conversion of the response body to the LabVIEW JSON form; FromLv below converts
        /// back.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            NotificationGetMessageTemplateResponseBody body =
                                JsonConvert.DeserializeObject<NotificationGetMessageTemplateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            NotificationGetMessageTemplateResponseBody body =
                                JsonConvert.DeserializeObject<NotificationGetMessageTemplateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string of all of the properties on the body object
        /// </summary>
        /// <returns>A string of all of the properties on the body object</returns>
        public string GetBodyLogString()
        {
            string retVal = string.Empty;
            // A null template formats as an empty value, giving "MessageTemplate= | ".
            retVal += string.Format(CultureInfo.InvariantCulture, "MessageTemplate={0} | ", MessageTemplate);

            return retVal;
        }
    }
}
