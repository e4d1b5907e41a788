using System;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    //!<summary>Web Services HttpRequestResponse</summary>
    [Message(Name = "HttpRequestResponse")]
    public class HttpRequestResponse : ResponseMessage
    {
        /// <summary>
        /// Type name for the base constructor, kept equal to the Message attribute's Name.
        /// </summary>
        public const string Name = "HttpRequestResponse";
        private HttpRequestResponseBody _body;
        /// <summary>
        /// Same default converter set as the request side, so both ends read the same JSON shape.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        //!<summary>Default constructor for the message.</summary>
        //!<returns>HttpRequestResponse message with initialized values</returns>
        //!<param name="message">Generic message to use as initial values</param>
        public HttpRequestResponse(GenericMessage message) : base(message) { }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpRequestResponse message with initialized values</returns>
        //!<param name="routingSource">Request to get application and message data from</param>
        //!<param name="response">The HTTP response resulting from the request</param>
        public HttpRequestResponse(IRoutingSource routingSource, ResponseData response) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply carries the request's CorrelationId and is addressed to its ReplyTo, which
            // is passed to the base constructor. This lets the requester match the response to its
            // request.
            CorrelationId = routingSource.CorrelationId;
            Response = response;
        }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpRequestResponse message with initialized values</returns>
        //!<param name="routingSource">Request to get application and message data from</param>
        //!<param name="error">The error that occurred in processing the request</param>
        public HttpRequestResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // On the error path Response is never set, so the body serializes with a null response
            // alongside the base Error.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        //!<summary>Response of HTTP request</summary>
        [JsonIgnore]
        public ResponseData Response { get { return MessageBody.Response; } set { MessageBody.Response = value; } }

        //!<summary>The message body</summary>
        [JsonIgnore]
        private HttpRequestResponseBody MessageBody
        {
            get
            {
                // The body is parsed lazily and cached, so setting Response in the constructor
                // creates an empty body first.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // An empty body string, such as an error-only reply, yields a body whose
                    // Response is null.
                    _body = string.IsNullOrEmpty(bodyString) ? new HttpRequestResponseBody() : JsonConvert.DeserializeObject<HttpRequestResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        //!<summary>Returns the message body converted to an array of bytes</summary>
        //!<returns>The message body as an array of bytes.</returns>
        protected override Byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, not the original BodyString.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        //!<summary>Modifies the message to make it suitable for consumption by LV</summary>
        //!<param name="generic">The message to be made LV-suitable</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default form in, LabVIEW form out. The generic message's bytes are overwritten.
            HttpRequestResponseBody messageBody = JsonConvert.DeserializeObject<HttpRequestResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        //!<summary>Modifies the message to make it suitable for consumption by non-LV services</summary>
        //!<param name="generic">The message to be made non-LV-suitable</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW form in, default form out. Fields not declared on the body class are
            // dropped.
            HttpRequestResponseBody messageBody = JsonConvert.DeserializeObject<HttpRequestResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        //!<summary>Returns a string suitable for logging</summary>
        //!<returns>String specific for logging</returns>
        public string GetBodyLogString()
        {
            // A null Response logs as empty text after "Response=".
            String log = string.Empty +
                   String.Format(CultureInfo.InvariantCulture, "Response={0} | ", Response);

            return log;
        }
    }
}
