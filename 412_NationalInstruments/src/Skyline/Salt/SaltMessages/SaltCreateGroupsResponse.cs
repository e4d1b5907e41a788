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
    /// Salt Create Groups response message body.
    /// </summary>
    public class SaltCreateGroupsResponseBody
    {
        /// <summary>
        /// Response data for the Create Groups request.
        /// </summary>
        [JsonProperty("responseData")]
        public SaltObjects.CreateGroupsResponseData ResponseData { get; set; }

        /// <summary>
        /// Status of the response.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Salt Create Groups response message.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = SaltCreateGroupsResponse.Name)]
    public class SaltCreateGroupsResponse : ResponseMessage
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string Name = "SaltCreateGroupsResponse";

        /// <summary>
        /// One converter set for both directions keeps the response readable by the same class on
        /// the other side.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Shared by ResponseData and Status once created by the first MessageBody access.
        /// </summary>
        private SaltCreateGroupsResponseBody _body = null;

        /// <summary>
        /// Constructor to create Message instance from a GenericMessage.
        /// </summary>
        /// <param name="message">Generic message base.</param>
        public SaltCreateGroupsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor to create a correctly configured Message with parameters.
        /// </summary>
        /// <param name="routingSource">Incoming routing source to respond to.</param>
        /// <param name="responseData">Response data for the Create Groups request.</param>
        /// <param name="status">Status of the response.</param>
        public SaltCreateGroupsResponse(IRoutingSource routingSource, SaltObjects.CreateGroupsResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The requester pairs replies with requests by this id, so it must be copied from the
            // incoming request.
            CorrelationId = routingSource.CorrelationId;

            // The first assignment creates the empty body through MessageBody; Status then goes
            // into that same object.
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Constructor to create a correctly configured Message with parameters.
        /// </summary>
        /// <param name="routingSource">Incoming routing source to respond to.</param>
        /// <param name="error">An empty Error object only if the execution is successful, otherwise the
        /// Error object with a proper error code and message.</param>
        public SaltCreateGroupsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // Sets the base error only; the body stays empty and Status reads as null.
            Error = error;
        }

        /// <summary>
        /// Response data for the Create Groups request.
        /// </summary>
        [JsonIgnoreAttribute]
        public SaltObjects.CreateGroupsResponseData ResponseData
        {
            get
            {
                return MessageBody.ResponseData;
            }

            set
            {
                MessageBody.ResponseData = value;
            }
        }

        /// <summary>
        /// Status of the response.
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
        private SaltCreateGroupsResponseBody MessageBody
        {
            get
            {
                // Parsing runs once; later property writes change the cached body that is
                // serialized.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // With empty body text both fields start null rather than a parse being
                    // attempted.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new SaltCreateGroupsResponseBody();
                    }
                    else
                    {
                        // A malformed body throws from the property getter on first use.
                        _body = JsonConvert.DeserializeObject<SaltCreateGroupsResponseBody>(bodyString, _converters);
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
            // Overwrites the generic message bytes with the graphical-programming JSON form.
            var body = JsonConvert.DeserializeObject<SaltCreateGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Prepare message for serialization.
        /// </summary>
        /// <param name="generic">the GenericMessage to convert.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Expects graphical-programming JSON and restores the wire form in place.
            var body = JsonConvert.DeserializeObject<SaltCreateGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Generate a string containing body information. Must be changed manually.
        /// </summary>
        /// <returns>A string ready for logging.</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;

            // Invariant culture keeps the log text the same on every locale; new body fields must
            // be added here by hand.
            result += string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData);
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);

            return result;
        }
    }
}
