/*
 * Defines the JSON bodies and the typed request for deleting message templates by id. The request
 * sends a list of ids under the key "ids". That list is held in a body object that is parsed
 * lazily from BodyString and shared by the Ids accessor and the serializer. ToLv and FromLv
 * re-encode raw body bytes between the default converters and the LabVIEW converter. The response
 * body reports its outcome as two id lists, one under "deleted" and one under "notFound".
 */
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    public class NotificationDeleteMessageTemplatesRequestBody
    {
        /// <summary>
        /// Serialized under the JSON key "ids"; the request class reads and writes this list
        /// through its Ids accessor.
        /// </summary>
        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
    }

    [Message(Name = NotificationDeleteMessageTemplatesRequest.Name)]
    public class NotificationDeleteMessageTemplatesRequest : RequestMessage
    {
        public const string Name = "NotificationDeleteMessageTemplatesRequest";
        private const string RoutingParam = "Notification";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private NotificationDeleteMessageTemplatesRequestBody _body;

        public NotificationDeleteMessageTemplatesRequest(GenericMessage message)
            : base(message) { }

        /// <summary>
        /// The list reference is stored as given, so changes the caller makes to it before the body
        /// is serialized appear in the sent message.
        /// </summary>
        public NotificationDeleteMessageTemplatesRequest(List<string> ids)
            : base(Name, "application/json", RoutingParam) 
        {
            Ids = ids;
        }

        [JsonIgnore]
        public List<string> Ids
        {
            get => MessageBody.Ids;
            set => MessageBody.Ids = value;
        }

        [JsonIgnore]
        private NotificationDeleteMessageTemplatesRequestBody MessageBody
        {
            get
            {
                // Parses BodyString only once; a null or empty body gives an object whose Ids is
                // null.
                if (_body == null)
                {
                    string body = BodyString;
                    _body = string.IsNullOrEmpty(body) ? 
                        new NotificationDeleteMessageTemplatesRequestBody() : 
                        JsonConvert.DeserializeObject<NotificationDeleteMessageTemplatesRequestBody>(body, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Emits the cached body, so the ids set through the constructor or the Ids setter are
            // what get sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Parses with the default converters and rewrites BodyBytes with the LabVIEW converter;
        /// FromLv does the reverse with the same two converter sets swapped.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            NotificationDeleteMessageTemplatesRequestBody body = 
                                JsonConvert.DeserializeObject<NotificationDeleteMessageTemplatesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, JsonConverters.LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            NotificationDeleteMessageTemplatesRequestBody body =
                                JsonConvert.DeserializeObject<NotificationDeleteMessageTemplatesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get a string of all of the properties on the body object
        /// </summary>
        /// <returns>A string of all of the properties on the body object</returns>
        public string GetBodyLogString()
        {
            string retVal = string.Empty;
            // Appends one "Ids=value | " segment, formatted with the invariant culture so the log
            // text does not depend on the machine's locale.
            retVal += string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);

            return retVal;
        }
    }

    /// <summary>
    /// Result of a delete: ids arrive split between the "deleted" list and the "notFound" list.
    /// </summary>
    public class NotificationDeleteMessageTemplatesResponseBody
    {
        [JsonProperty("deleted")]
        public List<string> Deleted { get; set; }

        [JsonProperty("notFound")]
        public List<string> NotFound { get; set; }
    }
}
