using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Salt Configure and Update Multiple feeds response message.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = SaltConfigureAndUpdateMultipleFeedsResponse.Name)]
    public class SaltConfigureAndUpdateMultipleFeedsResponse : ResponseMessage
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string Name = "SaltConfigureAndUpdateMultipleFeedsResponse";

        /// <summary>
        /// The same converter set is used in both directions on the wire, so a body serialized here
        /// can be read back by the deserializing calls below.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Stays null until the first access of MessageBody, which decides whether the body comes
        /// from incoming bytes or starts empty.
        /// </summary>
        private SaltConfigureAndUpdateMultipleFeedsResponseBody _body = null;

        /// <summary>
        /// Constructor to create Message instance from a GenericMessage.
        /// </summary>
        /// <param name="message">Generic message base.</param>
        public SaltConfigureAndUpdateMultipleFeedsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor to create a correctly configured Message with parameters.
        /// </summary>
        /// <param name="routingSource">Incoming routing source to respond to.</param>
        /// <param name="status">An empty Error object only if the execution is successful, otherwise the
        /// Error object with a proper error code and message.</param>
        public SaltConfigureAndUpdateMultipleFeedsResponse(IRoutingSource routingSource, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id lets the requester match this response to its request;
            // without it the reply reaches ReplyTo but cannot be paired.
            CorrelationId = routingSource.CorrelationId;

            Status = status;
        }

        /// <summary>
        /// Constructor to create a correctly configured Message with parameters.
        /// </summary>
        /// <param name="routingSource">Incoming routing source to respond to.</param>
        /// <param name="error">An empty Error object only if the execution is successful, otherwise the
        /// Error object with a proper error code and message.</param>
        public SaltConfigureAndUpdateMultipleFeedsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // This sets the base message error, not the body Status, so a response built this way
            // leaves Status unset in the body.
            Error = error;
        }

        /// <summary>
        /// An empty Error object only if the execution is successful, otherwise the
        /// Error object with a proper error code and message.
        /// </summary>
        [JsonIgnoreAttribute]
        public ErrorEntry Status
        {
            get
            {
                return MessageBody.Status;
            }

            set
            {
                MessageBody.Status = value;
            }
        }

        [JsonIgnoreAttribute]
        private SaltConfigureAndUpdateMultipleFeedsResponseBody MessageBody
        {
            get
            {
                // Parsing happens once; later changes through Status act on the cached object and
                // are what GetMessageBodyAsBytes writes out.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A message built from parameters has no body text yet, so an empty body
                    // object is made instead of parsing an empty string.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new SaltConfigureAndUpdateMultipleFeedsResponseBody();
                    }
                    else
                    {
                        // Malformed JSON throws here from the property getter, so the first read
                        // of Status can raise a deserialization error.
                        _body = JsonConvert.DeserializeObject<SaltConfigureAndUpdateMultipleFeedsResponseBody>(bodyString, _converters);
                    }
                }
                return _body;
            }
        }

        /// <summary>
        /// Serialize the body instance to bytes to be sent on the wire.
        /// </summary>
        /// <returns>The serialized body as bytes.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Post message deserialization function, called by MessageBus when type not known.
        /// </summary>
        /// <param name="generic">the GenericMessage to translate.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Reads the wire form with the default converters and rewrites the bytes in place with
            // the graphical-programming converter; the generic message is changed, not copied.
            var body = JsonConvert.DeserializeObject<SaltConfigureAndUpdateMultipleFeedsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Prepare message for serialization.
        /// </summary>
        /// <param name="generic">the GenericMessage to convert.</param>
        public static void FromLv(GenericMessage generic)
        {
            // The reverse of ToLv: bytes must already be in the graphical-programming form, and
            // they leave in the wire form.
            var body = JsonConvert.DeserializeObject<SaltConfigureAndUpdateMultipleFeedsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Generate a string containing body information. Must be changed manually.
        /// </summary>
        /// <returns>A string ready for logging.</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;

            // Invariant culture keeps the log text the same on every machine locale; each field
            // ends with " | " so further fields can be appended.
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);

            return result;
        }
    }
}
