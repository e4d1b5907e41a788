/*
 * Wraps the reply to a get-selection request, whose JSON body holds one Selection under
 * "selection". Replies are addressed to the requester's ReplyTo and copy its CorrelationId,
 * carrying either the selection or an Error. The Selection property works on a body parsed from
 * the body string on first use and cached in _body, and GetMessageBodyAsBytes serializes that
 * cached body to UTF-8 JSON. ToLv and FromLv convert body bytes between the default and LabVIEW
 * converter formats.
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
    public class TagHttpGetSelectionResponseBody
    {
        [JsonProperty("selection")]
        public Selection Selection { get; set; }
    }

     [MessageAttribute(Name = TagHttpGetSelectionResponse.Name)]
    public class TagHttpGetSelectionResponse : ResponseMessage
    {
        public const string Name = "TagHttpGetSelectionResponse";

        private TagHttpGetSelectionResponseBody _body;

        public TagHttpGetSelectionResponse(GenericMessage message) : base(message)
        {
        }

        public TagHttpGetSelectionResponse(IRoutingSource routingSource, Selection selection) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Selection = selection;
        }

        /// <summary>
        /// Error path: the body is not touched, so a later serialization writes an empty body whose
        /// selection is null.
        /// </summary>
        public TagHttpGetSelectionResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public Selection Selection
        {
            get { return MessageBody.Selection; }
            set { MessageBody.Selection = value; }
        }

        #region Internal

        [JsonIgnore]
        private TagHttpGetSelectionResponseBody MessageBody
        {
            get
            {
                // The first access decides the body; a response built from a GenericMessage with
                // an empty body string reads Selection as null.
                if (_body == null)
                {
                    string messageBodyString = BodyString;
                    _body = !string.IsNullOrEmpty(messageBodyString) ? JsonConvert.DeserializeObject<TagHttpGetSelectionResponseBody>(messageBodyString, _converters) : new TagHttpGetSelectionResponseBody();
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Decodes UTF-8 bytes to a body object with the default converters and writes it back with
        /// LabviewJsonConverter, replacing BodyBytes on the same GenericMessage.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
           var tagHttpGetSelectionResponse = JsonConvert.DeserializeObject<TagHttpGetSelectionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpGetSelectionResponse, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
           var tagHttpGetSelectionResponse = JsonConvert.DeserializeObject<TagHttpGetSelectionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
    
           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpGetSelectionResponse, _converters));
        }

        /// <summary>
        /// Formats with the invariant culture; a null Selection renders as "Selection= | ".
        /// </summary>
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
