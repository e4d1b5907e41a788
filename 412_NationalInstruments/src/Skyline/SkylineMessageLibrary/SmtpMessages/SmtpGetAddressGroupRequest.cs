using System;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// object that represents the Body of the Request sent when a get occurs.
    /// </summary>
    public class SmtpGetAddressGroupRequestBody
    {
        /// <summary>
        /// The requested id is sent as the JSON string "id" and mapped to a BSON ObjectId, so it
        /// must be a valid ObjectId string.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>
    /// The GetAddressGroup request message.
    /// </summary>
    [Message(Name = SmtpGetAddressGroupRequest.Name)]
    public class SmtpGetAddressGroupRequest : RequestMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpGetAddressGroupRequest";

        /// <summary>
        /// The routing parameter for this message.
        /// </summary>
        private const string RoutingParam = "Smtp";

        /// <summary>
        /// A JsonConverter array used for converting request and response bodies,
        /// The array contains the standard set of message bus data type converters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The message body in its deserialized form.
        /// </summary>
        private SmtpGetAddressGroupRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupRequest"/> class from a generic message.
        /// </summary>
        /// <param name="message">The request message.</param>
        public SmtpGetAddressGroupRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupRequest"/> class.
        /// </summary>
        /// <param name="id">The id of the record to return.</param>
        public SmtpGetAddressGroupRequest(string id)
            : base(Name, "application/json", RoutingParam)
        {
            // The setter goes through MessageBody and creates the cached body on the spot.
            Id = id;
        }

        /// <summary>
        /// Gets or sets the Id of the record to be returned.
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
        /// Gets the message body in its deserialized form.
        /// </summary>
        [JsonIgnore]
        private SmtpGetAddressGroupRequestBody MessageBody
        {
            get
            {
                // The body is parsed on first access and cached for all later reads and writes of
                // Id.
                if (_body == null)
                {
                    string body = BodyString;
                    // An empty body yields an object with a null Id, not an exception.
                    if (string.IsNullOrEmpty(body))
                    {
                        _body = new SmtpGetAddressGroupRequestBody();
                    }
                    else
                    {
                        // Malformed JSON throws here, the first time the body is used.
                        _body = JsonConvert.DeserializeObject<SmtpGetAddressGroupRequestBody>(body, _converters);
                    }
                }

                return _body;
            }
        }

        /// <summary>
        /// Gets the body of the request in serialized form.
        /// </summary>
        /// <returns>The serialized body as a byte array.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so the bytes reflect the last Id that was set.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
    
        /// <summary>
        /// Converts the given generic message from C# format to LV format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void ToLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts the bytes in place from the default format to the LabVIEW format.
            SmtpGetAddressGroupRequestBody messageBody = JsonConvert.DeserializeObject<SmtpGetAddressGroupRequestBody>(bodyString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the given generic message from LV format to C# format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void FromLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts LabVIEW-format bytes back to the default format.
            SmtpGetAddressGroupRequestBody messageBody = JsonConvert.DeserializeObject<SmtpGetAddressGroupRequestBody>(bodyString, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        /// <summary>
        /// Returns a nicely-formatted string containing the body property values, for logging purposes.
        /// </summary>
        /// <returns>
        /// Returns a nicely-formatted string containing the body property values, for logging purposes.
        /// </returns>
        public string GetBodyLogString()
        {
            string fieldValues = string.Empty;
            fieldValues += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return fieldValues;
        }
    }
}
