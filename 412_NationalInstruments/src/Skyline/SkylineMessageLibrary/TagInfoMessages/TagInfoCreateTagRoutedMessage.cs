/*
 * Represents a routed message for creating one Tag, carried under the JSON key "newTag" and routed
 * with "TagInfo". The NewTag property reads and writes a body object that is parsed from the body
 * string the first time it is needed and cached in _body. GetMessageBodyAsBytes serializes that
 * cached body as UTF-8 JSON, and ToLv and FromLv rewrite a GenericMessage's body bytes between the
 * default converter format and the LabVIEW format.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagInfoMessages
{ 
    public class TagInfoCreateTagRoutedMessageBody
    {
        [JsonProperty("newTag")]
        public Tag NewTag { get; set; }
    }

    [MessageAttribute(Name = TagInfoCreateTagRoutedMessage.Name)]
    public class TagInfoCreateTagRoutedMessage : RoutedMessage
    {
        public const string Name = "TagInfoCreateTagRoutedMessage";
        private const string RoutingParam = "TagInfo";

        private TagInfoCreateTagRoutedMessageBody _body;

        public TagInfoCreateTagRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Setting NewTag makes MessageBody create the body first, so the tag is held in the cached
        /// body until serialization.
        /// </summary>
        public TagInfoCreateTagRoutedMessage(Tag newTag) : base(Name, "application/json", RoutingParam)
        {
            NewTag = newTag;
        }

        [JsonIgnore]
        public Tag NewTag
        {
            get { return MessageBody.NewTag; }
            set { MessageBody.NewTag = value; }
        }

        #region Internal

        [JsonIgnore]
        private TagInfoCreateTagRoutedMessageBody MessageBody
        {
            get
            {
                // An empty or null body string skips deserialization and starts with NewTag null.
                if (_body == null)
                {
                    string messageBodyString = BodyString;
                    _body = !string.IsNullOrEmpty(messageBodyString) ? JsonConvert.DeserializeObject<TagInfoCreateTagRoutedMessageBody>(messageBodyString, _converters) : new TagInfoCreateTagRoutedMessageBody();
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Round-trips through a typed body holding only NewTag, so other JSON keys are not carried
        /// across; the result overwrites BodyBytes.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
           var tagInfoCreateTagRoutedMessage = JsonConvert.DeserializeObject<TagInfoCreateTagRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagInfoCreateTagRoutedMessage, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
           var tagInfoCreateTagRoutedMessage = JsonConvert.DeserializeObject<TagInfoCreateTagRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
    
           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagInfoCreateTagRoutedMessage, _converters));
        }

        /// <summary>
        /// Reading NewTag here parses the body if it has not been parsed yet; the tag is rendered
        /// through its own ToString with the invariant culture.
        /// </summary>
        public string GetBodyLogString()
        {
            string s = string.Empty;
            s += string.Format(CultureInfo.InvariantCulture, "NewTag={0} | ", NewTag);
            return s;
        }

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion
    }
}
