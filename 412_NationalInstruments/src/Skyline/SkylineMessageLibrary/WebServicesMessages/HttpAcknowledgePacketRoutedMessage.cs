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
    /// JSON shape of a packet acknowledgement. StreamId and PacketNumber identify the packet, and
    /// Abort asks to stop the stream.
    /// </summary>
    public class HttpAcknowledgePacketRoutedMessageBody
    {
        //!<summary>The streamId of the packet being acknowledged</summary>
        [JsonProperty("streamId")]
        public String StreamId { get; set; }

        //!<summary>The packetNumber of the packet being acknowledged</summary>
        [JsonProperty("packetNumber")]
        public Int32 PacketNumber { get; set; }

        //!<summary>True if the master wishes to abandon the stream. False otherwise.</summary>
        [JsonProperty("abort")]
        public Boolean Abort { get; set; }
    }

    //!<summary>WebServices HttpAcknowledgePacketRoutedMessage</summary>
    [Message(Name = "HttpAcknowledgePacketRoutedMessage")]
    public class HttpAcknowledgePacketRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Type name for the base constructor, kept equal to the Message attribute's Name.
        /// </summary>
        public const String Name = "HttpAcknowledgePacketRoutedMessage";
        private HttpAcknowledgePacketRoutedMessageBody _body;
        /// <summary>
        /// Default converters for the non-LabVIEW form.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;

        //!<summary>Default constructor for the message.</summary>
        //!<returns>HttpAcknowledgePacketRoutedMessage message with initialized values</returns>
        //!<param name="message">Generic message to use as initial values</param>
        public HttpAcknowledgePacketRoutedMessage(GenericMessage message) : base(message) { }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpAcknowledgePacketRoutedMessage message with initialized values</returns>
        //!<param name="routingSource">Request to get application and message data from</param>
        //!<param name="streamId">The streamId of the packet being acknowledged</param>
        //!<param name="packetNumber">The packetNumber of the packet being acknowledged</param>
        //!<param name="abort">Indicates whether the message requestor is aborting the stream</param>
        public HttpAcknowledgePacketRoutedMessage(IRoutingSource routingSource, String streamId, Int32 packetNumber, Boolean abort) : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Only ReplyTo is taken from routingSource. All three values go into the JSON body.
            StreamId = streamId;
            PacketNumber = packetNumber;
            Abort = abort;
        }

        //!<summary>The streamId of the packet being acknowledged</summary>
        [JsonIgnore]
        public String StreamId { get { return MessageBody.StreamId; } set { MessageBody.StreamId = value; } }

        //!<summary>The packetNumber of the packet being acknowledged</summary>
        [JsonIgnore]
        public Int32 PacketNumber { get { return MessageBody.PacketNumber; } set { MessageBody.PacketNumber = value; } }

        //!<summary>True if the master wishes to abandon the stream. False otherwise.</summary>
        [JsonIgnore]
        public Boolean Abort { get { return MessageBody.Abort; } set { MessageBody.Abort = value; } }

        //!<summary>The message body</summary>
        [JsonIgnore]
        private HttpAcknowledgePacketRoutedMessageBody MessageBody
        {
            get
            {
                // The body is parsed once and cached. Later property writes change only the cached
                // object.
                if (_body == null)
                {
                    string bodyString = BodyString;
                    // A null or empty body string gives a null StreamId, PacketNumber 0 and Abort
                    // false.
                    _body = string.IsNullOrEmpty(bodyString) ? new HttpAcknowledgePacketRoutedMessageBody() : JsonConvert.DeserializeObject<HttpAcknowledgePacketRoutedMessageBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        //!<summary>Returns the message body converted to an array of bytes</summary>
        //!<returns>The message body as an array of bytes.</returns>
        protected override Byte[] GetMessageBodyAsBytes()
        {
            // Serializes the cached body, so setter changes are sent.
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        //!<summary>Modifies the message to make it suitable for consumption by LV</summary>
        //!<param name="generic">The message to be made LV-suitable</param>
        public static void ToLv(GenericMessage generic)
        {
            // Default form in, LabVIEW form out. The generic message's body is replaced.
            HttpAcknowledgePacketRoutedMessageBody messageBody = JsonConvert.DeserializeObject<HttpAcknowledgePacketRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, LabviewJsonConverter.Instance));
        }

        //!<summary>Modifies the message to make it suitable for consumption by non-LV services</summary>
        //!<param name="generic">The message to be made non-LV-suitable</param>
        public static void FromLv(GenericMessage generic)
        {
            // LabVIEW form in, default form out. Only the three declared fields survive.
            HttpAcknowledgePacketRoutedMessageBody messageBody = JsonConvert.DeserializeObject<HttpAcknowledgePacketRoutedMessageBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(messageBody, _converters));
        }

        //!<summary>Returns a string suitable for logging</summary>
        //!<returns>String specific for logging</returns>
        public string GetBodyLogString()
        {
            // Abort formats as "True" or "False". A null StreamId logs as empty text.
            String log = string.Empty +
                   String.Format(CultureInfo.InvariantCulture, "StreamId={0} | ", StreamId) +
                   String.Format(CultureInfo.InvariantCulture, "PacketNumber={0} | ", PacketNumber) +
                   String.Format(CultureInfo.InvariantCulture, "Abort={0} | ", Abort);

            return log;
        }
    }
}
