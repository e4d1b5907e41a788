using System;
using System.Collections.Generic;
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
    public class SmtpGetAddressGroupsResponseBody
    {
        /// <summary>
        /// The JSON key "addressGroups" is shared with the single-group response, but here it holds
        /// an array.
        /// </summary>
        [JsonProperty("addressGroups")]
        public List<SmtpAddressGroupEntry> AddressGroups { get; set; }
    }

    /// <summary>
    /// The GetAddressGroups response message.
    /// </summary>
    [Message(Name = SmtpGetAddressGroupsResponse.Name)]
    public class SmtpGetAddressGroupsResponse : ResponseMessage
    {
        /// <summary>
        /// The message name.
        /// </summary>
        public const string Name = "SmtpGetAddressGroupsResponse";

        /// <summary>
        /// A JsonConverter array used for converting request and response bodies,
        /// The array contains the standard set of message bus data type converters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The message body in its deserialized form.
        /// </summary>
        private SmtpGetAddressGroupsResponseBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupsResponse"/> class from a generic message.
        /// </summary>
        /// <param name="message">The response message.</param>
        public SmtpGetAddressGroupsResponse(GenericMessage message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupsResponse"/> class as the result of a successful operation.
        /// </summary>
        /// <param name="routingSource">Instance of IRoutingSource.</param>
        /// <param name="addressGroups">List of Address Groups returned by the query.</param>
        public SmtpGetAddressGroupsResponse(IRoutingSource routingSource, List<SmtpAddressGroupEntry> addressGroups)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply goes to the request's ReplyTo and carries its CorrelationId, so it can be
            // matched.
            CorrelationId = routingSource.CorrelationId;

            // The list is stored in the body as passed, not copied; a null list is serialized as
            // null, not as an empty array.
            AddressGroups = addressGroups;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmtpGetAddressGroupsResponse"/> class as the result of a failed operation.
        /// </summary>
        /// <param name="routingSource">Instance of IRoutingSource.</param>
        /// <param name="error">Error returned when the operation failed.</param>
        public SmtpGetAddressGroupsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // An error reply leaves AddressGroups null.
            Error = error;
        }

        /// <summary>
        /// Gets or sets the List of Address Groups returned by the query.
        /// </summary>
        [JsonIgnore]
        public List<SmtpAddressGroupEntry> AddressGroups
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
        private SmtpGetAddressGroupsResponseBody MessageBody
        {
            get
            {
                if (_body == null)
                {
                    // The body is parsed once and cached; after that the list returned is the live
                    // list held in the body.
                    string body = BodyString;
                    // A missing body gives a null list, not an empty one, so callers must check
                    // for null.
                    if (string.IsNullOrEmpty(body))
                    {
                        _body = new SmtpGetAddressGroupsResponseBody();
                    }
                    else
                    {
                        _body = JsonConvert.DeserializeObject<SmtpGetAddressGroupsResponseBody>(body, _converters);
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
            // Rewrites the bytes in place from the default format into LabVIEW JSON.
            SmtpGetAddressGroupsResponseBody messageBody = JsonConvert.DeserializeObject<SmtpGetAddressGroupsResponseBody>(bodyString, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the given generic message from LV format to C# format.
        /// </summary>
        /// <param name="generic">The message to be converted.</param>
        public static void FromLv(GenericMessage generic)
        {
            String bodyString = Encoding.UTF8.GetString(generic.BodyBytes);
            // Reverses ToLv for bytes that come from LabVIEW.
            SmtpGetAddressGroupsResponseBody messageBody = JsonConvert.DeserializeObject<SmtpGetAddressGroupsResponseBody>(bodyString, LabviewJsonConverter.Instance);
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
            // string.Format prints only the list's type name, not its contents.
            fieldValues += string.Format(CultureInfo.InvariantCulture, "AddressGroups={0} | ", AddressGroups);
            return fieldValues;
        }
    }
}
