using System;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.Salt.SaltObjects;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    #region SaltRegisterSystemsRequest

    /// <summary>
    /// Message body container for SaltRegisterSystemsMessage
    /// </summary>
    public class SaltRegisterSystemsRequestBody
    {
        [JsonProperty("requestData")]
        public RegisterSystemsRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Message class for SaltRegisterSystemsMessage request
    /// </summary>
    [Message(Name = Name)]
    public class SaltRegisterSystemsRequest : RequestMessage
    {
        /// <summary>
        /// The bus maps incoming messages to this class by this name.
        /// </summary>
        public const string Name = "SaltRegisterSystemsRequest";
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Converters for messages with no custom structure
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The message body.
        /// </summary>
        private SaltRegisterSystemsRequestBody _body;

        /// <summary>
        /// Create a new GenericMessage to hold this message
        /// Used by messaging infrastructure to unpack into message
        /// </summary>
        /// <param name="message"></param>
        public SaltRegisterSystemsRequest(GenericMessage message)
            : base(message)
        {
            //do nothing
        }

        /// <summary>
        /// Public constructor for a SaltRegisterSystemsRequest
        /// </summary>
        /// <param name="requestData"></param>
        public SaltRegisterSystemsRequest(RegisterSystemsRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Stored through the lazily created body, which starts empty when no body string
            // exists.
            RequestData = requestData;
        }
        
        #region Payload Properties

        /// <summary>
        /// RequestData object
        /// </summary>
        [JsonIgnore]
        public RegisterSystemsRequestData RequestData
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
        #endregion Payload properties

        /// <summary>
        /// The Message Body
        /// </summary>
        [JsonIgnore]
        private SaltRegisterSystemsRequestBody MessageBody
        {
            get
            {
                // Parsed once and cached, so later BodyString changes are not reflected.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // Empty or null body text yields an empty body with RequestData null.
                    _body = string.IsNullOrEmpty(bodyString) ?
                        new SaltRegisterSystemsRequestBody() :
                        JsonConvert.DeserializeObject<SaltRegisterSystemsRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Get body as bytes to set Generic Message BodyBytes
        /// </summary>
        /// <returns></returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        /// <summary>
        /// Convert C# to LabVIEW-Friendly Json
        /// </summary>
        /// <param name="generic"></param>
        public static void ToLv(GenericMessage generic)
        {
            // Both converter sets must agree on fields, or data is lost when converting to LabVIEW
            // form.
            SaltRegisterSystemsRequestBody body = JsonConvert.DeserializeObject<SaltRegisterSystemsRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Convert LabVIEW-Friendly Json to C#
        /// </summary>
        /// <param name="generic"></param>
        public static void FromLv(GenericMessage generic)
        {
            // Inverse of ToLv: parse LabVIEW JSON, write it back with the C# converters.
            SaltRegisterSystemsRequestBody body = JsonConvert.DeserializeObject<SaltRegisterSystemsRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, _converters));
        }

        /// <summary>
        /// Get the string representation of the body contents
        /// </summary>
        /// <returns></returns>
        public string GetBodyLogString()
        {
            // Invariant culture keeps log text independent of machine locale.
            var result = String.Empty
                + String.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData)
                ;
            return result;
        }
    }

    #endregion SaltRegisterSystemsRequest
    #region SaltRegisterSystemsResponse

    /// <summary>
    /// Message body container for SaltRegisterSystemsMessage
    /// </summary>
    public class SaltRegisterSystemsResponseBody
    {
        /// <summary>
        /// These names are the wire contract with LabVIEW peers and match the other response
        /// bodies.
        /// </summary>
        [JsonProperty("responseData")]
        public RegisterSystemsResponseData ResponseData { get; set; }
        [JsonProperty("status")]
        public ErrorEntry Status { get; set; }
    }

    #endregion SaltRegisterSystemsResponse
}
