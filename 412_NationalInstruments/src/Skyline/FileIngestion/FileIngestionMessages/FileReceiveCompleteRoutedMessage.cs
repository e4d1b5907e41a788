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
    public class FileReceiveCompleteRoutedMessageBody
    {
        /// <summary>
        /// Matches file complete to a specific receive call
        /// </summary>
        [JsonProperty("receiveId")]
        public string ReceiveId { get; set;}

        /// <summary>
        /// id of the file
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set;}

        /// <summary>
        /// This file is the last packet
        /// </summary>
        [JsonProperty("packetNumber")]
        public int PacketNumber { get; set;}
    }

    /// <summary>
    /// Ingestion informs the receiver that the file is read and complete
    /// </summary>
    [Message(Name = Name)]
    public class FileReceiveCompleteRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Message Name
        /// </summary>
        public const string Name = "FileReceiveCompleteRoutedMessage";
        /// <summary>
        /// Converters shared by the lazy parse, by serialization and by both LabVIEW conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Cached body, created lazily on first property access.
        /// </summary>
        private FileReceiveCompleteRoutedMessageBody _body;

        /// <summary>
        /// Constructor for inbound non partynode messages
        /// </summary>
        /// <param name="message">message being decoded</param>
        /// <exception cref="ArgumentNullException">message</exception>
        public FileReceiveCompleteRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for outbound non partynode messages
        /// </summary>
        /// <param name="routingSource">inbound routing info</param>
        /// <param name="receiveId">Matches file complete to a specific receive call</param>
        /// <param name="id">id of the file</param>
        /// <param name="packetNumber">This file is the last packet</param>
        public FileReceiveCompleteRoutedMessage(IRoutingSource routingSource, string receiveId, string id, int packetNumber)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // ReceiveId lets the receiver match this completion to its own receive call.
            ReceiveId = receiveId;
            Id = id;
            // PacketNumber holds the index of the final packet, so the receiver can compare it
            // with the packets it has seen.
            PacketNumber = packetNumber;
        }

        #region Message Body Properties

        /// <summary>
        /// Matches file complete to a specific receive call
        /// </summary>
        [JsonIgnore]
        public string ReceiveId
        {
            // Returns null when the body is empty or has no "receiveId" key.
            get { return MessageBody.ReceiveId; }
            set { MessageBody.ReceiveId = value; }
        }

        /// <summary>
        /// id of the file
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        /// <summary>
        /// This file is the last packet
        /// </summary>
        [JsonIgnore]
        public int PacketNumber
        {
            // Defaults to zero when the body is empty.
            get { return MessageBody.PacketNumber; }
            set { MessageBody.PacketNumber = value; }
        }
        #endregion

        [JsonIgnore]
        private FileReceiveCompleteRoutedMessageBody MessageBody
        {
            get
            {
                // Parsed once only; the cached object is not refreshed if the raw bytes change
                // later.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // An empty or missing body yields default values instead of a deserialization
                    // error.
                    _body = string.IsNullOrEmpty(bodyString) ? new FileReceiveCompleteRoutedMessageBody() : JsonConvert.DeserializeObject<FileReceiveCompleteRoutedMessageBody>(bodyString, _converters);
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
            // Serializes as "receiveId", "id" and "packetNumber" using the default converters.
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
            // Default-shaped JSON in, LabVIEW-shaped JSON out.
            var msgBody = JsonConvert.DeserializeObject<FileReceiveCompleteRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // LabVIEW-shaped JSON in, default-shaped JSON out, written back to the same message.
            var msgBody = JsonConvert.DeserializeObject<FileReceiveCompleteRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgBody, _converters));
        }

        /// <summary>
        /// Log line format: "ReceiveId=&lt;id&gt; | Id=&lt;id&gt; | PacketNumber=&lt;n&gt; | ".
        /// </summary>
        public string GetBodyLogString()
        {
            return    string.Empty + string.Format(CultureInfo.InvariantCulture, "ReceiveId={0} | ", ReceiveId)
                    + string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id)
                    + string.Format(CultureInfo.InvariantCulture, "PacketNumber={0} | ", PacketNumber);
        }

        #endregion
    }
}
