using System;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// The UpdateOrCreateTemplate request message.
    /// </summary>
    [Message(Name = SmtpUpdateOrCreateTemplateRequest.Name)]
    public class SmtpUpdateOrCreateTemplateRequest : RequestMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpUpdateOrCreateTemplateRequest";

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
        private SmtpUpdateOrCreateTemplateRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpUpdateOrCreateTemplateRequest"/> class from a generic message.
        /// </summary>
        /// <param name="message">The request message.</param>
        public SmtpUpdateOrCreateTemplateRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpUpdateOrCreateTemplateRequest"/> class.
        /// </summary>
        /// <param name="templateEntry">The template entry to update or create.</param>
        public SmtpUpdateOrCreateTemplateRequest(SmtpTemplateEntry templateEntry)
            : base(Name, "application/json", RoutingParam)
        {
            // Setting the property reads MessageBody first, so a body is created on demand; this
            // constructor never parses any incoming bytes because a fresh message has no body
            // string.
            TemplateEntry = templateEntry;
        }

        /// <summary>
        /// Gets or sets the template entry to be updated or added.
        /// </summary>
        [JsonIgnore]
        public SmtpTemplateEntry TemplateEntry
        {
            get
            {
                return MessageBody.TemplateEntry;
            }

            set
            {
                MessageBody.TemplateEntry = value;
            }
        }

        /// <summary>
        /// Gets the message body in its deserialized form.
        /// </summary>
        [JsonIgnore]
        private SmtpUpdateOrCreateTemplateRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and cached; later edits through the properties change
                // this object, and GetMessageBodyAsBytes serializes it back, so BodyString is not
                // read again after the first access.
                if (_body == null)
                {
                    string body = BodyString;
                    // An empty or absent body yields a blank body object instead of a null one, so
                    // the property getters never throw on a message with no content.
                    if (string.IsNullOrEmpty(body))
                    {
                        _body = new SmtpUpdateOrCreateTemplateRequestBody();
                    }
                    else
                    {
                        // Malformed JSON makes this throw a JsonException from Newtonsoft.Json on
                        // first property access, not in the constructor.
                        _body = JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateRequestBody>(body, _converters);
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
            // Serializes the cached body with the default converters, so the bytes on the wire
            // always match the current property values.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
    
        /// <summary>
        /// Converts the given generic message from C# format to LV format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Conversion rewrites the message bytes in place; the body is decoded with the default
            // converters and re-encoded for LabVIEW, so ToLv must only be given C#-format bytes.
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            SmtpUpdateOrCreateTemplateRequestBody messageBody = JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateRequestBody>(bodyString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the given generic message from LV format to C# format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void FromLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // The reverse of ToLv: the LabVIEW converter reads and the default converters write.
            // Calling it on bytes that are already in C# format relies on the LabVIEW converter
            // accepting them.
            SmtpUpdateOrCreateTemplateRequestBody messageBody = JsonConvert.DeserializeObject<SmtpUpdateOrCreateTemplateRequestBody>(bodyString, LabviewJsonConverter.Instance);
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
            // The entry is formatted with its ToString, so the log shows whatever that type
            // produces; a null entry prints as an empty value.
            fieldValues += string.Format(CultureInfo.InvariantCulture, "TemplateEntry={0} | ", TemplateEntry);
            return fieldValues;
        }
    }
}
