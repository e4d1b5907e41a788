using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;
using System.Globalization;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// The JSON shape is {"requestData": ...}. The wire name is fixed by JsonProperty.
    /// </summary>
    public class SaltConfigureAndUpdateMultipleFeedsRequestBody
    {
        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("requestData")]
        public ConfigureAndUpdateMultipleFeedsRequestData RequestData { get; set; }
    }

    /// <summary>
    /// A request that is always routed to the "Salt" routing parameter. Its body is parsed lazily
    /// into SaltConfigureAndUpdateMultipleFeedsRequestBody and cached.
    /// </summary>
    [Message(Name = Name)]
    public class SaltConfigureAndUpdateMultipleFeedsRequest : RequestMessage
    {
        /// <summary>
        /// The name of the ConfigureAndUpdateMultipleFeedsRequestData
        /// </summary>
        public const string Name = "SaltConfigureAndUpdateMultipleFeedsRequest";
        // SendTo is Routing-Param
        // API path is /messages/{sendTo}/{routing-Param} [new] -> /messages/Salt-Engine-1/Salt  
        // Message Bus path is /message/{ROUTING_key} -> for eg /messages/Salt
        private const string RoutingParam = "Salt";
        /// <summary>
        /// These converters are used for all non-LabVIEW reads and writes of the body.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Stays null until the first access of MessageBody.
        /// </summary>
        private SaltConfigureAndUpdateMultipleFeedsRequestBody _body;

        /// <summary>
        /// This is used to deserialize the message in the C# receiver.
        /// </summary>
        /// <param name="message">The JSON representation of the message.</param>
        public SaltConfigureAndUpdateMultipleFeedsRequest(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Sets RequestData through the cached body, which starts empty because no body string
        /// exists yet.
        /// </summary>
        public SaltConfigureAndUpdateMultipleFeedsRequest(ConfigureAndUpdateMultipleFeedsRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            this.RequestData = requestData;
        }

        /// <summary>
        /// Gets or sets the value for [Description("This object contains the list of feed descriptor represented as an array with feedPath, feedValues and timestamp")].
        /// </summary>
        [JsonIgnore]
        public ConfigureAndUpdateMultipleFeedsRequestData RequestData
        {
            get { return this.MessageBody.RequestData; }
            set { this.MessageBody.RequestData = value; }
        }

        /// <summary>
        /// Gets the message body, deserializing if deserialization has not been previously performed.
        /// </summary>
        [JsonIgnore]
        private SaltConfigureAndUpdateMultipleFeedsRequestBody MessageBody
        {
            get
            {
                // The body is parsed once. An empty or null body string gives a body with null
                // RequestData instead of an error.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    _body = String.IsNullOrEmpty(bodyString) ?
                        new SaltConfigureAndUpdateMultipleFeedsRequestBody() :
                        JsonConvert.DeserializeObject<SaltConfigureAndUpdateMultipleFeedsRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Writes the cached body, so a RequestData set after construction is what gets sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this.MessageBody, _converters));
        }

        /// <summary>
        /// Converts the bodybytes from to LabVIEW compatible
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Null BodyBytes throws. The bytes are replaced in place with LabVIEW-form JSON.
            SaltConfigureAndUpdateMultipleFeedsRequestBody payloadMessage =
                JsonConvert.DeserializeObject<SaltConfigureAndUpdateMultipleFeedsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Converts the bodybytes from LabVIEW compatible to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // The inverse of ToLv, which writes default-form JSON back into BodyBytes.
            SaltConfigureAndUpdateMultipleFeedsRequestBody payloadMessage =
                JsonConvert.DeserializeObject<SaltConfigureAndUpdateMultipleFeedsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payloadMessage, _converters));
        }

        public string GetBodyLogString()
        {
            // RequestData is formatted with ToString, and null prints as empty.
            string logString = string.Empty +
                  string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);
            return logString;
        }
    }

    /// <summary>
    /// The reply body carries only a status, serialized as {"status": ...}.
    /// </summary>
    public class SaltConfigureAndUpdateMultipleFeedsResponseBody
    {
        /// <summary>
        /// Gets or sets the JSON names.
        /// </summary>
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }
}
