using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Text;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Salt Get Groups request message body.
    /// </summary>
    public class SaltGetGroupsRequestBody
    {
        /// <summary>
        /// Request data for the Get groups request.
        /// </summary>
        [JsonProperty("requestData")]
        public SaltObjects.GetGroupsRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Salt Get Groups request message.
    /// </summary>
    [NationalInstruments.Skyline.MessageBus.MessageAttribute(Name = SaltGetGroupsRequest.Name)]
    public class SaltGetGroupsRequest : RequestMessage
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string Name = "SaltGetGroupsRequest";
        /// <summary>
        /// Requests are sent by this routing parameter, while responses use the caller's ReplyTo.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Shared by parsing and serialization so the request keeps the same JSON form both ways.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonConverter[] _converters = DefaultConverters;

        /// <summary>
        /// Null until first accessed; then holds either the parsed body or a new empty one.
        /// </summary>
        private SaltGetGroupsRequestBody _body = null;

        /// <summary>
        /// Constructor to create Message instance from a GenericMessage.
        /// </summary>
        /// <param name="message">Generic message base.</param>
        public SaltGetGroupsRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Constructor to properly set required parameters.
        /// </summary>
        /// <param name="requestData">Request data for the Get groups request.</param>
        public SaltGetGroupsRequest(SaltObjects.GetGroupsRequestData requestData) : base(Name, "application/json", RoutingParam)
        {
            // Goes through MessageBody, which creates an empty body because a new message has no
            // body text.
            RequestData = requestData;
        }

        /// <summary>
        /// Request data for the Get groups request.
        /// </summary>
        [JsonIgnoreAttribute]
        public SaltObjects.GetGroupsRequestData RequestData
        {
            get
            {
                return MessageBody.RequestData;
            }

            set
            {
                MessageBody.RequestData = value;
            }
        }

        [JsonIgnoreAttribute]
        private SaltGetGroupsRequestBody MessageBody
        {
            get
            {
                // Parsed once; later changes to RequestData act on this cached object.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // Empty body text gives null RequestData instead of an error.
                    if (string.IsNullOrEmpty(bodyString))
                    {
                        _body = new SaltGetGroupsRequestBody();
                    }
                    else
                    {
                        // Malformed JSON throws on the first access of RequestData.
                        _body = JsonConvert.DeserializeObject<SaltGetGroupsRequestBody>(bodyString, _converters);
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
            // Converts the body in place to the graphical-programming form; the wire bytes are
            // replaced.
            var body = JsonConvert.DeserializeObject<SaltGetGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Prepare message for serialization.
        /// </summary>
        /// <param name="generic">the GenericMessage to convert.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv; input must already be graphical-programming JSON.
            var body = JsonConvert.DeserializeObject<SaltGetGroupsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);

            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Generate a string containing body information. Must be changed manually.
        /// </summary>
        /// <returns>A string ready for logging.</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;

            // Shows only what the request data type's ToString returns.
            result += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);

            return result;
        }
    }
}
