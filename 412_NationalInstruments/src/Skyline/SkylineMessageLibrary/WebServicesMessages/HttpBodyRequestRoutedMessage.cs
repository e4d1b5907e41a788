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
    /// JSON shape of a request for an HTTP body stream. The "requestId" and "dataId" names are the
    /// wire names.
    /// </summary>
    public class HttpBodyRequestRoutedMessageBody
    {
        //!<summary>Unique identifier of the request</summary>
        [JsonProperty("requestId")]
        public String RequestId { get; set; }

        //!<summary>ID of data stream to read from</summary>
        [JsonProperty("dataId")]
        public String DataId { get; set; }
    }

    //!<summary>WebServices HttpBodyRequestRoutedMessage</summary>
    [Message(Name = "HttpBodyRequestRoutedMessage")]
    public class HttpBodyRequestRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Type name for the base constructor, kept equal to the Message attribute's Name.
        /// </summary>
        public const String Name = "HttpBodyRequestRoutedMessage";
        private HttpBodyRequestRoutedMessageBody _body;
        /// <summary>
        /// Default converters for the non-LabVIEW form. ToLv and FromLv pair them with the LabVIEW
        /// converter.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        //!<summary>Default constructor for the message.</summary>
        //!<returns>HttpBodyRequestRoutedMessage message with initialized values</returns>
        //!<param name="message">Generic message to use as initial values</param>
        public HttpBodyRequestRoutedMessage(GenericMessage message) : base(message) { }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpBodyRequestRoutedMessage message with initialized values</returns>
        //!<param name="routingSource">Request to get application and message data from</param>
        //!<param name="requestId">The requestId for the http request. Used to route this message to the appropriate HTTPAction</param>
        //!<param name="dataId">ID of the data stream to read from</param>
        public HttpBodyRequestRoutedMessage(IRoutingSource routingSource, String requestId, String dataId) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only ReplyTo is taken from routingSource, as the base destination. The two ids go
            // into the JSON body.
            RequestId = requestId;
            DataId = dataId;
        }

        //!<summary>Unique identifier of the request</summary>
        [JsonIgnore]
        public String RequestId { get { return MessageBody.RequestId; } set { MessageBody.RequestId = value; } }

        //!<summary>ID of data stream to read from</summary>
        [JsonIgnore]
        public String DataId { get { return MessageBody.DataId; } set { MessageBody.DataId = value; } }

        //!<summary>The message body</summary>
        [JsonIgnore]
        private HttpBodyRequestRoutedMessageBody MessageBody
        {
            get
            {
                // The body is parsed once and cached. Property writes after that change only the
                // cached object.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A null or empty body string gives a body with both ids null.
                    _body = string.IsNullOrEmpty(bodyString) ? new HttpBodyRequestRoutedMessageBody() : JsonConvert.DeserializeObject<HttpBodyRequestRoutedMessageBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        //!<summary>Returns the message body converted to an array of bytes</summary>
        //!<returns>The message body as an array of bytes.</returns>
        protected override Byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so constructor and setter values are what is sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        //!<summary>Modifies the message to make it suitable for consumption by LV</summary>
        //!<param name="generic">The message to be made LV-suitable</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default form in, LabVIEW form out. The generic message's body is replaced in place.
            HttpBodyRequestRoutedMessageBody messageBody = JsonConvert.DeserializeObject<HttpBodyRequestRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        //!<summary>Modifies the message to make it suitable for consumption by non-LV services</summary>
        //!<param name="generic">The message to be made non-LV-suitable</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW form in, default form out. Only RequestId and DataId survive the round trip.
            HttpBodyRequestRoutedMessageBody messageBody = JsonConvert.DeserializeObject<HttpBodyRequestRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        //!<summary>Returns a string suitable for logging</summary>
        //!<returns>String specific for logging</returns>
        public string GetBodyLogString()
        {
            // Null ids log as empty text. Each field ends with " | ".
            String log = string.Empty +
                   String.Format(CultureInfo.InvariantCulture, "RequestId={0} | ", RequestId) +
                   String.Format(CultureInfo.InvariantCulture, "DataId={0} | ", DataId);

            return log;
        }
    }
}
