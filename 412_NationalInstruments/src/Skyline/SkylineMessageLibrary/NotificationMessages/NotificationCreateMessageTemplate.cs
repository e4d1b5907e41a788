/*
 * Wraps the create-message-template exchange on the message bus as a typed request and a typed
 * response. Each class keeps its JSON body in a private field. That field is parsed from
 * BodyString the first time any property is read or written, and every later get or set works on
 * that one cached object. GetMessageBodyAsBytes serializes the same cached object back to UTF-8
 * JSON with the default converters. The static ToLv and FromLv methods work on a raw
 * GenericMessage instead, re-encoding its body bytes between the default converters and the
 * LabVIEW converter without touching any cached instance.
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
    /// The attribute reuses the Name constant, so the registered name and the constant stay the
    /// same string.
    /// </summary>
    [Message(Name = NotificationCreateMessageTemplateRequest.Name)]
    public class NotificationCreateMessageTemplateRequest : RequestMessage
    {
        public const string Name = "NotificationCreateMessageTemplateRequest";
        /// <summary>
        /// Passed to the base constructor as the routing value for outgoing requests; the response
        /// classes route by the sender's ReplyTo instead.
        /// </summary>
        private const string RoutingParam = "Notification";
        /// <summary>
        /// Read once when the type is initialized; every parse and serialize in this class except
        /// the LabVIEW side of ToLv and FromLv uses this array.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;
        /// <summary>
        /// Null until MessageBody is first read; after that it holds the one body object that the
        /// property accessors and the serializer share.
        /// </summary>
        private NotificationCreateMessageTemplateRequestBody _body;

        /// <summary>
        /// Wraps a received message; this class does not parse the body here but on the first
        /// property access, so malformed JSON in the body surfaces only then.
        /// </summary>
        public NotificationCreateMessageTemplateRequest(GenericMessage message)
            : base(message) { }

        /// <summary>
        /// Assigning MessageTemplate goes through MessageBody, which creates the body object before
        /// the value is stored; the body is empty when BodyString is null or empty.
        /// </summary>
        public NotificationCreateMessageTemplateRequest(MessageTemplate messageTemplate)
            : base(Name, "application/json", RoutingParam) 
        {
            MessageTemplate = messageTemplate;
        }

        [JsonIgnore]
        public MessageTemplate MessageTemplate
        {
            get => MessageBody.MessageTemplate;
            set => MessageBody.MessageTemplate = value;
        }

        [JsonIgnore]
        private NotificationCreateMessageTemplateRequestBody MessageBody
        {
            get
            {
                // Lazy parse: only the first access deserializes, and once _body is set any later
                // change to BodyString is no longer seen through the properties.
                if (_body == null)
                {
                    string body = BodyString;
                    // A null or empty body yields a fresh object whose properties are all null, so
                    // a received message with no body reads MessageTemplate as null rather than
                    // throwing.
                    _body = string.IsNullOrEmpty(body) ? 
                        new NotificationCreateMessageTemplateRequestBody() : 
                        JsonConvert.DeserializeObject<NotificationCreateMessageTemplateRequestBody>(body, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values assigned through the setters are what go on
            // the wire; if nothing has touched the body yet, this call also triggers the lazy
            // parse.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Rewrites the message body in place for the LabVIEW side: it parses with the default
        /// converters, then reserializes with the LabVIEW converter. Unlike MessageBody, it makes
        /// no empty-body check before deserializing.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            NotificationCreateMessageTemplateRequestBody body = 
                                JsonConvert.DeserializeObject<NotificationCreateMessageTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv: it parses with the LabVIEW converter, reserializes with the default
        /// converters and replaces BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            NotificationCreateMessageTemplateRequestBody body =
                                JsonConvert.DeserializeObject<NotificationCreateMessageTemplateRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string of all of the properties on the body object
        /// </summary>
        /// <returns>A string of all of the properties on the body object</returns>
        public string GetBodyLogString()
        {
            string retVal = string.Empty;
            // string.Format renders a null template as nothing, giving "MessageTemplate= | "; a
            // set template appears through its ToString.
            retVal += string.Format(CultureInfo.InvariantCulture, "MessageTemplate={0} | ", MessageTemplate);

            return retVal;
        }
    }

    /// <summary>
    /// Wire shape of the response body: one template under the JSON key "messageTemplate".
    /// </summary>
    public class NotificationCreateMessageTemplateResponseBody
    {
        [JsonProperty("messageTemplate")]
        public MessageTemplate MessageTemplate { get; set; }
    }

    [Message(Name = NotificationCreateMessageTemplateResponse.Name)]
    public class NotificationCreateMessageTemplateResponse : ResponseMessage
    {
        public const string Name = "NotificationCreateMessageTemplateResponse";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private NotificationCreateMessageTemplateResponseBody _body;

        public NotificationCreateMessageTemplateResponse(GenericMessage message)
            : base(message) { }

        /// <summary>
        /// Success reply: copies the request's CorrelationId and addresses the reply to the
        /// request's ReplyTo, so the caller can match it to its request.
        /// </summary>
        public NotificationCreateMessageTemplateResponse(IRoutingSource routingSource, MessageTemplate messageTemplate)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            MessageTemplate = messageTemplate;
        }

        /// <summary>
        /// Failure reply: same addressing as the success constructor, but it sets the base Error
        /// instead of the body, so MessageTemplate stays null unless it is set later.
        /// </summary>
        public NotificationCreateMessageTemplateResponse(IRoutingSource routingSource, Error error)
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
        private NotificationCreateMessageTemplateResponseBody MessageBody
        {
            get
            {
                // Same lazy parse as on the request side; a response built by the error
                // constructor keeps _body null until MessageTemplate is read or the body is
                // serialized.
                if (_body == null)
                {
                    string body = BodyString;
                    _body = string.IsNullOrEmpty(body) ? 
                        new NotificationCreateMessageTemplateResponseBody() : 
                        JsonConvert.DeserializeObject<NotificationCreateMessageTemplateResponseBody>(body, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Same in-place LabVIEW conversion as the request's ToLv, typed to the response body;
        /// FromLv below reverses it.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            NotificationCreateMessageTemplateResponseBody body =
                                JsonConvert.DeserializeObject<NotificationCreateMessageTemplateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            NotificationCreateMessageTemplateResponseBody body =
                                JsonConvert.DeserializeObject<NotificationCreateMessageTemplateResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string of all of the properties on the body object
        /// </summary>
        /// <returns>A string of all of the properties on the body object</returns>
        public string GetBodyLogString()
        {
            string retVal = string.Empty;
            retVal += string.Format(CultureInfo.InvariantCulture, "MessageTemplate={0} | ", MessageTemplate);

            return retVal;
        }
    }
}
