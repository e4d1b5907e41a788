using System.Globalization;
using NationalInstruments.Skyline.Salt.SaltObjects;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.Salt.SaltMessages
{
    /// <summary>
    /// Request routed to the service named by RoutingParam; its body holds only RequestData,
    /// serialized by SaltGetJobsByQueryRequestBody.
    /// </summary>
    [MessageAttribute(Name = Name)]
    public class SaltGetJobsByQueryRequest : RequestMessage
    {
        /// <summary>
        /// Shared by body serialization and both LabVIEW conversions, so bus JSON is always read
        /// and written with the same converters.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        /// <summary>
        /// The name of the message.
        /// </summary>
        public const string Name = "SaltGetJobsByQueryRequest";
        // The routing param for this message to be routed to the Salt service.
        private const string RoutingParam = "Salt";

        /// <summary>
        /// Used to cache the deserialized message contents.
        /// </summary>
        private SaltGetJobsByQueryRequestBody _body;

        /// <summary>
        /// Initializes an instance of a SaltGetJobsByQueryRequest message from a generic message.
        /// </summary>
        /// <param name="message">The generic message to initialize the instance from.</param>
        public SaltGetJobsByQueryRequest(GenericMessage message) : base(message)
        { }

        /// <summary>
        /// Constructs a request message.
        /// </summary>
        /// <param name="requestData"> Query request data in this structure QueryRequestData</param>
        public SaltGetJobsByQueryRequest(QueryRequestData requestData)
            : base(Name, "application/json", RoutingParam)
        {
            // Goes through MessageBody, so setting this creates an empty body first; the body is
            // not parsed from BodyString here.
            RequestData = requestData;
        }

        /// <summary>
        /// Query request data in this structure QueryRequestData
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
        private SaltGetJobsByQueryRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and cached; later changes to the raw body are not seen
                // after the first access.
                if (_body == null)
                {
                    var json = BodyString;
                    // An empty or null body yields a fresh body with RequestData null instead of a
                    // deserialization call.
                    _body = string.IsNullOrEmpty(json) ? new SaltGetJobsByQueryRequestBody() : 
                        JsonConvert.DeserializeObject<SaltGetJobsByQueryRequestBody>(json, _converters);
                }
                return _body;
            }
        }

        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values set through properties are what go on the
            // wire.
            string serializedValue = JsonConvert.SerializeObject(MessageBody, _converters);
            return System.Text.Encoding.UTF8.GetBytes(serializedValue);
        }

        /// <summary>
        /// Rewrites the generic message body in place from bus JSON into the LabVIEW JSON form; the
        /// message's own cached body is not touched.
        /// </summary>
        public static void ToLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetJobsByQueryRequestBody body = JsonConvert.DeserializeObject<SaltGetJobsByQueryRequestBody>(str, _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(
                JsonConvert.SerializeObject(body, 
                LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// Reverse of ToLv: reads the LabVIEW form and writes bus JSON back into the same message.
        /// </summary>
        public static void FromLv(GenericMessage generic)
        {
            string str = System.Text.Encoding.UTF8.GetString(generic.BodyBytes);
            SaltGetJobsByQueryRequestBody body = JsonConvert.DeserializeObject<SaltGetJobsByQueryRequestBody>(
                str, 
                LabviewJsonConverter.Instance);
            generic.BodyBytes = 
                System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body, 
                _converters));
        }

        /// <summary>
        /// Each field ends with " | ", so the result always has a trailing separator; a null value
        /// prints as empty.
        /// </summary>
        public string GetBodyLogString()
        {
            var bodyMembers = string.Empty;
            bodyMembers += string.Format(CultureInfo.InvariantCulture, "RequestData={0} | ", RequestData);
            return bodyMembers;
        }
    }
}
