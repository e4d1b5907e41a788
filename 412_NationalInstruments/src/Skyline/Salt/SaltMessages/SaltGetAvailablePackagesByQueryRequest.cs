using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Defines the body of the <see cref="SaltGetAvailablePackagesByQueryRequest"/> message
    /// </summary>
    public class SaltGetAvailablePackagesByQueryRequestBody
    {
        /// <summary>
        /// Request data for getting all available packages by query
        /// </summary>
        [JsonProperty("requestData")]
        public GetAvailablePackagesByQueryRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Message for requesting a list of available packages from a target by query.
    /// </summary>
    [Message(Name = Name)]
    public class SaltGetAvailablePackagesByQueryRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetAvailablePackagesByQueryRequest";

        /// <summary>
        /// The routing parameter for the message.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Cached body, created once and then serialized by GetMessageBodyAsBytes.
        /// </summary>
        private SaltGetAvailablePackagesByQueryRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltGetAvailablePackagesByQueryRequest"/> class
        /// </summary>
        public SaltGetAvailablePackagesByQueryRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltGetAvailablePackagesByQueryRequest"/> class.
        /// </summary>
        public SaltGetAvailablePackagesByQueryRequest(GetAvailablePackagesByQueryRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Setting through the property builds an empty body before storing the query data.
            RequestData = requestData;
        }

        /// <summary>
        /// Get/set request data for getting all available packages by query
        /// </summary>
        [JsonIgnore]
        public GetAvailablePackagesByQueryRequestData RequestData
        {
            // The first read may parse BodyString and throw if it is malformed.
            get { return MessageBody.RequestData; }

            set { MessageBody.RequestData = value; }
        }

        [JsonIgnore]
        private SaltGetAvailablePackagesByQueryRequestBody MessageBody
        {
            get
            {
                // Only the first access parses; later reads reuse _body.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // An empty body gives a body object whose RequestData is null.
                    _body = string.IsNullOrEmpty(bodyString)
                                ? new SaltGetAvailablePackagesByQueryRequestBody()
                                : JsonConvert.DeserializeObject<SaltGetAvailablePackagesByQueryRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <see cref="IMessage.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Bytes always come from the cached object, serialized with the default converters.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Serializes the GetAvailablePackageByQueryRequest for LabVIEW deserialization.
        /// </summary>
        /// <param name="generic">Generic message to be serialized.</param>
        public static void ToLv(GenericMessage generic)
        {
            // Converts bus JSON to LabVIEW JSON in place on the generic message.
            SaltGetAvailablePackagesByQueryRequestBody obj = JsonConvert.DeserializeObject<SaltGetAvailablePackagesByQueryRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Deserializes the GetAvailablePackageByQueryRequest from LabVIEW.
        /// </summary>
        /// <param name="generic">Generic message to be deserialized.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv: LabVIEW JSON back to default JSON, keeping the two directions
            // symmetric.
            SaltGetAvailablePackagesByQueryRequestBody obj = JsonConvert.DeserializeObject<SaltGetAvailablePackagesByQueryRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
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
            // The logged value relies on RequestData's ToString; a null value shows an empty value
            // after the label.
            result += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);
            return result;
        }

        // Converters
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
