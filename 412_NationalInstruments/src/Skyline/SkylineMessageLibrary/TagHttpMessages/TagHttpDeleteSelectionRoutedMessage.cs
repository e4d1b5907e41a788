/*
 * Represents a routed message whose JSON body names one selection by "id", sent with routing
 * parameter "TagHttp". The Id property reads and writes a body object created on first access from
 * the body string and cached in _body. GetMessageBodyAsBytes turns that cached object into UTF-8
 * JSON. ToLv and FromLv swap the encoding of a GenericMessage's body bytes between the default
 * converters and the LabVIEW converter.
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
    public class TagHttpDeleteSelectionRoutedMessageBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    [MessageAttribute(Name = TagHttpDeleteSelectionRoutedMessage.Name)]
    public class TagHttpDeleteSelectionRoutedMessage : RoutedMessage
    {
        public const string Name = "TagHttpDeleteSelectionRoutedMessage";
        private const string RoutingParam = "TagHttp";

        private TagHttpDeleteSelectionRoutedMessageBody _body;

        public TagHttpDeleteSelectionRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Assigning Id goes through MessageBody, which builds the body object first, so the id
        /// lives in the cached body until GetMessageBodyAsBytes serializes it.
        /// </summary>
        public TagHttpDeleteSelectionRoutedMessage(String id) : base(Name, "application/json", RoutingParam)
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
        private TagHttpDeleteSelectionRoutedMessageBody MessageBody
        {
            get
            {
                // Deserialized only while _body is still null; a message built from an empty body
                // string gets a fresh body with Id null.
                if (_body == null)
                {
                    string messageBodyString = BodyString;
                    _body = !string.IsNullOrEmpty(messageBodyString) ? JsonConvert.DeserializeObject<TagHttpDeleteSelectionRoutedMessageBody>(messageBodyString, _converters) : new TagHttpDeleteSelectionRoutedMessageBody();
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Works on the raw bytes and needs no instance: the body is parsed with the default
        /// converters, written with LabviewJsonConverter, and the result replaces BodyBytes.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
           var tagHttpDeleteSelectionRoutedMessage = JsonConvert.DeserializeObject<TagHttpDeleteSelectionRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpDeleteSelectionRoutedMessage, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
           var tagHttpDeleteSelectionRoutedMessage = JsonConvert.DeserializeObject<TagHttpDeleteSelectionRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
    
           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpDeleteSelectionRoutedMessage, _converters));
        }

        public string GetBodyLogString()
        {
            string s = string.Empty;
            s += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return s;
        }

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion
    }
}
