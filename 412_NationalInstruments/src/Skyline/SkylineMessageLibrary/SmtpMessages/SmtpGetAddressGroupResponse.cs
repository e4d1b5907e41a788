using System;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages
{
    /// <summary>
    /// object that represents the Body of the Response sent when a get occurs.
    /// </summary>
    public class SmtpGetAddressGroupResponseBody
    {
        /// <summary>
        /// Although the property is named in the plural, it holds a single entry under the
        /// "addressGroups" key, the same key the list response uses for an array, so the two bodies
        /// are not interchangeable.
        /// </summary>
        [JsonProperty("addressGroups")]
        public SmtpAddressGroupEntry AddressGroups { get; set; }
    }

    /// <summary>
    /// The GetAddressGroup response message.
    /// </summary>
    [Message(Name = SmtpGetAddressGroupResponse.Name)]
    public class SmtpGetAddressGroupResponse : ResponseMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpGetAddressGroupResponse";

        /// <summary>
        /// A JsonConverter array used for converting request and response bodies,
        /// The array contains the standard set of message bus data type converters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The message body in its deserialized form.
        /// </summary>
        private SmtpGetAddressGroupResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupResponse"/> class from a generic message.
        /// </summary>
        /// <param name="message">The response message.</param>
        public SmtpGetAddressGroupResponse(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupResponse"/> class as the result of a successful operation.
        /// </summary>
        /// <param name="routingSource">Instance of IRoutingSource.</param>
        /// <param name="addressGroups">The Address Group returned by the query.</param>
        public SmtpGetAddressGroupResponse(IRoutingSource routingSource, SmtpAddressGroupEntry addressGroups)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Echoing the CorrelationId lets the requester pair this reply with its request.
            CorrelationId = routingSource.CorrelationId;

            // The single group found is stored in the body as passed.
            AddressGroups = addressGroups;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupResponse"/> class as the result of a failed operation.
        /// </summary>
        /// <param name="routingSource">Instance of IRoutingSource.</param>
        /// <param name="error">Error returned when the operation failed.</param>
        public SmtpGetAddressGroupResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // An error reply has no group, so the body serializes with a null entry.
            Error = error;
        }

        /// <summary>
        /// Gets or sets the Address Group returned by the query.
        /// </summary>
        [JsonIgnore]
        public SmtpAddressGroupEntry AddressGroups
        {
            get
            {
                return MessageBody.AddressGroups;
            }

            set
            {
                MessageBody.AddressGroups = value;
            }
        }

        /// <summary>
        /// Gets the message body in its deserialized form.
        /// </summary>
        [JsonIgnore]
        private SmtpGetAddressGroupResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // The body is decoded once and cached; later sets change only the cached
                    // object.
                    string body = BodyString;
                    // A missing body gives a null entry, not an empty one.
                    if (string.IsNullOrEmpty(body))
                    {
                        _body = new SmtpGetAddressGroupResponseBody();
                    }
                    else
                    {
                        _body = JsonConvert.DeserializeObject<SmtpGetAddressGroupResponseBody>(body, _converters);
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
            // Rewrites the bytes in place from the default converters into the LabVIEW format.
            SmtpGetAddressGroupResponseBody messageBody = JsonConvert.DeserializeObject<SmtpGetAddressGroupResponseBody>(bodyString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the given generic message from LV format to C# format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void FromLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // The inverse of ToLv, which restores the default-converter JSON.
            SmtpGetAddressGroupResponseBody messageBody = JsonConvert.DeserializeObject<SmtpGetAddressGroupResponseBody>(bodyString, LabviewJsonConverter.Instance);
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
            // The logged value is the entry's ToString result; null prints as empty.
            fieldValues += string.Format(CultureInfo.InvariantCulture, "AddressGroups={0} | ", AddressGroups);
            return fieldValues;
        }
    }
}
