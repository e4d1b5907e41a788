using System;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// object that represents the Body of the Request sent when a update or create occurs.
    /// </summary>
    public class SmtpUpdateOrCreateAddressGroupRequestBody
    {
        /// <summary>
        /// The JSON key is singular here, "addressGroup", unlike the "addressGroups" key used by
        /// the get responses.
        /// </summary>
        [JsonProperty("addressGroup")]
        public SmtpAddressGroupEntry AddressGroup { get; set; }
    }

    /// <summary>
    /// The UpdateOrCreateAddressGroup request message.
    /// </summary>
    [Message(Name = SmtpUpdateOrCreateAddressGroupRequest.Name)]
    public class SmtpUpdateOrCreateAddressGroupRequest : RequestMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpUpdateOrCreateAddressGroupRequest";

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
        private SmtpUpdateOrCreateAddressGroupRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpUpdateOrCreateAddressGroupRequest"/> class from a generic message.
        /// </summary>
        /// <param name="message">The request message.</param>
        public SmtpUpdateOrCreateAddressGroupRequest(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpUpdateOrCreateAddressGroupRequest"/> class.
        /// </summary>
        /// <param name="addressGroup">The address group to update or create.</param>
        public SmtpUpdateOrCreateAddressGroupRequest(SmtpAddressGroupEntry addressGroup)
            : base(Name, "application/json", RoutingParam)
        {
            // The group is put into the cached body; whether the service updates or creates is
            // left to the receiver.
            AddressGroup = addressGroup;
        }

        /// <summary>
        /// Gets or sets the address group to be updated or added.
        /// </summary>
        [JsonIgnore]
        public SmtpAddressGroupEntry AddressGroup
        {
            get
            {
                return MessageBody.AddressGroup;
            }

            set
            {
                MessageBody.AddressGroup = value;
            }
        }

        /// <summary>
        /// Gets the message body in its deserialized form.
        /// </summary>
        [JsonIgnore]
        private SmtpUpdateOrCreateAddressGroupRequestBody MessageBody
        {
            get
            {
                // The body is parsed on first access and cached; later edits through AddressGroup
                // are what get sent.
                if (_body == null)
                {
                    string body = BodyString;
                    // An empty body gives an object whose AddressGroup is null instead of
                    // throwing.
                    if (string.IsNullOrEmpty(body))
                    {
                        _body = new SmtpUpdateOrCreateAddressGroupRequestBody();
                    }
                    else
                    {
                        // Invalid JSON throws here on first access to AddressGroup.
                        _body = JsonConvert.DeserializeObject<SmtpUpdateOrCreateAddressGroupRequestBody>(body, _converters);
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
            // Serializes the current cached body with the default converters.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }
    
        /// <summary>
        /// Converts the given generic message from C# format to LV format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void ToLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // The bytes are rewritten in place from C# format to LabVIEW format.
            SmtpUpdateOrCreateAddressGroupRequestBody messageBody = JsonConvert.DeserializeObject<SmtpUpdateOrCreateAddressGroupRequestBody>(bodyString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the given generic message from LV format to C# format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void FromLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // LabVIEW JSON is read and written back in the default format that MessageBody parses.
            SmtpUpdateOrCreateAddressGroupRequestBody messageBody = JsonConvert.DeserializeObject<SmtpUpdateOrCreateAddressGroupRequestBody>(bodyString, LabviewJsonConverter.Instance);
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
            // Logs the entry through its ToString; null prints as empty.
            fieldValues += string.Format(CultureInfo.InvariantCulture, "AddressGroup={0} | ", AddressGroup);
            return fieldValues;
        }
    }
}
