using System;
using System.Globalization;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// Handles inbound and outbound actually messages
    /// </summary>
    public class FilePacketRoutedMessageBody
    {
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
    }

    /// <summary>
    /// Sends a packet of bytes belonging to a file being sent to ingestion
    /// </summary>
    [Message(Name = Name)]
    public class FilePacketRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Message Name
        /// </summary>
        public const string Name = "FilePacketRoutedMessage";

        /// <summary>
        /// Constructor for inbound non partynode messages
        /// </summary>
        /// <param name="message">message being decoded</param>
        /// <exception cref="ArgumentNullException">message</exception>
        public FilePacketRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for outbound non partynode messages
        /// </summary>
        /// <param name="routingSource">inbound routing info</param>
        /// <param name="id">id of the file the packet belongs to</param>
        /// <param name="packetNumber">The index of the packet</param>
        /// <param name="isLastPacket">true for the last packet in the file</param>
        /// <param name="body">The file packet bytes</param>
        public FilePacketRoutedMessage(IRoutingSource routingSource, string id, int packetNumber, bool isLastPacket, byte[] body)
            : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // Header values are set before Body, and these setters write routing properties rather
            // than the payload.
            Id = id;
            PacketNumber = packetNumber;
            IsLastPacket = isLastPacket;
            // A null payload becomes an empty array, so BodyBytes is never null for an outbound
            // packet.
            Body = body ?? new byte[0];
        }

        #region Message Body Properties

        /// <summary>
        /// The file packet bytes
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            // Body aliases BodyBytes directly, so the raw packet bytes are the message payload
            // with no JSON wrapper.
            get { return BodyBytes; }
            set { BodyBytes = value; }
        }

        /// <summary>
        /// id of the file the packet belongs to
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            // Packet metadata travels as string properties next to the binary payload, not inside
            // it.
            get { return GetStringProperty("Id"); }
            set { SetProperty("Id", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// The index of the packet
        /// </summary>
        [JsonIgnore]
        public int PacketNumber
        {
            // Stored as an invariant-culture string and parsed back by GetIntProperty.
            get { return GetIntProperty("PacketNumber"); }
            set { SetProperty("PacketNumber", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// true for the last packet in the file
        /// </summary>
        [JsonIgnore]
        public bool IsLastPacket
        {
            // Stored as "True" or "False" through Convert.ToString and parsed back by
            // GetBoolProperty.
            get { return GetBoolProperty("IsLastPacket"); }
            set { SetProperty("IsLastPacket", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }
        #endregion

        /// <summary>
        /// Doesn't support json serialization so json should never be generated.  Handled in base class
        /// </summary>
        /// <returns>Empty Json</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Returns an empty array because this message carries binary content, with all fields
            // held in properties and the payload in BodyBytes.
            return new byte[0];
        }
    }
}
