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
    /// Salt Get Groups response message body.
    /// </summary>
    public class SaltGetGroupsResponseBody
    {
        /// <summary>
        /// Response data from Get Groups request.
        /// </summary>
        [JsonProperty("responseData")]
        public SaltObjects.GetGroupsResponseData ResponseData { get; set; }

        /// <summary>
        /// An empty Error object only if the execution is successful, otherwise the
        /// Error object with a proper error code and message.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    /// <summary>
    /// Salt Get Groups response message.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = SaltGetGroupsResponse.Name)]
    public class SaltGetGroupsResponse : ResponseMessage
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string Name = "SaltGetGroupsResponse";

        /// <summary>
        /// The same converters in both directions let this class read back what it writes.
        /// </summary>
        private static readonly JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// One cached body backs both ResponseData and Status.
        /// </summary>
        private SaltGetGroupsResponseBody _body = null;

        /// <summary>
        /// Constructor to create Message instance from a GenericMessage.
        /// </summary>
        /// <param name="message">Generic message base.</param>
        public SaltGetGroupsResponse(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor to create a correctly configured Message with parameters.
        /// </summary>
        /// <param name="routingSource">Incoming routing source to respond to.</param>
        /// <param name="responseData">Response data from Get Groups request.</param>
        /// <param name="status">Status of the response.</param>
        public SaltGetGroupsResponse(IRoutingSource routingSource, SaltObjects.GetGroupsResponseData responseData, ErrorEntry status)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Copying the correlation id is what lets the requester match this reply to its
            // request.
            CorrelationId = routingSource.CorrelationId;

            // The first property write creates the empty body; the second reuses it.
            ResponseData = responseData;
            Status = status;
        }

        /// <summary>
        /// Constructor to create a correctly configured Message with parameters.
        /// </summary>
        /// <param name="routingSource">Incoming routing source to respond to.</param>
        /// <param name="error">An empty Error object only if the execution is successful, otherwise the
        /// Error object with a proper error code and message.</param>
        public SaltGetGroupsResponse(IRoutingSource routingSource, Error error)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            CorrelationId = routingSource.CorrelationId;

            // Only the base error is set here; the body fields remain null.
            Error = error;
        }

        /// <summary>
        /// Response data from Get Groups request.
        /// </summary>
        [JsonIgnoreAttribute]
        public SaltObjects.GetGroupsResponseData ResponseData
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
        private SaltGetGroupsResponseBody MessageBody
        {
            get
            {
                // Parsed at most once, so later property edits are kept and then serialized.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // With no body text a fresh body with null fields is used.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new SaltGetGroupsResponseBody();
                    }
                    else
                    {
                        // Invalid JSON makes the first property read throw.
                        _body = JsonConvert.DeserializeObject<SaltGetGroupsResponseBody>(bodyString, _converters);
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
            // Rewrites the message bytes in place into the graphical-programming form.
            var body = JsonConvert.DeserializeObject<SaltGetGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Prepare message for serialization.
        /// </summary>
        /// <param name="generic">the GenericMessage to convert.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reverse of ToLv; bytes must be graphical-programming JSON on entry.
            var body = JsonConvert.DeserializeObject<SaltGetGroupsResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Generate a string containing body information. Must be changed manually.
        /// </summary>
        /// <returns>A string ready for logging.</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;

            // Fields appear in a fixed order, each followed by " | ", and new body fields must be
            // added here by hand.
            result += string.Format(CultureInfo.InvariantCulture, "ResponseData={0} | ", ResponseData);
            result += string.Format(CultureInfo.InvariantCulture, "Status={0} | ", Status);

            return result;
        }
    }
}
