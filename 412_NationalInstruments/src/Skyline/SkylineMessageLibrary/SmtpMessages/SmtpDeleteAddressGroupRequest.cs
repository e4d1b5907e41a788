using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Text;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages 
{
    /// <summary>
    /// Represents the message body of a request to delete an address group.
    /// </summary>
    public class SmtpDeleteAddressGroupRequestBody
    {
        /// <summary>
        /// The id of the address group to delete
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public String Id { get; set; }

        /// <summary>
        /// Newtonsoft needs a public parameterless constructor to create the body when
        /// deserializing.
        /// </summary>
        public SmtpDeleteAddressGroupRequestBody()
        {
        }
    } 

    /// <summary>
    /// Represents a request to Delete a address group.
    /// </summary>
    [Message(Name = Name)]
    public class SmtpDeleteAddressGroupRequest : RequestMessage
    {
        /// <summary>
        /// Must match the key used in the LabVIEW conversion table.
        /// </summary>
        public const string Name = "SmtpDeleteAddressGroupRequest";
        /// <summary>
        /// A request is routed by this parameter, unlike the responses, which go to the requester's
        /// ReplyTo address.
        /// </summary>
        private const string RoutingParam = "Smtp";
        private static readonly JsonConverter[] _converters = DefaultConverters;

        //Body Object for the message
        private SmtpDeleteAddressGroupRequestBody _body;

        #region ConstructorSection

        /// <summary>
        /// Create a new RequestMessage from a GenericMessage.
        /// </summary>
        /// <param name="message">A GenericMessage object.</param>
        public SmtpDeleteAddressGroupRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Create a new Smtp delete address group request message with properties.
        /// </summary>
        /// <param name="id">The id of the address group to delete</param>
        public SmtpDeleteAddressGroupRequest( 
                        String id)
            : base(Name, "application/json", RoutingParam)
        {
            // Writes through to the lazily created body, which starts empty because a new message
            // has no body text yet.
            Id = id;
        }

        #endregion

        #region PropertySection

        //Properties

        /// <summary>
        /// The id of the address group to delete
        /// </summary>
        [JsonIgnore]
        public String Id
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
        /// Caches the parsed body. The first access decides whether it comes from BodyString or is
        /// a new empty object.
        /// </summary>
        [JsonIgnore]
        private SmtpDeleteAddressGroupRequestBody MessageBody
        {
            get
            {
                if (_body != null) 
                    return _body;

                var bodyString = BodyString;
                // An empty or null body gives an object with Id unset, not an error.
                _body = String.IsNullOrEmpty(bodyString) 
                    ? new SmtpDeleteAddressGroupRequestBody() 
                    : JsonConvert.DeserializeObject<SmtpDeleteAddressGroupRequestBody>
                        (bodyString, _converters);
                return _body;
            }
        }

        #endregion

        #region MethodSection
        //Method Implementations

        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// A method to convert the message to labview format
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            // Converts the raw bytes to the LabVIEW JSON layout. The message is changed in place,
            // so it must not be converted twice.
            var deserialized = JsonConvert.DeserializeObject<SmtpDeleteAddressGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(deserialized, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// A method to convert from labview format
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            // Reads LabVIEW-layout JSON and writes it back using the default converters.
            var deserialized = JsonConvert.DeserializeObject<SmtpDeleteAddressGroupRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(deserialized, _converters));
        }

        /// <summary>
        /// A method to convert to a log string
        /// </summary>
        public string GetBodyLogString()
        {
            var body = string.Empty;
            body += "Id={0} | ".FormatWithInvariantCulture(Id);
            return body;
        }
        #endregion
    }
}
