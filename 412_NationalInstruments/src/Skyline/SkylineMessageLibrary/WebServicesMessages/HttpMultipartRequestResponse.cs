using System;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// JSON shape of the multipart reply. Its single "response" field has the same name as in the
    /// plain HTTP reply.
    /// </summary>
    public class HttpMultipartRequestResponseBody
    {
        //!<summary>Response of HTTP request</summary>
        [JsonProperty("response")]
        public ResponseData Response { get; set; }
    }

    //!<summary>Web Services HttpMultipartRequestResponse</summary>
    [Message(Name = "HttpMultipartRequestResponse")]
    public class HttpMultipartRequestResponse : ResponseMessage
    {
        /// <summary>
        /// Type name for the base constructor, kept equal to the Message attribute's Name.
        /// </summary>
        public const string Name = "HttpMultipartRequestResponse";
        private HttpMultipartRequestResponseBody _body;
        /// <summary>
        /// Default converter set shared with the request side, so both ends agree on the JSON form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        //!<summary>Default constructor for the message.</summary>
        //!<returns>HttpMultipartRequestResponse message with initialized values</returns>
        //!<param name="message">Generic message to use as initial values</param>
        public HttpMultipartRequestResponse(GenericMessage message) : base(message) { }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpMultipartRequestResponse message with initialized values</returns>
        //!<param name="routingSource">Request to get application and message data from</param>
        //!<param name="response">The HTTP response resulting from the request</param>
        public HttpMultipartRequestResponse(IRoutingSource routingSource, ResponseData response) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The reply takes the request's CorrelationId and is addressed to the request's
            // ReplyTo. This lets the requester match the reply.
            CorrelationId = routingSource.CorrelationId;
            Response = response;
        }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpMultipartRequestResponse message with initialized values</returns>
        //!<param name="routingSource">Request to get application and message data from</param>
        //!<param name="error">The error that occurred in processing the request</param>
        public HttpMultipartRequestResponse(IRoutingSource routingSource, Error error) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // On the error path no Response is set, so the serialized body carries a null response
            // next to the base Error.
            CorrelationId = routingSource.CorrelationId;
            Error = error;
        }

        //!<summary>Response of HTTP request</summary>
        [JsonIgnore]
        public ResponseData Response { get { return MessageBody.Response; } set { MessageBody.Response = value; } }

        //!<summary>The message body</summary>
        [JsonIgnore]
        private HttpMultipartRequestResponseBody MessageBody
        {
            get
            {
                // The body is parsed from BodyString once and cached. Setting Response in the
                // constructor creates an empty body first.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A null or empty body string gives a body with a null Response instead of a
                    // parse failure.
                    _body = string.IsNullOrEmpty(bodyString) ? new HttpMultipartRequestResponseBody() : JsonConvert.DeserializeObject<HttpMultipartRequestResponseBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        //!<summary>Returns the message body converted to an array of bytes</summary>
        //!<returns>The message body as an array of bytes.</returns>
        protected override Byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body object rather than the original string.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        //!<summary>Modifies the message to make it suitable for consumption by LV</summary>
        //!<param name="generic">The message to be made LV-suitable</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default form in, LabVIEW form out. The bytes on the generic message are overwritten.
            HttpMultipartRequestResponseBody messageBody = JsonConvert.DeserializeObject<HttpMultipartRequestResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        //!<summary>Modifies the message to make it suitable for consumption by non-LV services</summary>
        //!<param name="generic">The message to be made non-LV-suitable</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW form in, default form out. Undeclared fields are dropped.
            HttpMultipartRequestResponseBody messageBody = JsonConvert.DeserializeObject<HttpMultipartRequestResponseBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
