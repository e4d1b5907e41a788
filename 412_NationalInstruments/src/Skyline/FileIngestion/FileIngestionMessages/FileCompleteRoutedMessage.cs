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
    public class FileCompleteRoutedMessageBody
    {
        /// <summary>
        /// id of the file
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set;}

        /// <summary>
        /// Metadata describing the file
        /// </summary>
        [JsonProperty("metadata")]
        public FileIngestionMetadata Metadata { get; set;}

        /// <summary>
        /// The index of the last packet of the file
        /// </summary>
        [JsonProperty("packetNumber")]
        public int PacketNumber { get; set;}
    }

    /// <summary>
    /// Only sent by ingestion.  Informs routing that the file is receive and all packets are accounted for
    /// </summary>
    [Message(Name = Name)]
    public class FileCompleteRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Message Name
        /// </summary>
        public const string Name = "FileCompleteRoutedMessage";
        /// <summary>
        /// Converters shared by the lazy parse, by serialization and by both LabVIEW conversions.
        /// </summary>
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Cached body, created lazily and then reused by every property.
        /// </summary>
        private FileCompleteRoutedMessageBody _body;

        /// <summary>
        /// Constructor for inbound non partynode messages
        /// </summary>
        /// <param name="message">message being decoded</param>
        /// <exception cref="ArgumentNullException">message</exception>
        public FileCompleteRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for outbound non partynode messages
        /// </summary>
        /// <param name="routingSource">inbound routing info</param>
        /// <param name="id">id of the file</param>
        /// <param name="metadata">Metadata describing the file</param>
        /// <param name="packetNumber">The index of the last packet of the file</param>
        public FileCompleteRoutedMessage(IRoutingSource routingSource, string id, FileIngestionMetadata metadata, int packetNumber)
            : base(Name, "application/json", routingSource.ReplyTo)
        {
            // The setters build an empty body first, since an outbound message has no body string
            // to parse.
            Id = id;
            // Metadata is held by reference in the body and is only serialized when the body bytes
            // are requested.
            Metadata = metadata;
            // PacketNumber records the index of the final packet, which lets the receiver check
            // that no packets are missing.
            PacketNumber = packetNumber;
        }

        #region Message Body Properties

        /// <summary>
        /// id of the file
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            // The first property read parses the body; an empty body gives a null Id.
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        /// <summary>
        /// Metadata describing the file
        /// </summary>
        [JsonIgnore]
        public FileIngestionMetadata Metadata
        {
            // Metadata is null until it is set or parsed from a body that contains it.
            get { return MessageBody.Metadata; }
            set { MessageBody.Metadata = value; }
        }

        /// <summary>
        /// The index of the last packet of the file
        /// </summary>
        [JsonIgnore]
        public int PacketNumber
        {
            // Defaults to zero when the body is empty, which cannot be told apart from a real last
            // packet numbered 0.
            get { return MessageBody.PacketNumber; }
            set { MessageBody.PacketNumber = value; }
        }
        #endregion

        [JsonIgnore]
        private FileCompleteRoutedMessageBody MessageBody
        {
            get
            {
                // Parsing happens once per instance; an empty body produces a default object
                // instead of throwing.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // Default converters are used here, so a body that came from LabVIEW must go
                    // through FromLv first.
                    _body = string.IsNullOrEmpty(bodyString) ? new FileCompleteRoutedMessageBody() : JsonConvert.DeserializeObject<FileCompleteRoutedMessageBody>(bodyString, _converters);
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
            // All three fields, nested metadata included, are written in one JSON object.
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
            var msgBody = JsonConvert.DeserializeObject<FileCompleteRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // LabVIEW-shaped JSON in, default-shaped JSON out, rewritten in place.
            var msgBody = JsonConvert.DeserializeObject<FileCompleteRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgBody, _converters));
        }

        /// <summary>
        /// Log line format: "Id=&lt;id&gt; | Metadata=&lt;metadata&gt; | PacketNumber=&lt;n&gt; |
        /// ".
        /// </summary>
        public string GetBodyLogString()
        {
            return    string.Empty + string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id)
                    + string.Format(CultureInfo.InvariantCulture, "Metadata={0} | ", Metadata)
                    + string.Format(CultureInfo.InvariantCulture, "PacketNumber={0} | ", PacketNumber);
        }

        #endregion
    }
}
