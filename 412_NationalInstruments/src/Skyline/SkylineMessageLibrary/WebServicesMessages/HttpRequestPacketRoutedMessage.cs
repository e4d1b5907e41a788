using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
    /// <summary>
    /// Describes the packet fields as JSON. The message class itself does not serialize this type;
    /// it keeps the same values as message properties and carries raw bytes as the body.
    /// </summary>
    public class HttpRequestPacketRoutedMessageBody
    {
        //!<summary>ID of the data stream this packet was read from</summary>
        [JsonProperty("dataId")]
        public String DataId { get; set; }

        //!<summary>The sequence id of the packet</summary>
        [JsonProperty("streamId")]
        public String StreamId { get; set; }

        //!<summary>The number of the packet</summary>
        [JsonProperty("packetNumber")]
        public Int32 PacketNumber { get; set; }

        //!<summary>True if this contains the last part of the requested data. False otherwise.</summary>
        [JsonProperty("isLastPacket")]
        public Boolean IsLastPacket { get; set; }

        //!<summary>The packetNumber up to which packets must be acknowledged</summary>
        [JsonProperty("ackDue")]
        public Int32 AckDue { get; set; }
    }

    //!<summary>WebServices HttpRequestPacketRoutedMessage</summary>
    [Message(Name = "HttpRequestPacketRoutedMessage")]
    public class HttpRequestPacketRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Type name for the base constructor, kept equal to the Message attribute's Name.
        /// </summary>
        public const String Name = "HttpRequestPacketRoutedMessage";

        //!<summary>Default constructor for the message.</summary>
        //!<returns>HttpRequestPacketRoutedMessage message with initialized values</returns>
        //!<param name="message">Generic message to use as initial values</param>
        public HttpRequestPacketRoutedMessage(GenericMessage message) : base(message) { }

        //!<summary>Constructs a new message with the given parameters</summary>
        //!<returns>HttpRequestPacketRoutedMessage message with initialized values</returns>
        //!<param name="routingSource">Request to get application and message data from</param>
        //!<param name="dataId">ID of the data stream this packet was read from</param>
        //!<param name="streamId">The sequence id of the packet. This remains the same while sequential reads are in progress. May change if a new sequential read is initiated.</param>
        //!<param name="packetNumber">The number of the packet</param>
        //!<param name="isLastPacket">True if this contains the last part of the requested data. False otherwise.</param>
        //!<param name="ackDue">The packetNumber up to which packets must be acknowledged. Setting this to 0 means that this master does not require acknowledgment of packets.</param>
        //!<param name="body">The message body in byte array form</param>
        public HttpRequestPacketRoutedMessage(IRoutingSource routingSource, String dataId, String streamId, Int32 packetNumber, Boolean isLastPacket, Int32 ackDue, Byte[] body) : base(Name, "application/octet-stream", routingSource.ReplyTo)
        {
            // Unlike the other messages, these values are stored as base message properties, not
            // in a JSON body, because the body is the raw "application/octet-stream" payload.
            DataId = dataId;
            StreamId = streamId;
            PacketNumber = packetNumber;
            IsLastPacket = isLastPacket;
            // An AckDue of 0 means no acknowledgement is required, as the parameter doc states.
            // Otherwise packets up to this number must be acknowledged.
            AckDue = ackDue;
            // A null payload becomes an empty array, so Body is never null after construction.
            Body = body ?? new Byte[0];
        }

        //!<summary>Returns the message body in byte array form</summary>
        //!<returns>Message Body, in byte array form</returns>
        [JsonIgnore]
        public Byte[] Body { get { return base.BodyBytes; } set { base.BodyBytes = value; } }

        //!<summary>ID of the data stream this packet was read from</summary>
        [JsonIgnore]
        public String DataId { get { return base.GetStringProperty("DataId"); } set { base.SetProperty("DataId", Convert.ToString(value, CultureInfo.InvariantCulture)); } }

        //!<summary>The sequence id of the packet. This remains the same while sequential reads are in progress. May change if a new sequential read is initiated.</summary>
        [JsonIgnore]
        public String StreamId { get { return base.GetStringProperty("StreamId"); } set { base.SetProperty("StreamId", Convert.ToString(value, CultureInfo.InvariantCulture)); } }

        //!<summary>The number of the packet</summary>
        [JsonIgnore]
        public Int32 PacketNumber { get { return base.GetIntProperty("PacketNumber"); } set { base.SetProperty("PacketNumber", Convert.ToString(value, CultureInfo.InvariantCulture)); } }

        //!<summary>True if this contains the last part of the requested data. False otherwise.</summary>
        [JsonIgnore]
        public Boolean IsLastPacket { get { return base.GetBoolProperty("IsLastPacket"); } set { base.SetProperty("IsLastPacket", Convert.ToString(value, CultureInfo.InvariantCulture)); } }

        //!<summary>The packetNumber up to which packets must be acknowledged. Setting this to 0 means that this master does not require acknowledgment of packets.</summary>
        [JsonIgnore]
        public Int32 AckDue { get { return base.GetIntProperty("AckDue"); } set { base.SetProperty("AckDue", Convert.ToString(value, CultureInfo.InvariantCulture)); } }

        //!<summary>Returns the message body converted to an array of bytes</summary>
        //!<returns>The message body as an array of bytes.</returns>
        protected override Byte[] GetMessageBodyAsBytes()
        {
            // Returns an empty array because the payload lives in BodyBytes, set through Body, and
            // there is no JSON body to serialize.
            return new Byte[0];
        }
    }
}
