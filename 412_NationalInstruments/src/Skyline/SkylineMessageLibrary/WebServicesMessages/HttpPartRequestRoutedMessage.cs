using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// JSON shape of a request for one numbered part of a data stream. The property names are the
    /// wire names.
    /// </summary>
    public class HttpPartRequestRoutedMessageBody
    {
        //!<summary>Unique identifier of the request</summary>
        [JsonProperty("requestId")]
        public String RequestId { get; set; }

        //!<summary>ID of data stream to read from</summary>
        [JsonProperty("dataId")]
        public String DataId { get; set; }

        //!<summary>The number of the part being requested</summary>
        [JsonProperty("partNumber")]
        public Int32 PartNumber { get; set; }
    }

    //!<summary>WebServices HttpPartRequestRoutedMessage</summary>
    [Message(Name = "HttpPartRequestRoutedMessage")]
    public class HttpPartRequestRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Type name for the base constructor, kept equal to the Message attribute's Name.
        /// </summary>
        public const String Name = "HttpPartRequestRoutedMessage";
        private HttpPartRequestRoutedMessageBody _body;
        /// <summary>
        /// Default converters for the non-LabVIEW form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        //!<summary>Default constructor for the message.</summary>
        //!<returns>HttpPartRequestRoutedMessage message with initialized values</returns>
        //!<param name="message">Generic message to use as initial values</param>
        public HttpPartRequestRoutedMessage(GenericMessage message) : base(message) { }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpPartRequestRoutedMessage message with initialized values</returns>
        //!<param name="routingSource">Request to get application and message data from</param>
        //!<param name="requestId">The requestId for the http request. Used to route this message to the appropriate HTTPAction</param>
        //!<param name="dataId">ID of the data stream to read from</param>
        //!<param name="partNumber">The number of the part being requested</param>
        public HttpPartRequestRoutedMessage(IRoutingSource routingSource, String requestId, String dataId, Int32 partNumber) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only ReplyTo comes from routingSource. The ids and the part number are written into
            // the JSON body through MessageBody.
            RequestId = requestId;
            DataId = dataId;
            PartNumber = partNumber;
        }

        //!<summary>Unique identifier of the request</summary>
        [JsonIgnore]
        public String RequestId { get { return MessageBody.RequestId; } set { MessageBody.RequestId = value; } }

        //!<summary>ID of data stream to read from</summary>
        [JsonIgnore]
        public String DataId { get { return MessageBody.DataId; } set { MessageBody.DataId = value; } }

        //!<summary>The number of the part being requested</summary>
        [JsonIgnore]
        public Int32 PartNumber { get { return MessageBody.PartNumber; } set { MessageBody.PartNumber = value; } }

        //!<summary>The message body</summary>
        [JsonIgnore]
        private HttpPartRequestRoutedMessageBody MessageBody
        {
            get
            {
                // The body is parsed once and cached. Later property writes change only the cached
                // object.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A null or empty body string gives null ids and PartNumber 0.
                    _body = string.IsNullOrEmpty(bodyString) ? new HttpPartRequestRoutedMessageBody() : JsonConvert.DeserializeObject<HttpPartRequestRoutedMessageBody>(bodyString, _converters);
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
            // Default form in, LabVIEW form out. The bytes on the generic message are overwritten.
            HttpPartRequestRoutedMessageBody messageBody = JsonConvert.DeserializeObject<HttpPartRequestRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        //!<summary>Modifies the message to make it suitable for consumption by non-LV services</summary>
        //!<param name="generic">The message to be made non-LV-suitable</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW form in, default form out. Undeclared fields are dropped.
            HttpPartRequestRoutedMessageBody messageBody = JsonConvert.DeserializeObject<HttpPartRequestRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        //!<summary>Returns a string suitable for logging</summary>
        //!<returns>String specific for logging</returns>
        public string GetBodyLogString()
        {
            // PartNumber is formatted with the invariant culture, so it logs as plain digits, for
            // example "PartNumber=3 | ".
            String log = string.Empty +
                   String.Format(CultureInfo.InvariantCulture, "RequestId={0} | ", RequestId) +
                   String.Format(CultureInfo.InvariantCulture, "DataId={0} | ", DataId) +
                   String.Format(CultureInfo.InvariantCulture, "PartNumber={0} | ", PartNumber);

            return log;
        }
    }
}
