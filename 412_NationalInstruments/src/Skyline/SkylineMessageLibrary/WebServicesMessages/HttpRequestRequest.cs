using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using System;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    //!<summary>WebServices HttpRequestRequest</summary>
    [Message(Name = "HttpRequestRequest")]
    public class HttpRequestRequest : RequestMessage
    {
        /// <summary>
        /// Type name passed to the base constructor. It is kept equal to the Message attribute's
        /// Name, which is how this class is tied to its message type.
        /// </summary>
        public const String Name = "HttpRequestRequest";
        /// <summary>
        /// Every request built by the parameter constructor is routed with "WebServices".
        /// </summary>
        private const String RoutingParam = "WebServices";
        private HttpRequestRequestBody _body;
        /// <summary>
        /// Default converter set for the non-LabVIEW JSON form. ToLv and FromLv swap it for
        /// LabviewJsonConverter.Instance on one side of the conversion.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        //!<summary>Default constructor for the message.</summary>
        //!<returns>HttpRequestRequest message with initialized values</returns>
        //!<param name="message">Generic message to use as initial values</param>
        public HttpRequestRequest(GenericMessage message) : base(message) { }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpRequestRequest message with initialized values</returns>
        //!<param name="requestId">The requestId of the HTTP request</param>
        //!<param name="request">The request object to send to the endpoint</param>
        //!<param name="bodySize">The expected size of the response body</param>
        public HttpRequestRequest(String requestId, RequestData request, String bodySize) : base(Name, "application/json", RoutingParam)
        {
            // Each assignment goes through MessageBody, so the first one creates the cached body
            // object before any field is set.
            RequestId = requestId;
            Request = request;
            BodySize = bodySize;
        }

        //!<summary>Unique identifier of the request</summary>
        [JsonIgnore]
        public String RequestId { get { return MessageBody.RequestId; } set { MessageBody.RequestId = value; } }

        //!<summary>Request to send to an endpoint</summary>
        [JsonIgnore]
        public RequestData Request { get { return MessageBody.Request; } set { MessageBody.Request = value; } }

        //!<summary>The expected size of the response body in bytes</summary>
        [JsonIgnore]
        public String BodySize { get { return MessageBody.BodySize; } set { MessageBody.BodySize = value; } }

        //!<summary>The message body</summary>
        [JsonIgnore]
        private HttpRequestRequestBody MessageBody
        {
            get
            {
                // The body is parsed once and cached. Later property writes change only the cached
                // object, and GetMessageBodyAsBytes serializes that object, not BodyString.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A null or empty body string gives a fresh body with every field null, so a
                    // bodiless message reads as empty instead of failing to parse.
                    _body = string.IsNullOrEmpty(bodyString) ? new HttpRequestRequestBody() : JsonConvert.DeserializeObject<HttpRequestRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        //!<summary>Returns the message body converted to an array of bytes</summary>
        //!<returns>The message body as an array of bytes.</returns>
        protected override Byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so values set through the properties are what goes on
            // the bus.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        //!<summary>Modifies the message to make it suitable for consumption by LV</summary>
        //!<param name="generic">The message to be made LV-suitable</param>
        public static void ToLv(GenericMessage generic)
        {
            // Parses with the default converters, then rewrites the bytes with the LabVIEW
            // converter. The generic message's body is replaced in place.
            HttpRequestRequestBody messageBody = JsonConvert.DeserializeObject<HttpRequestRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        //!<summary>Modifies the message to make it suitable for consumption by non-LV services</summary>
        //!<param name="generic">The message to be made non-LV-suitable</param>
        public static void FromLv(GenericMessage generic)
        {
            // This is the reverse of ToLv. A round trip keeps only the fields the body class
            // declares.
            HttpRequestRequestBody messageBody = JsonConvert.DeserializeObject<HttpRequestRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        //!<summary>Returns a string suitable for logging</summary>
        //!<returns>String specific for logging</returns>
        public string GetBodyLogString()
        {
            // Null fields format as empty text. Request is written through its own ToString.
            String log = string.Empty +
                   String.Format(CultureInfo.InvariantCulture, "RequestId={0} | ", RequestId) +
                   String.Format(CultureInfo.InvariantCulture, "Request={0} | ", Request) +
                   String.Format(CultureInfo.InvariantCulture, "BodySize={0} | ", BodySize);

            return log;
        }
    }

    public class HttpRequestResponseBody
    {
        //!<summary>Response of HTTP request</summary>
        [JsonProperty("response")]
        public ResponseData Response { get; set; }
    }
}
