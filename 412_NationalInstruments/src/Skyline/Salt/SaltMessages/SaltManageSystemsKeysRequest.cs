using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Defines the body of the <see cref="SaltManageSystemsKeysRequest"/> message
    /// </summary>
    public class SaltManageSystemsKeysRequestBody
    {
        /// <summary>
        /// Request data for manage
        /// </summary>
        [JsonProperty("requestData")]
        public ManageKeysRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Message for requesting Salt master system to manage systems known to it.
    /// This includes signing systems requesting association with Salt master,
    /// deleting systems from the Salt master system, rejecting systems requesting
    /// association with Salt master, and deleting saltMaster's own key.
    /// </summary>
    [Message(Name = Name)]
    public class SaltManageSystemsKeysRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltManageSystemsKeysRequest";

        /// <summary>
        /// The routing parameter for the message.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Cached body, created on first access to MessageBody; RequestData writes go to it and
        /// GetMessageBodyAsBytes serializes it.
        /// </summary>
        private SaltManageSystemsKeysRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltManageSystemsKeysRequest"/> class
        /// </summary>
        public SaltManageSystemsKeysRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltManageSystemsKeysRequest"/> class.
        /// </summary>
        public SaltManageSystemsKeysRequest(ManageKeysRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Setting through the property builds an empty body first, because a freshly created
            // message has no BodyString yet.
            RequestData = requestData;
        }

        /// <summary>
        /// Get/set request data for managing system keys.
        /// </summary>
        [JsonIgnore]
        public ManageKeysRequestData RequestData
        {
            // First access parses the incoming body, so reading RequestData on a received message
            // can throw on malformed JSON.
            get { return MessageBody.RequestData; }

            set { MessageBody.RequestData = value; }
        }

        [JsonIgnore]
        private SaltManageSystemsKeysRequestBody MessageBody
        {
            get
            {
                // Parsing happens once; the cached object wins over any later BodyString.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A missing body yields a body with RequestData null rather than an exception.
                    _body = string.IsNullOrEmpty(bodyString)
                                ? new SaltManageSystemsKeysRequestBody()
                                : JsonConvert.DeserializeObject<SaltManageSystemsKeysRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <see cref="IMessage.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // The bytes always come from the cached object, not from the original body text.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Serializes the ManageKeysRequestData for LabVIEW deserialization.
        /// </summary>
        /// <param name="generic">Generic message to be serialized.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts bus JSON to LabVIEW JSON in place on the generic message; the two converter
            // sets must stay mirrored in FromLv.
            SaltManageSystemsKeysRequestBody obj = JsonConvert.DeserializeObject<SaltManageSystemsKeysRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Deserializes the ManageKeysRequestData from LabVIEW.
        /// </summary>
        /// <param name="generic">Generic message to be deserialized.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv, restoring the default-converter format the bus side expects.
            SaltManageSystemsKeysRequestBody obj = JsonConvert.DeserializeObject<SaltManageSystemsKeysRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, _converters));
        }

        /// <summary>
        /// Returns string log string containing label and then object string
        /// formatted with pipe delimiter
        /// </summary>
        /// <returns>Label and object string</returns>
        public string GetBodyLogString()
        {
            string result = string.Empty;
            // The log line relies on RequestData's ToString; a null value prints as an empty value
            // after the label.
            result += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);
            return result;
        }

        // Converters
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
