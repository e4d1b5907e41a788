using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// Handles inbound and outbound actually messages
    /// </summary>
    public class FileReceiveRequestBody
    {
        /// <summary>
        /// id of the file to be created
        /// </summary>
        [BsonId]
        [BsonRepresentation(MongoDB.Bson.BsonType.ObjectId)]
        [JsonProperty("id")]
        public string Id { get; set;}

        /// <summary>
        /// The maximum file packet size in KB
        /// </summary>
        [JsonProperty("maxPacketSize")]
        public int MaxPacketSize { get; set;}
    }

    /// <summary>
    /// Tells media ingestion to get ready for incoming file packets
    /// </summary>
    [Message(Name = Name)]
    public class FileReceiveRequest : RequestMessage
    {
        /// <summary>
        /// Message Name
        /// </summary>
        public const string Name = "FileReceiveRequest";
        /// <summary>
        /// Routing parameter for outbound requests; inbound requests take their routing from the
        /// decoded message.
        /// </summary>
        private const string RoutingParam = "FileIngestion";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Cached body, created lazily by MessageBody and shared by every property getter and
        /// setter.
        /// </summary>
        private FileReceiveRequestBody _body;

        /// <summary>
        /// Constructor for inbound non partynode messages
        /// </summary>
        /// <param name="message">message being decoded</param>
        /// <exception cref="ArgumentNullException">message</exception>
        public FileReceiveRequest(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for outbound non partynode messages
        /// </summary>
        /// <param name="id">id of the file</param>
        /// <param name="maxPacketSize">The maximum file packet size in KB</param>
        public FileReceiveRequest(string id, int maxPacketSize)
            : base(Name, "application/json", RoutingParam)
        {
            // Assigning through the properties creates the empty body first, because an outbound
            // message has no body string to parse.
            Id = id;
            MaxPacketSize = maxPacketSize;
        }

        #region Message Body Properties

        /// <summary>
        /// id of the file to be created
        /// </summary>
        [JsonIgnore]
        public string Id
        {
            // Reading any property forces the body to be parsed, so a malformed inbound body
            // throws here rather than in the constructor.
            get { return MessageBody.Id; }
            set { MessageBody.Id = value; }
        }

        /// <summary>
        /// The maximum file packet size in KB
        /// </summary>
        [JsonIgnore]
        public int MaxPacketSize
        {
            get { return MessageBody.MaxPacketSize; }
            set { MessageBody.MaxPacketSize = value; }
        }
        #endregion

        [JsonIgnore]
        private FileReceiveRequestBody MessageBody
        {
            get
            {
                // Parsing happens at most once per instance; an empty body gives default values, a
                // null Id and a MaxPacketSize of zero.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    // The Bson attributes on the body class only affect MongoDB storage, while the
                    // JSON names here come from JsonProperty.
                    _body = string.IsNullOrEmpty(bodyString) ? new FileReceiveRequestBody() : JsonConvert.DeserializeObject<FileReceiveRequestBody>(bodyString, _converters);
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
            // Output always uses the default converters, so a LabVIEW-shaped body has to pass
            // through FromLv before reaching this path.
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
            // The incoming bytes must already be in the default JSON shape, because they are read
            // with the default converters.
            var msgBody = JsonConvert.DeserializeObject<FileReceiveRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // Expects LabVIEW-shaped JSON; the body is rewritten in place on the generic message.
            var msgBody = JsonConvert.DeserializeObject<FileReceiveRequestBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgBody, _converters));
        }

        /// <summary>
        /// Log line format: "Id=&lt;id&gt; | MaxPacketSize=&lt;n&gt; | ".
        /// </summary>
        public string GetBodyLogString()
        {
            return    string.Empty + string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id)
                    + string.Format(CultureInfo.InvariantCulture, "MaxPacketSize={0} | ", MaxPacketSize);
        }

        #endregion
    }

    /// <summary>
    /// Handles inbound and outbound actually messages
    /// </summary>
    public class FileReceiveResponseBody
    {
        /// <summary>
        /// Provides a way for the receiver to determine if the response corresponds to a receive that they did
        /// </summary>
        [JsonProperty("receiveId")]
        public string ReceiveId { get; set;}

        /// <summary>
        /// The file corresponding to the id
        /// </summary>
        [JsonProperty("metadata")]
        public FileIngestionMetadata Metadata { get; set;}
    }
}
