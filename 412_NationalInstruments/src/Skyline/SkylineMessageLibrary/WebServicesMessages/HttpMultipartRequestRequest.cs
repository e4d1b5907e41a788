using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// JSON shape of the multipart request body. The property names are the wire names and must
    /// stay as they are for both the default and LabVIEW forms.
    /// </summary>
    public class HttpMultipartRequestRequestBody
    {
        //!<summary>Unique identifier of the request</summary>
        [JsonProperty("requestId")]
        public String RequestId { get; set; }

        //!<summary>Request to send to an endpoint</summary>
        [JsonProperty("request")]
        public RequestData Request { get; set; }

        //!<summary>Metadata about each form part</summary>
        [JsonProperty("parts")]
        public List<FormPartMetadata> Parts { get; set; }
    }

    //!<summary>WebServices HttpMultipartRequestRequest</summary>
    [Message(Name = "HttpMultipartRequestRequest")]
    public class HttpMultipartRequestRequest : RequestMessage
    {
        /// <summary>
        /// Type name for the base constructor, kept equal to the Message attribute's Name.
        /// </summary>
        public const String Name = "HttpMultipartRequestRequest";
        /// <summary>
        /// Multipart requests go to the same "WebServices" route as plain requests.
        /// </summary>
        private const String RoutingParam = "WebServices";
        private HttpMultipartRequestRequestBody _body;
        /// <summary>
        /// Default converters for the non-LabVIEW form. ToLv and FromLv pair them with the LabVIEW
        /// converter.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        //!<summary>Default constructor for the message.</summary>
        //!<returns>HttpMultipartRequestRequest message with initialized values</returns>
        //!<param name="message">Generic message to use as initial values</param>
        public HttpMultipartRequestRequest(GenericMessage message) : base(message) { }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpMultipartRequestRequest message with initialized values</returns>
        //!<param name="requestId">The requestId of the HTTP request</param>
        //!<param name="request">The request object to send to the endpoint</param>
        //!<param name="parts">Metadata about each form part</param>
        public HttpMultipartRequestRequest(String requestId, RequestData request, List<FormPartMetadata> parts) : base(Name, "application/json", RoutingParam)
        {
            // The first assignment creates the cached body through MessageBody. The three fields
            // are then written into it.
            RequestId = requestId;
            Request = request;
            // The list is stored by reference, so later changes to it by the caller show up when
            // the body is serialized.
            Parts = parts;
        }

        //!<summary>Unique identifier of the request</summary>
        [JsonIgnore]
        public String RequestId { get { return MessageBody.RequestId; } set { MessageBody.RequestId = value; } }

        //!<summary>Request to send to an endpoint</summary>
        [JsonIgnore]
        public RequestData Request { get { return MessageBody.Request; } set { MessageBody.Request = value; } }

        //!<summary>Metadata about each form part</summary>
        [JsonIgnore]
        public List<FormPartMetadata> Parts { get { return MessageBody.Parts; } set { MessageBody.Parts = value; } }

        //!<summary>The message body</summary>
        [JsonIgnore]
        private HttpMultipartRequestRequestBody MessageBody
        {
            get
            {
                // The body is parsed once. After that, property writes change only the cached
                // object.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A null or empty body string gives a new body whose Parts is null, not an
                    // empty list.
                    _body = string.IsNullOrEmpty(bodyString) ? new HttpMultipartRequestRequestBody() : JsonConvert.DeserializeObject<HttpMultipartRequestRequestBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        //!<summary>Returns the message body converted to an array of bytes</summary>
        //!<returns>The message body as an array of bytes.</returns>
        protected override Byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so property changes are reflected in the sent bytes.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        //!<summary>Modifies the message to make it suitable for consumption by LV</summary>
        //!<param name="generic">The message to be made LV-suitable</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default form in, LabVIEW form out. The generic message's body bytes are replaced.
            HttpMultipartRequestRequestBody messageBody = JsonConvert.DeserializeObject<HttpMultipartRequestRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        //!<summary>Modifies the message to make it suitable for consumption by non-LV services</summary>
        //!<param name="generic">The message to be made non-LV-suitable</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW form in, default form out. Only the declared fields survive the round trip.
            HttpMultipartRequestRequestBody messageBody = JsonConvert.DeserializeObject<HttpMultipartRequestRequestBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        //!<summary>Returns a string suitable for logging</summary>
        //!<returns>String specific for logging</returns>
        public string GetBodyLogString()
        {
            // List<T> does not override ToString, so Parts logs as its type name, not its entries.
            // A null Parts logs as empty text.
            String log = string.Empty +
                   String.Format(CultureInfo.InvariantCulture, "RequestId={0} | ", RequestId) +
                   String.Format(CultureInfo.InvariantCulture, "Request={0} | ", Request) +
                   String.Format(CultureInfo.InvariantCulture, "Parts={0} | ", Parts);

            return log;
        }
    }
}
