/*
 * Wraps the reply to a request for many selections, holding a List<Selection> in the body. It
 * takes ReplyTo and CorrelationId from the routing source and carries either the list or an Error.
 * The Selections property reads and writes through a body object parsed once from the body string
 * and kept in _body; GetMessageBodyAsBytes serializes that object to UTF-8 JSON. ToLv and FromLv
 * rewrite body bytes between the default converters and the LabVIEW converter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagHttpMessages
{ 
     [MessageAttribute(Name = TagHttpGetSelectionsResponse.Name)]
    public class TagHttpGetSelectionsResponse : ResponseMessage
    {
        public const string Name = "TagHttpGetSelectionsResponse";

        private TagHttpGetSelectionsResponseBody _body;

        public TagHttpGetSelectionsResponse(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// No check is made on the list; a null or empty list is stored through the setter like any
        /// other.
        /// </summary>
        public TagHttpGetSelectionsResponse(IRoutingSource routingSource, List<Selection> selections) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Selections = selections;
        }

        public TagHttpGetSelectionsResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        [JsonIgnore]
        public List<Selection> Selections
        {
            get { return MessageBody.Selections; }
            set { MessageBody.Selections = value; }
        }

        #region Internal

        [JsonIgnore]
        private TagHttpGetSelectionsResponseBody MessageBody
        {
            get
            {
                // Parsed only on first access; an empty body string yields a new
                // TagHttpGetSelectionsResponseBody from its own constructor instead of a parse.
                if (_body == null)
                {
                    string messageBodyString = BodyString;
                    _body = !string.IsNullOrEmpty(messageBodyString) ? JsonConvert.DeserializeObject<TagHttpGetSelectionsResponseBody>(messageBodyString, _converters) : new TagHttpGetSelectionsResponseBody();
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
           var tagHttpGetSelectionsResponse = JsonConvert.DeserializeObject<TagHttpGetSelectionsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpGetSelectionsResponse, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv: the LabVIEW-format JSON is read with LabviewJsonConverter and rewritten
        /// with the default converters into BodyBytes.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
           var tagHttpGetSelectionsResponse = JsonConvert.DeserializeObject<TagHttpGetSelectionsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
    
           generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(tagHttpGetSelectionsResponse, _converters));
        }

        /// <summary>
        /// Formats the list object itself through string.Format rather than its elements one by
        /// one; reading Selections here triggers the lazy parse.
        /// </summary>
        public string GetBodyLogString()
        {
            string s = string.Empty;
            s += string.Format(CultureInfo.InvariantCulture, "Selections={0} | ", Selections);
            return s;
        }

        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        #endregion
    }
}
