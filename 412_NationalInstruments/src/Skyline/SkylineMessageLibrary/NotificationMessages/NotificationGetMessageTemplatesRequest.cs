/*
 * Builds a request for message templates by id, routed with the "Notification" routing constant.
 * The Ids list lives in a body object that is parsed from the message's body string on first
 * access and then cached. A request wrapped from a GenericMessage therefore reads its ids from the
 * received JSON, while a new request stores the caller's list. GetMessageBodyAsBytes turns the
 * cached body into UTF-8 JSON with the default converters.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.NotificationMessages
{
    [Message(Name = Name)]
    public class NotificationGetMessageTemplatesRequest : RequestMessage
    {
        public const string Name = "NotificationGetMessageTemplatesRequest";
        private const string RoutingParam = "Notification";

        public NotificationGetMessageTemplatesRequest(GenericMessage message) : base(message)
        {
        }

        public NotificationGetMessageTemplatesRequest(List<string> ids) : base(Name, "application/json", RoutingParam)
        {
            // The list is stored by reference, so edits made to it before GetMessageBodyAsBytes
            // runs appear in the JSON.
            Ids = ids;
        }

        [JsonIgnore]
        public List<string> Ids
        {
            get { return MessageBody.Ids; }
            set { MessageBody.Ids = value; }
        }

        [JsonIgnore]
        private NotificationGetMessageTemplatesRequestBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    var bodyStr = this.BodyString;
                    // An empty body string gives a body whose Ids is null.
                    _body = string.IsNullOrEmpty(bodyStr) ? new NotificationGetMessageTemplatesRequestBody() : JsonConvert.DeserializeObject<NotificationGetMessageTemplatesRequestBody>(bodyStr, _converters);
                }

                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        private NotificationGetMessageTemplatesRequestBody _body;

        private static readonly JsonConverter[] _converters = DefaultConverters;

        public static void ToLv(GenericMessage generic)
        {
            // Round-trips the JSON through NotificationGetMessageTemplatesRequestBody, so only the
            // "ids" key survives the switch to the LabVIEW converter.
            var body = JsonConvert.DeserializeObject<NotificationGetMessageTemplatesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
            var body = JsonConvert.DeserializeObject<NotificationGetMessageTemplatesRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        public string GetBodyLogString()
        {
            // Uses the invariant culture so the text does not depend on the thread's locale.
            return string.Empty + string.Format(CultureInfo.InvariantCulture, "Ids={0} | ", Ids);
        }
    }
}
