using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// Handles inbound and outbound actually messages
    /// </summary>
    public class FileReceivePacketRoutedMessageBody
    {
        /// <summary>
        /// Matches incoming packets to a specific receive call
        /// </summary>
        [JsonProperty("receiveId")]
        public string ReceiveId { get; set;}

        /// <summary>
        /// id of the file the packet belongs to
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set;}

        /// <summary>
        /// The index of the packet
        /// </summary>
        [JsonProperty("packetNumber")]
        public int PacketNumber { get; set;}

        /// <summary>
        /// true for the last packet in the file
        /// </summary>
        [JsonProperty("isLastPacket")]
        public bool IsLastPacket { get; set;}

        /// <summary>
        /// If true then vi should send FileReceivePacketAcknowledgmentRoutedMessage in response to this message
        /// </summary>
        [JsonProperty("sendAcknowledgment")]
        public bool SendAcknowledgment { get; set;}
    }

    /// <summary>
    /// Sends a packet of bytes belonging to a file being sent to ingestion
    /// </summary>
    [Message(Name = Name)]
    public class FileReceivePacketRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Message Name
        /// </summary>
        public const string Name = "FileReceivePacketRoutedMessage";

        /// <summary>
        /// Constructor for inbound non partynode messages
        /// </summary>
        /// <param name="message">message being decoded</param>
        /// <exception cref="ArgumentNullException">message</exception>
        public FileReceivePacketRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for outbound non partynode messages
        /// </summary>
        /// <param name="routingSource">inbound routing info</param>
        /// <param name="receiveId">Matches incoming packets to a specific receive call</param>
        /// <param name="id">id of the file the packet belongs to</param>
        /// <param name="packetNumber">The index of the packet</param>
        /// <param name="isLastPacket">true for the last packet in the file</param>
        /// <param name="sendAcknowledgment">If true then vi should send FileReceivePacketAcknowledgmentRoutedMessage in response to this message</param>
        /// <param name="body">The file packet bytes</param>
        public FileReceivePacketRoutedMessage(IRoutingSource routingSource, string receiveId, string id, int packetNumber, bool isLastPacket, bool sendAcknowledgment, byte[] body)
            : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // Every field, ReceiveId included, is written as a string property; the body class
            // above is not used by this message.
            ReceiveId = receiveId;
            Id = id;
            PacketNumber = packetNumber;
            IsLastPacket = isLastPacket;
            SendAcknowledgment = sendAcknowledgment;
            // A null payload is replaced by an empty array so a packet can carry zero bytes
            // without leaving BodyBytes null.
            Body = body ?? new byte[0];
        }

        #region Message Body Properties

        /// <summary>
        /// The file packet bytes
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            // Reading or writing Body touches the raw payload directly; no JSON parsing takes
            // place.
            get { return BodyBytes; }
            set { BodyBytes = value; }
        }

        /// <summary>
        /// Matches incoming packets to a specific receive call
        /// </summary>
        [JsonIgnore]
        public string ReceiveId
        {
            // Property keys are PascalCase names, separate from the camelCase JsonProperty names
            // on the body class.
            get { return GetStringProperty("ReceiveId"); }
            set { SetProperty("ReceiveId", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// id of the file the packet belongs to
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            // Id and ReceiveId are stored separately, so the file and the receive call can be
            // matched independently.
            get { return GetStringProperty("Id"); }
            set { SetProperty("Id", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// The index of the packet
        /// </summary>
        [JsonIgnore]
        public int PacketNumber
        {
            // PacketNumber is converted to an invariant-culture string so that the value
            // round-trips through the properties without being altered.
            get { return GetIntProperty("PacketNumber"); }
            set { SetProperty("PacketNumber", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// true for the last packet in the file
        /// </summary>
        [JsonIgnore]
        public bool IsLastPacket
        {
            // Booleans go through Convert.ToString, which yields "True" or "False", and that is
            // the form GetBoolProperty reads back.
            get { return GetBoolProperty("IsLastPacket"); }
            set { SetProperty("IsLastPacket", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// If true then vi should send FileReceivePacketAcknowledgmentRoutedMessage in response to this message
        /// </summary>
        [JsonIgnore]
        public bool SendAcknowledgment
        {
            // When this is set, the receiver answers with a
            // FileReceivePacketAcknowledgmentRoutedMessage.
            get { return GetBoolProperty("SendAcknowledgment"); }
            set { SetProperty("SendAcknowledgment", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }
        #endregion

        /// <summary>
        /// Doesn't support json serialization so json should never be generated.  Handled in base class
        /// </summary>
        /// <returns>Empty Json</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // This message has no JSON body; the base class sends BodyBytes, which holds the
            // packet payload.
            return new byte[0];
        }
    }

    /// <summary>
    /// Handles inbound and outbound actually messages
    /// </summary>
    public class FileReceivePacketAcknowledgmentRoutedMessageBody
    {
        /// <summary>
        /// Matches this packet acknowledgment to a specific receive call
        /// </summary>
        [JsonProperty("receiveId")]
        public string ReceiveId { get; set;}

        /// <summary>
        /// If true, the HTTP host should stop sending more packets, because a packet failed to write.  Likely due to exceeding the maximum file size limit.
        /// </summary>
        [JsonProperty("stopSendingPackets")]
        public bool StopSendingPackets { get; set;}
    }

    /// <summary>
    /// Acknowledgment of receipt of the most recent packet
    /// </summary>
    [Message(Name = Name)]
    public class FileReceivePacketAcknowledgmentRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Message Name
        /// </summary>
        public const string Name = "FileReceivePacketAcknowledgmentRoutedMessage";
        /// <summary>
        /// Converters shared by the body parsing, the outbound serialization and both LabVIEW
        /// conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Cached body, created lazily on the first access to a property.
        /// </summary>
        private FileReceivePacketAcknowledgmentRoutedMessageBody _body;

        /// <summary>
        /// Constructor for inbound non partynode messages
        /// </summary>
        /// <param name="message">message being decoded</param>
        /// <exception cref="ArgumentNullException">message</exception>
        public FileReceivePacketAcknowledgmentRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for outbound non partynode messages
        /// </summary>
        /// <param name="routingSource">inbound routing info</param>
        /// <param name="receiveId">Matches this packet acknowledgment to a specific receive call</param>
        /// <param name="stopSendingPackets">If true, the HTTP host should stop sending more packets, because a packet failed to write.  Likely due to exceeding the maximum file size limit.</param>
        public FileReceivePacketAcknowledgmentRoutedMessage(IRoutingSource routingSource, string receiveId, bool stopSendingPackets)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // Both values go into the JSON body, unlike the packet messages, which keep their
            // fields in properties.
            ReceiveId = receiveId;
            StopSendingPackets = stopSendingPackets;
        }

        #region Message Body Properties

        /// <summary>
        /// Matches this packet acknowledgment to a specific receive call
        /// </summary>
        [JsonIgnore]
        public string ReceiveId
        {
            // ReceiveId ties this acknowledgment to the receive call that sent the packet.
            get { return MessageBody.ReceiveId; }
            set { MessageBody.ReceiveId = value; }
        }

        /// <summary>
        /// If true, the HTTP host should stop sending more packets, because a packet failed to write.  Likely due to exceeding the maximum file size limit.
        /// </summary>
        [JsonIgnore]
        public bool StopSendingPackets
        {
            // Defaults to false when the body is empty, so a missing body means packets keep being
            // sent.
            get { return MessageBody.StopSendingPackets; }
            set { MessageBody.StopSendingPackets = value; }
        }
        #endregion

        [JsonIgnore]
        private FileReceivePacketAcknowledgmentRoutedMessageBody MessageBody
        {
            get
            {
                // Parsed once only; later edits to the raw body bytes are not reflected in the
                // cached object.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new FileReceivePacketAcknowledgmentRoutedMessageBody() : JsonConvert.DeserializeObject<FileReceivePacketAcknowledgmentRoutedMessageBody>(bodyString, _converters);
                }
                return _body;
            }
        }

        /// <summary>
        /// Handled in base class
        /// </summary>
        /// <returns>message json as utf8 bytes</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Serializes ReceiveId and StopSendingPackets as "receiveId" and "stopSendingPackets".
            return System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(MessageBody, _converters));
        }

        #region LabVIEW

        /// <summary>
        /// This method ensures that the binary content accurately reflects the Json object property names by using the appropriate Json serializer. 
        /// After passing messages from LabVIEW into this library the properties may be untouchable due to some things being PascalCase and others being camelCase and so on.
        /// At the end of this step the properties in the message body bytes array should be serialized consistently, making it easy for a human to read and as well as parse for
        /// the desired content keeping in mind our matching case insensitive serializer/deserializer for the sending/receiving application.
        /// This should only be executed in the LabVIEW path where we know the serialization mess is present. 
        /// </summary>
        /// <param name="generic">body bytes to be updated with properties serialized consistently</param>
        public static void ToLv(GenericMessage generic)
        {
            // Reads the default-converter form and emits the LabVIEW form; this is the counterpart
            // of FromLv.
            var msgBody = JsonConvert.DeserializeObject<FileReceivePacketAcknowledgmentRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgBody, JsonConverters.LabviewJsonConverter.Instance));
        }

        /// <summary>
        /// This method ensures that the body bytes Json object properties are all using our matching case insensitive json serializer/deserializer.
        /// This should guarantee that any Json object properties received from the LabVIEW path using old LabVIEW serialization options will be received on the other side no matter what.
        /// This should only be executed in the LabVIEW path where we know the serialization mess is present. 
        /// </summary>
        /// <param name="generic">body bytes to be updated with properties serialized consistently</param>
        public static void FromLv(GenericMessage generic)
        {
            // Reads the LabVIEW form and rewrites the generic message in place in the default
            // form.
            var msgBody = JsonConvert.DeserializeObject<FileReceivePacketAcknowledgmentRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgBody, _converters));
        }

        /// <summary>
        /// Log line format: "ReceiveId=&lt;id&gt; | StopSendingPackets=&lt;True|False&gt; | ".
        /// </summary>
        public string GetBodyLogString()
        {
            return    string.Empty + string.Format(CultureInfo.InvariantCulture, "ReceiveId={0} | ", ReceiveId)
                    + string.Format(CultureInfo.InvariantCulture, "StopSendingPackets={0} | ", StopSendingPackets);
        }

        #endregion
    }
}
