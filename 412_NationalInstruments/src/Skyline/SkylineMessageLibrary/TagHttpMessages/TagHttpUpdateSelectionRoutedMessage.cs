/*
 * Represents a routed message carrying an updated Selection under the JSON key "selection", routed
 * with "TagHttp". The constructor and the Selection property both go through a body object that is
 * deserialized from the body string on first use and then cached in _body. GetMessageBodyAsBytes
 * serializes the cached body, so any change made through Selection after construction is what goes
 * out. ToLv and FromLv convert the body bytes of a GenericMessage between the default and LabVIEW
 * JSON formats.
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

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHttpMessages
{ 
    /// <summary>
    /// Body shape; Selection is null when the key is absent from incoming JSON.
    /// </summary>
    public class TagHttpUpdateSelectionRoutedMessageBody
    {
        [JsonProperty("selection")]
        public Selection Selection { get; set; }
    }

    [MessageAttribute(Name = TagHttpUpdateSelectionRoutedMessage.Name)]
    public class TagHttpUpdateSelectionRoutedMessage : RoutedMessage
    {
        public const string Name = "TagHttpUpdateSelectionRoutedMessage";
        private const string RoutingParam = "TagHttp";

        private TagHttpUpdateSelectionRoutedMessageBody _body;

        public TagHttpUpdateSelectionRoutedMessage(GenericMessage message) : base(message)
        {
        }

        public TagHttpUpdateSelectionRoutedMessage(Selection selection) : base(Name, "application/json", RoutingParam)
        {
            Selection = selection;
        }

        [JsonIgnore]
        public Selection Selection
        {
            get { return MessageBody.Selection; }
            set { MessageBody.Selection = value; }
        }

        #region Internal

        [JsonIgnore]
        private TagHttpUpdateSelectionRoutedMessageBody MessageBody
        {
            get
            {
                // Lazy, one-time parse; with an empty body string a fresh body is used so
                // Selection can still be assigned.
                if (_body == null)
                {
                    string messageBodyString = BodyString;
                    _body = !string.IsNullOrEmpty(messageBodyString) ? JsonConvert.DeserializeObject<TagHttpUpdateSelectionRoutedMessageBody>(messageBodyString, _converters) : new TagHttpUpdateSelectionRoutedMessageBody();
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Static, so it runs on a GenericMessage without building this wrapper; the body passes
        /// through a typed object holding only Selection, so other JSON keys are not carried
        /// across.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
           var tagHttpUpdateSelectionRoutedMessage = JsonConvert.DeserializeObject<TagHttpUpdateSelectionRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpUpdateSelectionRoutedMessage, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
           var tagHttpUpdateSelectionRoutedMessage = JsonConvert.DeserializeObject<TagHttpUpdateSelectionRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
    
           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpUpdateSelectionRoutedMessage, _converters));
        }

        public string GetBodyLogString()
        {
            string s = string.Empty;
            s += string.Format(CultureInfo.InvariantCulture, "Selection={0} | ", Selection);
            return s;
        }

        /// <summary>
        /// Default converter set used for every default-format read and write in this class.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion
    }
}
