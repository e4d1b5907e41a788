using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// A class for serializing the fields for a new file available broadcast.
    /// </summary>
    public class FileAvailableBroadcastBody
    {
        /// <summary>
        /// Gets or sets Entity that the broadcast message is about.
        /// </summary>
        [JsonProperty("entity")]
        public Entity Entity
        { get; set; }

        /// <summary>
        /// Gets or sets FileIngestionMetadata.
        /// </summary>
        [JsonProperty("metadata")]
        public FileIngestionMetadata Metadata
        { get; set; }
    }

    /// <summary>
    /// Broadcast that a file is available for Ingestion at a specified location.
    /// </summary>
    [Message(Name = Name)]
    public class FileAvailableBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of the <see cref="FileAvailableBroadcast"/> message.
        /// </summary>
        public const string Name = "FileAvailableBroadcast";

        /// <summary>
        /// An empty routing parameter sends the broadcast with no routing filter, unlike the fixed
        /// value used by the delete request.
        /// </summary>
        private const string RoutingParam = "";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private FileAvailableBroadcastBody _body;

        /// <summary>
        /// Constructor to create a <see cref="FileAvailableBroadcast"/> message used internally by the <see cref="MessageQueue"/>.
        /// </summary>
        /// <param name="message">
        /// A <see cref="GenericMessage"/> instance of the message.
        /// </param>
        public FileAvailableBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor to create a specific <see cref="FileAvailableBroadcast"/> message.
        /// </summary>
        /// <param name="entity">
        /// An entity the broadcast message is for.
        /// </param>
        /// <param name="metadata">
        /// The metadata for the file about to be available.
        /// </param>
        public FileAvailableBroadcast(Entity entity, FileIngestionMetadata metadata)
            : base(Name, "application/json", RoutingParam)
        {
            // Both values are kept on the cached body and only turn into bytes when
            // GetMessageBodyAsBytes runs, so changing them after construction still changes what
            // is sent.
            Entity = entity;
            Metadata = metadata;
        }

        ///<inheritdoc cref="FileAvailableBroadcastBody.Entity"/>
        [JsonIgnore]
        public Entity Entity
        {
            get { return MessageBody.Entity; }
            set { MessageBody.Entity = value; }
        }

        ///<inheritdoc cref="FileAvailableBroadcastBody.Metadata"/>
        [JsonIgnore]
        public FileIngestionMetadata Metadata
        {
            get { return MessageBody.Metadata; }
            set { MessageBody.Metadata = value; }
        }

        /// <summary>
        /// Gets the body of the message. This will keep the body in memory and deserialized instead
        /// of having to parse the body each time a parameter is accessed internally by this class.
        /// </summary>
        [JsonIgnore]
        private FileAvailableBroadcastBody MessageBody
        {
            get
            {
                // Only occurs the first time a property is accessed after constructor
                if (null == _body)
                {
                    string jsonObjectBody = BodyString;

                    // Entity and Metadata stay null when the body is empty; nothing here requires
                    // a broadcast to carry either one.
                    _body = string.IsNullOrEmpty(jsonObjectBody) ? new FileAvailableBroadcastBody() : JsonConvert.DeserializeObject<FileAvailableBroadcastBody>(jsonObjectBody, _converters);
                }

                return _body;
            }
        }

        /// <summary>
        /// Internal method used to get bytes of the message body.
        /// </summary>
        /// <returns>Returns an array of bytes of the message body.</returns>
        protected override byte[] GetMessageBodyAsBytes()
        {
            string fileAvailableBodyString = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(fileAvailableBodyString);
        }

        /// <summary>
        /// Transforms the message body so that it can be deserialized by Labview.
        /// </summary>
        /// <param name="generic">
        /// Contains the JSON body string of the message.
        /// </param>
        public static void ToLv(GenericMessage generic)
        {
            // Bytes are always decoded and encoded as UTF-8, both in the default format and in the
            // LabVIEW format.
            FileAvailableBroadcastBody body = JsonConvert.DeserializeObject<FileAvailableBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
            string bodyString = JsonConvert.SerializeObject(body, LabviewJsonConverter.Instance);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }

        /// <summary>
        /// Transforms the message body from the Labview format back to the default format.
        /// </summary>
        /// <param name="generic">
        /// Contains the JSON body string of the message.
        /// </param>
        public static void FromLv(GenericMessage generic)
        {
            FileAvailableBroadcastBody body = JsonConvert.DeserializeObject<FileAvailableBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
            string bodyString = JsonConvert.SerializeObject(body, _converters);
            generic.BodyBytes = Encoding.UTF8.GetBytes(bodyString);
        }

        /// <summary>
        /// Compose a string summarizing the message body for logging.
        /// </summary>
        /// <returns>Returns a string of values passed in message body.</returns>
        public string GetBodyLogString()
        {
            return string.Empty +
                   string.Format(CultureInfo.InvariantCulture, "Entity={0} | ", Entity) +
                   string.Format(CultureInfo.InvariantCulture, "Metadata={0} | ", Metadata);
        }
    }
}
