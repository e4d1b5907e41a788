using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Linq;
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Text;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages 
{
    /// <summary>
    /// Represents a response to an update or create of an address group
    /// </summary>
    [Message(Name = Name)]
    public class SmtpUpdateOrCreateAddressGroupResponse : ResponseMessage
    {
        /// <summary>
        /// Registered under this name through the Message attribute, and the LabVIEW conversion
        /// table is keyed by the same string, so both must change together.
        /// </summary>
        public const string Name = "SmtpUpdateOrCreateAddressGroupResponse";
        private static readonly JsonConverter[] _converters = DefaultConverters;

        //Body Object for the message
        private SmtpUpdateOrCreateAddressGroupResponseBody _body;

        #region ConstructorSection

        /// <summary>
        /// Create a new ResponseMessage from a GenericMessage.
        /// </summary>
        /// <param name="message">A GenericMessage object.</param>
        public SmtpUpdateOrCreateAddressGroupResponse(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Create a response to a RequestMessage from its routing info.
        /// </summary>
        /// <remarks>DO NOT USE IF RESPONSE IS ERROR</remarks>
        /// <param name="routingSource">The request message you are trying to respond to.</param>
        /// <param name="id">The succesful identifier of the record in the database</param>
        public SmtpUpdateOrCreateAddressGroupResponse(IRoutingSource routingSource, string id)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The requester matches replies to its request by this id, so a reply without it
            // cannot be paired.
            CorrelationId = routingSource.CorrelationId;
            Id = id;
        }

        /// <summary>
        /// Create an error response to a RequestMessage from its routing info.
        /// </summary>
        /// <param name="routingSource">The request message you are trying to respond to.</param>
        /// <param name="error">The error you would like to return to requester.</param>
        public SmtpUpdateOrCreateAddressGroupResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        #endregion

        #region PropertySection

        //Properties

        /// <summary>
        /// The record identifier of the newly created/updated document.  Returns null when an error occurs.
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            get
            {
                return MessageBody.Id;
            }
            set
            {
                MessageBody.Id = value;
            }
        } 

        /// <summary>
        /// Built lazily. An empty body yields a fresh object, so setters called from a constructor
        /// work before any body text exists. Once built, the cached object is what gets serialized,
        /// and later changes to BodyString are not picked up.
        /// </summary>
        [JsonIgnore]
        private SmtpUpdateOrCreateAddressGroupResponseBody MessageBody
        {
            get
            {
                // Returning the cached body keeps values set through Id from being overwritten by
                // a second parse.
                if (_body != null) 
                    return _body;

                var bodyString = BodyString;
                _body = String.IsNullOrEmpty(bodyString) 
                    ? new SmtpUpdateOrCreateAddressGroupResponseBody() 
                    : JsonConvert.DeserializeObject<SmtpUpdateOrCreateAddressGroupResponseBody>
                        (bodyString, _converters);
                return _body;
            }
        }

        #endregion

        #region MethodSection
        //Method Implementations

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body object, so the bytes always reflect the latest property
            // values rather than the incoming text.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// A method to convert the message to labview format
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters and writes back with the LabVIEW converter,
            // replacing the body bytes in place. A null body deserializes to null and serializes
            // as the JSON literal null.
            var deserialized = JsonConvert.DeserializeObject<SmtpUpdateOrCreateAddressGroupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(deserialized, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// A method to convert from labview format
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv. Running ToLv and then FromLv should give back an equivalent
            // body only if both converters handle every field.
            var deserialized = JsonConvert.DeserializeObject<SmtpUpdateOrCreateAddressGroupResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(deserialized, _converters));
        }

        /// <summary>
        /// A method to convert to a log string
        /// </summary>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            // Reading Id here builds the body if needed, so logging a message received without a
            // body gives "Id= | ".
            body += "Id={0} | ".FormatWithInvariantCulture(Id);
            return body;
        }
        #endregion
    }
}
