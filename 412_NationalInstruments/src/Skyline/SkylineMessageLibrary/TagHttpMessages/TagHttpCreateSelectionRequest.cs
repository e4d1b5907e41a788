/*
 * Wraps a message whose JSON body carries one Selection under the key "selection", sent with
 * routing parameter "TagHttp". The Selection property reads and writes a body object that is
 * parsed from the message's body string the first time it is needed and then kept in _body.
 * GetMessageBodyAsBytes writes that same cached object back out as UTF-8 JSON. The static ToLv and
 * FromLv rewrite a GenericMessage's body bytes in place, converting between the default converter
 * format and the LabVIEW converter format.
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
    /// JSON shape of the body; a missing "selection" key leaves Selection null.
    /// </summary>
    public class TagHttpCreateSelectionRequestBody
    {
        [JsonProperty("selection")]
        public Selection Selection { get; set; }
    }

    [MessageAttribute(Name = TagHttpCreateSelectionRequest.Name)]
    public class TagHttpCreateSelectionRequest : RequestMessage
    {
        public const string Name = "TagHttpCreateSelectionRequest";
        private const string RoutingParam = "TagHttp";

        private TagHttpCreateSelectionRequestBody _body;

        public TagHttpCreateSelectionRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The setter goes through MessageBody, so the body object exists before the selection is
        /// stored in it.
        /// </summary>
        public TagHttpCreateSelectionRequest(Selection selection) : base(Name, "application/json", RoutingParam)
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
        private TagHttpCreateSelectionRequestBody MessageBody
        {
            get
            {
                // Parsed once; later reads and writes hit the cached object, so changes made
                // through Selection are what GetMessageBodyAsBytes serializes. An empty or null
                // body string yields an empty body instead of a parse.
                if (_body == null)
                {
                    string messageBodyString = BodyString;
                    _body = !string.IsNullOrEmpty(messageBodyString) ? JsonConvert.DeserializeObject<TagHttpCreateSelectionRequestBody>(messageBodyString, _converters) : new TagHttpCreateSelectionRequestBody();
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Decodes with the default converters and re-encodes with the LabVIEW converter; FromLv
        /// does the reverse.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
           var tagHttpCreateSelectionRequest = JsonConvert.DeserializeObject<TagHttpCreateSelectionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpCreateSelectionRequest, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
           var tagHttpCreateSelectionRequest = JsonConvert.DeserializeObject<TagHttpCreateSelectionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
    
           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpCreateSelectionRequest, _converters));
        }

        public string GetBodyLogString()
        {
            string s = string.Empty;
            s += string.Format(CultureInfo.InvariantCulture, "Selection={0} | ", Selection);
            return s;
        }

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion
    }
}
