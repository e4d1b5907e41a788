using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using MongoDB.Bson.Serialization.Attributes;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// Tells media ingestion to get ready to receive a file with the given id
    /// </summary>
    [Message(Name = Name)]
    public class FileReceiveRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// Message Name
        /// </summary>
        public const string Name = "FileReceiveRoutedMessage";
        /// <summary>
        /// Routing parameter passed to the base constructor for outbound messages; inbound messages
        /// take their routing from the decoded message instead.
        /// </summary>
        private const string RoutingParam = "FileIngestion";
        private static readonly JsonConverter[] _converters = MessageBase.DefaultConverters;
        /// <summary>
        /// Cached body, built on first access to any body property and reused afterwards, so later
        /// changes to BodyString are not seen once it is set.
        /// </summary>
        private FileReceiveRoutedMessageBody _body;

        /// <summary>
        /// Constructor for inbound non partynode messages
        /// </summary>
        /// <param name="message">message being decoded</param>
        /// <exception cref="ArgumentNullException">message</exception>
        public FileReceiveRoutedMessage(GenericMessage message) : base(message)
        {
        }

        /// <summary>
        /// Constructor for outbound non partynode messages
        /// </summary>
        /// <param name="id">id of the file</param>
        /// <param name="maxPacketSize">The maximum file packet size in KB</param>
        public FileReceiveRoutedMessage(string id, int maxPacketSize)
            : base(Name, "application/json", RoutingParam)
        {
            // These setters go through MessageBody, which is empty here because the outbound
            // constructor supplies no body, so a fresh body object is created first.
            Id = id;
            MaxPacketSize = maxPacketSize;
        }

        #region Message Body Properties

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
        private FileReceiveRoutedMessageBody MessageBody
        {
            get
            {
                // Inbound messages defer parsing until a property is read; an empty or missing
                // body yields a default object with a null Id and a packet size of zero.
                if (_body == null)
                {
                    var bodyString = BodyString;
                    _body = string.IsNullOrEmpty(bodyString) ? new FileReceiveRoutedMessageBody() : JsonConvert.DeserializeObject<FileReceiveRoutedMessageBody>(bodyString, _converters);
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
            // Serializes the cached body, so values set through the properties are what go on the
            // wire.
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
            // Reads with the default converters and writes with the LabVIEW converter; swapping
            // the two converters turns this into FromLv.
            var msgBody = JsonConvert.DeserializeObject<FileReceiveRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            // Reads with the LabVIEW converter and writes with the default converters, the reverse
            // of ToLv.
            var msgBody = JsonConvert.DeserializeObject<FileReceiveRoutedMessageBody>(System.Text.Encoding.UTF8.GetString(generic.BodyBytes), JsonConverters.LabviewJsonConverter.Instance);
            generic.BodyBytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msgBody, _converters));
        }

        /// <summary>
        /// Produces one "Name=value | " segment per body field, formatted with the invariant
        /// culture so numbers log the same on every machine.
        /// </summary>
        public string GetBodyLogString()
        {
            return    string.Empty + string.Format(CultureInfo.InvariantCulture, "Id={0} | ", Id)
                    + string.Format(CultureInfo.InvariantCulture, "MaxPacketSize={0} | ", MaxPacketSize);
        }

        #endregion
    }
}
