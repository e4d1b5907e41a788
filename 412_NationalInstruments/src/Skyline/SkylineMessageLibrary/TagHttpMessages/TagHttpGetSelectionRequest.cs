/*
 * Carries a request to fetch one selection, naming it by "id" in a JSON body and routing with
 * "TagHttp". The body is parsed lazily on first use of Id, kept in _body, and serialized back to
 * UTF-8 JSON by GetMessageBodyAsBytes. The static ToLv and FromLv are the two directions of a
 * bytes-to-bytes conversion between the default and LabVIEW JSON converter sets.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using System;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHttpMessages
{ 
    public class TagHttpGetSelectionRequestBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    [MessageAttribute(Name = TagHttpGetSelectionRequest.Name)]
    public class TagHttpGetSelectionRequest : RequestMessage
    {
        public const string Name = "TagHttpGetSelectionRequest";
        private const string RoutingParam = "TagHttp";

        private TagHttpGetSelectionRequestBody _body;

        public TagHttpGetSelectionRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// The Id setter forces MessageBody to build the body first, so the value is held in the
        /// cached body object.
        /// </summary>
        public TagHttpGetSelectionRequest(string id) : base(Name, "application/json", RoutingParam)
        {
            Id = id;
        }

        [JsonIgnore]
        public String Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        #region Internal

        [JsonIgnore]
        private TagHttpGetSelectionRequestBody MessageBody
        {
            get
            {
                // Once _body is set it is not re-read from BodyString; an empty string produces a
                // new body instead of a deserialization call.
                if (_body == null)
                {
                    string messageBodyString = BodyString;
                    _body = !string.IsNullOrEmpty(messageBodyString) ? JsonConvert.DeserializeObject<TagHttpGetSelectionRequestBody>(messageBodyString, _converters) : new TagHttpGetSelectionRequestBody();
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        public static void ToLv(GenericMessage generic)
        {
           var tagHttpGetSelectionRequest = JsonConvert.DeserializeObject<TagHttpGetSelectionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpGetSelectionRequest, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Reverse of ToLv: reads LabVIEW-format JSON and writes it with the default converters,
        /// overwriting generic.BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
           var tagHttpGetSelectionRequest = JsonConvert.DeserializeObject<TagHttpGetSelectionRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
    
           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpGetSelectionRequest, _converters));
        }

        public string GetBodyLogString()
        {
            string s = string.Empty;
            s += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return s;
        }

        /// <summary>
        /// Shared by the lazy parse, GetMessageBodyAsBytes and ToLv and FromLv, so every
        /// default-format read and write in this class uses the same converter set.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion
    }
}
