using System.Globalization;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.FileIngestion.FileIngestionMessages
{
    /// <summary>
    /// A class for serializing the fields for a FileDeleted broadcast.
    /// </summary>
    public class FileDeletedBroadcastBody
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
    /// A broadcast message that a file has been deleted by an operator, and to remove the file from the UI.
    /// </summary>
    [Message(Name = Name)]
    public class FileDeletedBroadcast : BroadcastMessage
    {
        /// <summary>
        /// The name of the <see cref="FileDeletedBroadcast"/> message.
        /// </summary>
        public const string Name = "FileDeletedBroadcast";

        /// <summary>
        /// An empty routing parameter broadcasts the deletion to every listener, with no routing
        /// filter.
        /// </summary>
        private const string RoutingParam = "";
        private static readonly JsonConverter[] _converters = DefaultConverters;
        private FileDeletedBroadcastBody _body;

        /// <summary>
        /// Constructor to create a <see cref="FileDeletedBroadcast"/> message used internally by the <see cref="MessageQueue"/>.
        /// </summary>
        /// <param name="message">
        /// A <see cref="GenericMessage"/> instance of the message.
        /// </param>
        public FileDeletedBroadcast(GenericMessage message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor to create a specific <see cref="FileDeletedBroadcast"/> message.
        /// </summary>
        /// <param name="entity">
        /// Entity that the broadcast message is about.
        /// </param>
        /// <param name="metadata">
        /// fileIngestionMetadata.
        /// </param>
        public FileDeletedBroadcast(Entity entity, FileIngestionMetadata metadata)
            : base(Name, "application/json", RoutingParam)
        {
            // Both values go into the cached body and are serialized only when the bytes are
            // requested, so a later change to either one is sent too.
            Entity = entity;
            Metadata = metadata;
        }

        ///<inheritdoc cref="FileDeletedBroadcastBody.Entity"/>
        [JsonIgnore]
        public Entity Entity
        {
            get { return MessageBody.Entity; }
            set { MessageBody.Entity = value; }
        }

        ///<inheritdoc cref="FileDeletedBroadcastBody.Metadata"/>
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
        private FileDeletedBroadcastBody MessageBody
        {
            get
            {
                // Only occurs the first time a property is accessed after constructor
                if (null == _body)
                {
                    string jsonObjectBody = BodyString;

                    // When BodyString is empty, the message reads as having no Entity and no
                    // Metadata instead of throwing.
                    _body = string.IsNullOrEmpty(jsonObjectBody) ? new FileDeletedBroadcastBody() : JsonConvert.DeserializeObject<FileDeletedBroadcastBody>(jsonObjectBody, _converters);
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
            string fileDeletedBodyString = JsonConvert.SerializeObject(MessageBody, _converters);
            return Encoding.UTF8.GetBytes(fileDeletedBodyString);
        }

        /// <summary>
        /// Transforms the message body so that it can be deserialized by Labview.
        /// </summary>
        /// <param name="generic">
        /// Contains the JSON body string of the message.
        /// </param>
        public static void ToLv(GenericMessage generic)
        {
            // Deserialize in the default format, then serialize for LabVIEW; FromLv must mirror
            // this exactly so messages pass through a LabVIEW client unchanged.
            FileDeletedBroadcastBody body = JsonConvert.DeserializeObject<FileDeletedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), _converters);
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
            FileDeletedBroadcastBody body = JsonConvert.DeserializeObject<FileDeletedBroadcastBody>(Encoding.UTF8.GetString(generic.BodyBytes), LabviewJsonConverter.Instance);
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
