using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// Message that represents the body of an HTTP request.
    /// </summary>
    public class HttpRequestPartPacketRoutedMessageBody
    {
        /// <summary>
        /// Property; Gets or sets an identifier of the HTTP request.
        /// </summary>
        [JsonProperty("dataId")]
        public string DataId { get; set; }

        /// <summary>
        /// Property; Gets or sets an identifier of the data stream associated with the request.
        /// </summary>
        [JsonProperty("streamId")]
        public string StreamId { get; set; }

        /// <summary>
        /// Property; Gets or sets the packet number of the request packet.
        /// </summary>
        [JsonProperty("packetNumber")]
        public int PacketNumber { get; set; }

        /// <summary>
        /// Property; Gets or sets a value indicating whether the packet is the last packet of a request.
        /// </summary>
        [JsonProperty("isLastPacket")]
        public bool IsLastPacket { get; set; }

        /// <summary>
        /// Property; Gets or sets the number of outstanding acknowledgements that are outstanding.
        /// </summary>
        [JsonProperty("ackDue")]
        public int AckDue { get; set; }
    }

    /// <summary>
    /// Message that represents the body of a HTTP request.
    /// </summary>
    [Message(Name = HttpRequestPartPacketRoutedMessage.Name)]
    public class HttpRequestPartPacketRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "HttpRequestPartPacketRoutedMessage";

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequestPartPacketRoutedMessage"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public HttpRequestPartPacketRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpRequestPartPacketRoutedMessage"/> class.
        /// </summary>
        /// <param name="routingSource">A <see cref="IRoutingSource" /> object from an existing message</param>
        /// <param name="dataId">Property; Gets or sets an identifier of the HTTP request</param>
        /// <param name="streamId">Property; Gets or sets an identifier of the data stream associated with the request</param>
        /// <param name="packetNumber">Property; Gets or sets the packet number of the request packet</param>
        /// <param name="isLastPacket">Property; Gets or sets a value indicating whether the packet is the last packet of a request</param>
        /// <param name="ackDue">Property; Gets or sets the number of outstanding acknowledgements that are outstanding</param>
        /// <param name="body">Property; Gets or sets a value for the payload of the message.</param>
        public HttpRequestPartPacketRoutedMessage(IRoutingSource routingSource, string dataId, string streamId, int packetNumber, bool isLastPacket, int ackDue, byte[] body)
            : base(HttpRequestPartPacketRoutedMessage.Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // These values are stored as message properties rather than in the body, so they
            // travel beside the raw payload bytes instead of inside them.
            this.DataId = dataId;
            this.StreamId = streamId;
            this.PacketNumber = packetNumber;
            this.IsLastPacket = isLastPacket;
            this.AckDue = ackDue;
            // A null payload becomes an empty array so that Body never returns null on a message
            // built here.
            this.Body = body ?? new byte[0];
        }

        /// <summary>
        /// Gets or sets the message body that is specific to the type of the message.
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            // The payload is the raw body bytes, with no JSON encoding, which matches the
            // octet-stream content type given to the base constructor.
            get { return this.BodyBytes; }
            set { this.BodyBytes = value; }
        }

        /// <summary>
        /// Gets or sets an identifier of the HTTP request.
        /// </summary>
        [JsonIgnore]
        public string DataId
        {
            get { return GetStringProperty("DataId"); }
            // Every property is stored as an invariant-culture string, so readers on any locale
            // parse the same text.
            set { SetProperty("DataId", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets an identifier of the data stream associated with the request.
        /// </summary>
        [JsonIgnore]
        public string StreamId
        {
            get { return GetStringProperty("StreamId"); }
            set { SetProperty("StreamId", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets the packet number of the request packet.
        /// </summary>
        [JsonIgnore]
        public int PacketNumber
        {
            get { return GetIntProperty("PacketNumber"); }
            // Packet number 12 is stored as "12"; GetIntProperty parses it back on read.
            set { SetProperty("PacketNumber", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the packet is the last packet of a request.
        /// </summary>
        [JsonIgnore]
        public bool IsLastPacket
        {
            get { return GetBoolProperty("IsLastPacket"); }
            // Convert.ToString on a bool gives "True" or "False", which GetBoolProperty has to
            // accept on read.
            set { SetProperty("IsLastPacket", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets the number of outstanding acknowledgements that are outstanding.
        /// </summary>
        [JsonIgnore]
        public int AckDue
        {
            get { return GetIntProperty("AckDue"); }
            // AckDue round-trips through a string property in the same way as PacketNumber.
            set { SetProperty("AckDue", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Serializes the body of the message.
        /// </summary>
        /// <returns>Serialized body of the message</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Returns an empty array because all metadata is in properties and the payload is
            // already in BodyBytes.
            return new byte[0];
        }
    }
}
