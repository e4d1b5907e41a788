/*
 * Builds or reads the reply carrying the id of a created selection, stored under the JSON key
 * "id". A reply is addressed to the requester's ReplyTo and takes its CorrelationId, and one of
 * two constructors supplies either an id or an Error. The Id property works on a body object
 * parsed lazily from the body string and cached in _body, which GetMessageBodyAsBytes serializes
 * back to UTF-8 JSON. ToLv and FromLv convert raw body bytes between the default and LabVIEW JSON
 * formats.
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
    public class TagHttpCreateSelectionResponseBody
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }

     [MessageAttribute(Name = TagHttpCreateSelectionResponse.Name)]
    public class TagHttpCreateSelectionResponse : ResponseMessage
    {
        public const string Name = "TagHttpCreateSelectionResponse";

        private TagHttpCreateSelectionResponseBody _body;

        public TagHttpCreateSelectionResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// routingSource supplies both the destination and the correlation; a null routingSource
        /// fails at routingSource.ReplyTo before the body is touched.
        /// </summary>
        public TagHttpCreateSelectionResponse(IRoutingSource routingSource, String id) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Id = id;
        }

        /// <summary>
        /// Only Error is set here; if the body is later serialized, MessageBody creates an empty
        /// body and Id is written as null.
        /// </summary>
        public TagHttpCreateSelectionResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public String Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        #region Internal

        [JsonIgnore]
        private TagHttpCreateSelectionResponseBody MessageBody
        {
            get
            {
                // The string is parsed at most once per instance; an empty body string gives a
                // body with Id null.
                if (_body == null)
                {
                    string messageBodyString = BodyString;
                    _body = !string.IsNullOrEmpty(messageBodyString) ? JsonConvert.DeserializeObject<TagHttpCreateSelectionResponseBody>(messageBodyString, _converters) : new TagHttpCreateSelectionResponseBody();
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
           var tagHttpCreateSelectionResponse = JsonConvert.DeserializeObject<TagHttpCreateSelectionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpCreateSelectionResponse, LabviewJsonConverter.Instance));
        }

        public static void FromLv(GenericMessage generic)
        {
           var tagHttpCreateSelectionResponse = JsonConvert.DeserializeObject<TagHttpCreateSelectionResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
    
           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpCreateSelectionResponse, _converters));
        }

        /// <summary>
        /// Reads Id through MessageBody, so logging a received message triggers the parse; for Id
        /// "abc" the result is "Id=abc | ".
        /// </summary>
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
