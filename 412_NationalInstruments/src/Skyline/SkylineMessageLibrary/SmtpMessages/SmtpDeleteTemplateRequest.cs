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
    /// object that represents the Body of the Request sent when a delete occurs.
    /// </summary>
    public class SmtpDeleteTemplateRequestBody
    {
        /// <summary>
        /// The id travels in JSON as the string "id" and is mapped to a BSON ObjectId in storage,
        /// so it has to be a valid ObjectId hex string.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>
    /// The DeleteTemplate request message.
    /// </summary>
    [Message(Name = SmtpDeleteTemplateRequest.Name)]
    public class SmtpDeleteTemplateRequest : RequestMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpDeleteTemplateRequest";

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
        private SmtpDeleteTemplateRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpDeleteTemplateRequest"/> class from a generic message.
        /// </summary>
        /// <param name="message">The request message.</param>
        public SmtpDeleteTemplateRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpDeleteTemplateRequest"/> class.
        /// </summary>
        /// <param name="id">The id of the record to delete.</param>
        public SmtpDeleteTemplateRequest(string id)
            : base(Name, "application/json", RoutingParam)
        {
            // Only the Id is sent; the record is selected by that Id alone.
            Id = id;
        }

        /// <summary>
        /// Gets or sets the Id of the record to be deleted.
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
        private SmtpDeleteTemplateRequestBody MessageBody
        {
            get
            {
                // The body is parsed on first access and then cached, so later changes to Id are
                // what get serialized.
                if (_body == null)
                {
                    string body = BodyString;
                    // An empty body gives a blank object whose Id is null instead of failing.
                    if (string.IsNullOrEmpty(body))
                    {
                        _body = new SmtpDeleteTemplateRequestBody();
                    }
                    else
                    {
                        // Invalid JSON throws here on first access to Id.
                        _body = JsonConvert.DeserializeObject<SmtpDeleteTemplateRequestBody>(body, _converters);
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
            // Writes the cached body with the default converters.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
    
        /// <summary>
        /// Converts the given generic message from C# format to LV format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void ToLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts the message bytes in place into the LabVIEW format; the input must be in C#
            // format.
            SmtpDeleteTemplateRequestBody messageBody = JsonConvert.DeserializeObject<SmtpDeleteTemplateRequestBody>(bodyString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the given generic message from LV format to C# format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void FromLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Converts LabVIEW-format bytes back into the format that MessageBody parses.
            SmtpDeleteTemplateRequestBody messageBody = JsonConvert.DeserializeObject<SmtpDeleteTemplateRequestBody>(bodyString, LabviewJsonConverter.Instance);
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
