using System;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// object that represents the Body of the Response sent when a update or create occurs.
    /// </summary>
    public class SmtpUpdateOrCreateTemplateResponseBody
    {
        /// <summary>
        /// Id is exchanged as a JSON string named "id" but is mapped to a BSON ObjectId when
        /// stored, so it must be a 24-digit hex ObjectId string or BSON serialization will fail.
        /// </summary>
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set; }
    }

    /// <summary>
    /// The UpdateOrCreateTemplate response message.
    /// </summary>
    [Message(Name = SmtpUpdateOrCreateTemplateResponse.Name)]
    public class SmtpUpdateOrCreateTemplateResponse : ResponseMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpUpdateOrCreateTemplateResponse";

        /// <summary>
        /// A JsonConverter array used for converting request and response bodies,
        /// The array contains the standard set of message bus data type converters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The message body in its deserialized form.
        /// </summary>
        private SmtpUpdateOrCreateTemplateResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpUpdateOrCreateTemplateResponse"/> class from a generic message.
        /// </summary>
        /// <param name="message">The response message.</param>
        public SmtpUpdateOrCreateTemplateResponse(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpUpdateOrCreateTemplateResponse"/> class as the result of a successful operation.
        /// </summary>
        /// <param name="routingSource">Instance of IRoutingSource.</param>
        /// <param name="id">The Id object returned when the record has been updated or created.</param>
        public SmtpUpdateOrCreateTemplateResponse(IRoutingSource routingSource, string id)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the CorrelationId lets the requester match this reply to its request; the
            // reply is addressed to the request's ReplyTo.
            CorrelationId = routingSource.CorrelationId;

            // The success reply carries only the Id of the stored record.
            Id = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpUpdateOrCreateTemplateResponse"/> class as the result of a failed operation.
        /// </summary>
        /// <param name="routingSource">Instance of IRoutingSource.</param>
        /// <param name="error">Error returned when the operation failed.</param>
        public SmtpUpdateOrCreateTemplateResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // A failed reply carries the Error and no Id; the body then serializes with a null id.
            CorrelationId = routingSource.CorrelationId;

            Error = error;
        }

        /// <summary>
        /// Gets or sets the Id of the record.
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
        private SmtpUpdateOrCreateTemplateResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // The body is decoded once and cached, so Id reflects later sets rather than
                    // the original bytes.
                    string body = BodyString;
                    // A reply with no body still gives a usable object whose Id is null.
                    if (string.IsNullOrEmpty(body))
                    {
                        _body = new SmtpUpdateOrCreateTemplateResponseBody();
                    }
                    else
                    {
                        _body = JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateResponseBody>(body, _converters);
                    }
                }

                return _body;
            }
        }

        /// <summary>
        /// Gets the body of the response in serialized form.
        /// </summary>
        /// <returns>The serialized body as a byte array.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Converts the given generic message from C# format to LV format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void ToLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // The bytes are rewritten in place from default-converter JSON into the LabVIEW
            // format.
            SmtpUpdateOrCreateTemplateResponseBody messageBody = JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateResponseBody>(bodyString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the given generic message from LV format to C# format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void FromLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // The reverse direction, LabVIEW JSON back into the default format that MessageBody
            // expects.
            SmtpUpdateOrCreateTemplateResponseBody messageBody = JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateResponseBody>(bodyString, LabviewJsonConverter.Instance);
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
            // A null Id prints as empty, as in an error reply.
            fieldValues += string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id);
            return fieldValues;
        }
    }
}
