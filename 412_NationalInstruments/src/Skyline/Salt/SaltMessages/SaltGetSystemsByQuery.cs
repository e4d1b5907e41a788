using System.Globalization;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Wire shape of the request; the single member is named "requestData" in JSON.
    /// </summary>
    public class SaltGetSystemsByQueryRequestBody
    {
        /// <summary>
        /// Query request data; data structure QueryRequestData
        /// </summary>
        [JsonProperty("requestData")]
        public QueryRequestData RequestData { get; set; }
    }

    /// <summary>
    /// Request routed by RoutingParam to the service; the body wraps one QueryRequestData.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltGetSystemsByQueryRequest : RequestMessage
    {
        /// <summary>
        /// Shared by body serialization and both LabVIEW conversions so all bus JSON uses one
        /// converter set.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetSystemsByQueryRequest";
        // The routing param for this message to be routed to the Salt service.
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Used to cache the deserialized message contents.
        /// </summary>
        private SaltGetSystemsByQueryRequestBody _body;

        /// <summary>
        /// Initializes an instance of a SaltGetSystemsByQueryRequest message from a generic message.
        /// </summary>
        /// <param name="message">The generic message to initialize the instance from.</param>
        public SaltGetSystemsByQueryRequest(GenericMessage message) : base(message)
        { }

        /// <summary>
        /// Constructs a request message.
        /// </summary>
        /// <param name="requestData"> Query request data; data structure QueryRequestData in this structure QueryRequestData</param>
        public SaltGetSystemsByQueryRequest(QueryRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Setting through MessageBody creates an empty cached body; nothing is parsed from
            // BodyString here.
            RequestData = requestData;
        }

        /// <summary>
        /// Query request data; data structure QueryRequestData
        /// </summary>
        [JsonIgnore]
        public QueryRequestData RequestData
        {
            get { return MessageBody.RequestData; }
            set { MessageBody.RequestData = value; }
        }

        /// <summary>
        /// Gets the body of the message as a class instance.
        /// </summary>
        [JsonIgnore]
        private SaltGetSystemsByQueryRequestBody MessageBody
        {
            get
            {
                // The parsed body is cached; once read, changes to the raw body are not picked up.
                if (_body == null)
                {
                    var json = BodyString;
                    // A null or empty body gives a new body with RequestData null.
                    _body = string.IsNullOrEmpty(json) ? new SaltGetSystemsByQueryRequestBody() : 
                        JsonConvert.DeserializeObject<SaltGetSystemsByQueryRequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so property setters decide what is sent.
            string serializedValue = JsonConvert.SerializeObject(MessageBody, _converters);
            return System.Text.Encoding.UTF8.GetBytes(serializedValue);
        }

        /// <summary>
        /// Rewrites the generic body in place from bus JSON into LabVIEW JSON; this instance's
        /// cache is unaffected.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetSystemsByQueryRequestBody body = JsonConvert.DeserializeObject<SaltGetSystemsByQueryRequestBody>(str, _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(body, 
                LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Inverse of ToLv, turning LabVIEW JSON back into bus JSON.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetSystemsByQueryRequestBody body = JsonConvert.DeserializeObject<SaltGetSystemsByQueryRequestBody>(
                str, 
                LabviewJsonConverter.Instance);
            generic.BodyBytes = 
                System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, 
                _converters));
        }

        /// <summary>
        /// Output ends with " | "; a null RequestData prints as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            var bodyMembers = string.Empty;
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);
            return bodyMembers;
        }
    }
}
