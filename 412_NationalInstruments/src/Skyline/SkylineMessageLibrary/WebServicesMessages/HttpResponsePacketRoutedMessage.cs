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
    /// Message that represents the body of an HTTP response packet.
    /// </summary>
    public class HttpResponsePacketRoutedMessageBody
    {
        /// <summary>
        /// Property; Gets or sets an identifier of the HTTP request.
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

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
        /// Property; Gets or sets a value indicating whether the packet should be immediately sent to the endpoint
        /// and the underlying connection flushed (typically used for chunked encoding to limit latency and avoid
        /// buffering until an internal buffer is full).
        /// </summary>
        [JsonProperty("flush")]
        public bool Flush { get; set; }

        /// <summary>
        /// Property; Gets or sets the number of outstanding acknowledgements that are outstanding.
        /// </summary>
        [JsonProperty("ackDue")]
        public int AckDue { get; set; }
    }

    /// <summary>
    /// Message that represents the body of a HTTP response packet.
    /// </summary>
    [Message(Name = HttpResponsePacketRoutedMessage.Name)]
    public class HttpResponsePacketRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Name of the Message
        /// </summary>
        public new const string Name = "HttpResponsePacketRoutedMessage";

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpResponsePacketRoutedMessage"/> class.
        /// </summary>
        /// <param name="message"><see cref="GenericMessage" /> to parse</param>
        public HttpResponsePacketRoutedMessage(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpResponsePacketRoutedMessage"/> class.
        /// </summary>
        /// <param name="routingSource">A <see cref="IRoutingSource" /> object from an existing message</param>
        /// <param name="requestId">Property; Gets or sets an identifier of the HTTP request</param>
        /// <param name="streamId">Property; Gets or sets an identifier of the data stream associated with the request</param>
        /// <param name="packetNumber">Property; Gets or sets the packet number of the request packet</param>
        /// <param name="isLastPacket">Property; Gets or sets a value indicating whether the packet is the last packet of a request</param>
        /// <param name="flush">Property; Gets or sets a value indicating whether the packet should be immediately sent to the endpoint and the underlying connection flushed</param>
        /// <param name="ackDue">Property; Gets or sets the number of outstanding acknowledgements that are outstanding</param>
        /// <param name="body">Property; Gets or sets a value for the payload of the message.</param>
        public HttpResponsePacketRoutedMessage(IRoutingSource routingSource, string requestId, string streamId, int packetNumber, bool isLastPacket, bool flush, int ackDue, byte[] body)
            : base(HttpResponsePacketRoutedMessage.Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // The metadata goes into string message properties, and the payload stays as raw bytes
            // in the body.
            this.RequestId = requestId;
            this.StreamId = streamId;
            this.PacketNumber = packetNumber;
            this.IsLastPacket = isLastPacket;
            this.Flush = flush;
            this.AckDue = ackDue;
            // A null payload is replaced with an empty array, so Body is never null for messages
            // built here.
            this.Body = body ?? new byte[0];
        }

        /// <summary>
        /// Gets or sets the message body that is specific to the type of the message.
        /// </summary>
        [JsonIgnore]
        public byte[] Body
        {
            // Body simply exposes BodyBytes, which keeps the packet payload unencoded.
            get { return this.BodyBytes; }
            set { this.BodyBytes = value; }
        }

        /// <summary>
        /// Gets or sets an identifier of the HTTP request.
        /// </summary>
        [JsonIgnore]
        public string RequestId
        {
            get { return GetStringProperty("RequestId"); }
            // Values are stored as invariant-culture strings so that every reader parses them the
            // same way.
            set { SetProperty("RequestId", Convert.ToString(value, CultureInfo.InvariantCulture)); }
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
            // For example, packet 3 is stored as "3" and parsed back by GetIntProperty.
            set { SetProperty("PacketNumber", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the packet is the last packet of a request.
        /// </summary>
        [JsonIgnore]
        public bool IsLastPacket
        {
            get { return GetBoolProperty("IsLastPacket"); }
            set { SetProperty("IsLastPacket", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the packet should be immediately sent to the endpoint
        /// and the underlying connection flushed (typically used for chunked encoding to limit latency and avoid
        /// buffering until an internal buffer is full).
        /// </summary>
        [JsonIgnore]
        public bool Flush
        {
            get { return GetBoolProperty("Flush"); }
            // Flush is stored as "True" or "False", like the other boolean properties.
            set { SetProperty("Flush", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets the number of outstanding acknowledgements that are outstanding.
        /// </summary>
        [JsonIgnore]
        public int AckDue
        {
            get { return GetIntProperty("AckDue"); }
            // AckDue is stored as a string property and read back as an int.
            set { SetProperty("AckDue", Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Serializes the body of the message.
        /// </summary>
        /// <returns>Serialized body of the message</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            // Returns no serialized body, because metadata lives in properties and the payload is
            // already in BodyBytes.
            return new byte[0];
        }
    }
}
