using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Defines the body of the <see cref="SaltUpdateMetadataRequest"/> message
    /// </summary>
    public class SaltUpdateMetadataRequestBody
    {
        /// <summary>
        /// Request data for update metadata
        /// </summary>
        [JsonProperty("requestData")]
        public UpdateMetadataRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Message for requesting Salt master to update its saltMasterMetadata. The metadata
    /// includes a simple description, system groups and their properties for available targets.
    /// </summary>
    [Message(Name = Name)]
    public class SaltUpdateMetadataRequest : RequestMessage
    {
        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltUpdateMetadataRequest";

        /// <summary>
        /// The routing parameter for the message.
        /// </summary>
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Cached body, built on first access and serialized by GetMessageBodyAsBytes.
        /// </summary>
        private SaltUpdateMetadataRequestBody _body;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltUpdateMetadataRequest"/> class
        /// </summary>
        public SaltUpdateMetadataRequest(GenericMessage message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltUpdateMetadataRequest"/> class.
        /// </summary>
        public SaltUpdateMetadataRequest(UpdateMetadataRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Writing through the property builds a new empty body, since an outgoing message has
            // no BodyString.
            RequestData = requestData;
        }

        /// <summary>
        /// Get/set Request data for update metadata
        /// </summary>
        [JsonIgnore]
        public UpdateMetadataRequestData RequestData
        {
            // Reading can trigger a one-time parse of BodyString, which may throw on malformed
            // JSON.
            get { return MessageBody.RequestData; }

            set { MessageBody.RequestData = value; }
        }

        [JsonIgnore]
        private SaltUpdateMetadataRequestBody MessageBody
        {
            get
            {
                // The first parse is kept; BodyString is not consulted again.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // Empty or null body text gives a body with RequestData null.
                    _body = string.IsNullOrEmpty(bodyString)
                                ? new SaltUpdateMetadataRequestBody()
                                : JsonConvert.DeserializeObject<SaltUpdateMetadataRequestBody>(bodyString, _converters);
                }

                return _body;
            }
        }

        /// <see cref="IMessage.GetMessageBodyAsBytes"/>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Output always comes from the cached object serialized with the default converters.
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Serializes the UpdateMetadataRequestData for LabVIEW deserialization.
        /// </summary>
        /// <param name="generic">Generic message to be serialized.</param>
        public static void ToLv(GenericMessage generic)
        {
            SaltUpdateMetadataRequestBody obj = JsonConvert.DeserializeObject<SaltUpdateMetadataRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            // Converts the body in place from bus JSON to LabVIEW JSON; the fully qualified
            // converter name is the same type as the one the other files import.
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj, NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Deserializes the UpdateMetadataRequestData from LabVIEW.
        /// </summary>
        /// <param name="generic">Generic message to be deserialized.</param>
        public static void FromLv(GenericMessage generic)
        {
            // Mirror of ToLv; the converter used to read here must match the one ToLv writes with.
            SaltUpdateMetadataRequestBody obj = JsonConvert.DeserializeObject<SaltUpdateMetadataRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), NationalInstruments.Skyline.MessageBus.JsonConverters.LabviewJsonConverter.Instance);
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
            // Single-field log line ending in " | ", in the same shape as the other messages.
            result += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);
            return result;
        }

        // Converters
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
    }
}
